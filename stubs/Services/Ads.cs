// Stand-in for an ad network (no ad service can be had here). TJAds reaches it as a TJAds.Api on the SDK object;
// it is ready unless a test turns it off, and shows an ad by running the param's events as a network does.
using TJ.DevKit;
using UnityEngine;

public class Ads : TJAds.Api
{
    public string id;
    public bool ready = true;
    public int shown;

    public override float AdsCounter(TJAds.Type type) { return TJAds.CfgRatio2Counter(type); }

    public override bool ADReady(TJAds.Param param, TJAds.Type type) { return ready; }

    public override void ShowAD(TJAds.Param param, TJAds.Type type)
    {
        shown++;
        Debug.Log(id + ": " + type + " ad shown");
        param.cbi.Run(EventType.曝光);
        if (type >= TJAds.Type.reward1) param.cbi.Run(EventType.发放奖励);
        if (type != TJAds.Type.banner) param.cbi.Run(EventType.关闭);
    }

    public override void RemoveAD(TJAds.Param param, TJAds.Type type) { Debug.Log(id + ": " + type + " ad removed"); }
}
