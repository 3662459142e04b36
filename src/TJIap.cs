using System.Collections.Generic;

//支付
public static class TJIap
{
    public class Product
    {
        public string name;
    }

    public class Param
    {
        public Product product = new Product();
        public CallbackInfo cbi = new CallbackInfo();
    }

    public class Api : TJ.DevKit.KBI<Api>//支付接口
    {
        // No service: no purchases.
        public virtual List<Param> Unconsumed() { return new List<Param>(); }
        public virtual void Consume(Param param) { }
    }

    // Runs param.cbi's 结束 with the purchases not yet consumed.
    public static void QueryAll(Param param)
    {
        param.cbi.Run(TJ.DevKit.EventType.结束, Api.instance.Unconsumed());
    }

    public static void Consume(Param param)
    {
        Api.instance.Consume(param);
    }
}
