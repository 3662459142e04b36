// Stand-in for the app store's billing (none can be had here). It answers unpaid: there is no purchase unless a
// test's own call adds one to purchases; Consume removes it.
using System.Collections.Generic;

public class Billing : TJIap.Api
{
    public readonly List<TJIap.Param> purchases = new List<TJIap.Param>();

    public override List<TJIap.Param> Unconsumed() { return new List<TJIap.Param>(purchases); }

    public override void Consume(TJIap.Param param) { purchases.Remove(param); }
}
