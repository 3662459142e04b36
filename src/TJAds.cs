/*
 * Chooses among several ad providers for each ad type and balances how often each one is shown.
 * ReadyAds asks every Api component whether it can serve the type. ShowAds sorts those providers
 * by a count kept for the session, and QueueShowAd tries them in that order, moving to the next
 * whenever one reports 没有广告. The static AdsDic holds the counts, which grow by each provider's
 * AdsCounter at every 曝光 event, so providers with a smaller counter come up more often. The
 * banner, normal and reward wrappers add platform checks, banner removal and a reward2/reward3
 * fallback chain.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public static class TJAds
{
    public static float CfgRatio2Counter(Type type)
    {
        return Ratio2Counter(TJCfg.GetAdsRatio(type.ToString()));
    }

    /// <summary>
    /// Maps a share in 0..1 to a counter step: 0.5 gives 1 / 0.5 - 1 = 1, 0.75 gives 3 and 0 gives
    /// 0. A ratio of 1 or more returns -1.
    /// </summary>
    public static float Ratio2Counter(float ratio)
    {
        ratio = Mathf.Clamp01(ratio);
        if (ratio < 1) return 1 / (1 - ratio) - 1;
        return -1;
    }
    public class Param
    {
        public string id;
        public Place place;
        public CallbackInfo cbi = new CallbackInfo();
        public bool extraAd = true;
    }

    public class Api : TJ.DevKit.KBI<Api>//广告接口
    {
        public virtual float AdsCounter(Type type) { return 1; }
        public virtual bool ADReady(Param param, Type type) { return false; }
        public virtual void ShowAD(Param param, Type type) { }
        public virtual void RemoveAD(Param param, Type type) { }
    }
    
    private static Api lastBannerApi;

    private static List<AdsCount> ReadyAds(Param param, Type type)
    {
        var apis = TJ.DevKit.TJDK.GetComponentsWithInit<Api>();
        var readies = new List<AdsCount>();
        foreach (var ad in apis)
        {
            var ready = ad.ADReady(param, type);
            Debug.LogWarning(ad.GetType() + " ready = " + ready);
            if (ready) {
                var count = new AdsCount(type.ToString(), ad);
                var counter = ad.AdsCounter(type);
                // A counter of 0 sets the count to -1 so the provider sorts first, and -1 sets it
                // to 999 so it sorts after the rest. These values are written again each time the
                // list is built.
                if (counter == 0) count.count = -1;
                if (counter == -1) count.count = 999;
                readies.Add(count);
            }
        }
        return readies;
    }

    /// <summary>
    /// Keyed by type plus provider instance ID. The field is static and not saved, so counts last
    /// only while the app runs.
    /// </summary>
    private static Dictionary<string, float> AdsDic = new Dictionary<string, float>();

    class AdsCount
    {
        string type;
        public Api ads;
        public AdsCount(string type, Api ads) { this.type = type; this.ads = ads; }
        /// <summary>
        /// Reads 0 for a provider that has not been counted yet.
        /// </summary>
        public float count
        {
            get
            {
                var key = type + ":" + ads.GetInstanceID();
                if (AdsDic.ContainsKey(key))
                    return AdsDic[key];
                return 0;
            }
            set
            {
                var key = type + ":" + ads.GetInstanceID();
                AdsDic[key] = value;
            }
        }
    }

    private static void ShowAds(Param param, Type type)
    {
        switch (type)
        {
            case Type.banner:
            case Type.normal:
                // When freeAd is false, banner and normal requests return here without showing
                // anything. Reward types are not stopped by it.
                if (!freeAd)
                {
                    Debug.Log("freeAd = " + freeAd);
                    return;
                }
                break;
        }

        var readies = ReadyAds(param, type);
        // Sorts ascending by count, so the least-shown provider is tried first. Example: A has
        // counter 1 and B has counter 3, both starting at 0. After A shows it holds 1, then B
        // shows and holds 3, and A is picked until it passes 3, so A appears about three times as
        // often.
        readies.Sort((a, b) => {
            if (a.count > b.count) return 1;
            if (a.count < b.count) return -1;
            return 0;
        });
        foreach (var r in readies)
        {
            Debug.LogWarning(r.ads.GetType() + " = " + r.count);
        }
        QueueShowAd(readies, param, type);
    }

    private static void QueueShowAd(List<AdsCount> readies, Param param, Type type)
    {
        if (readies.Count > 0)
        {
            var next = readies[0];
            readies.RemoveAt(0);
            // The clone keeps the caller's handlers without the 曝光 counter handler added next, so
            // that handler is dropped when the clone is restored after a failure.
            var callback = param.cbi.Clone();
            param.cbi.Add(TJ.DevKit.EventType.曝光, () =>
            {
                var counter = next.ads.AdsCounter(type);
                // A negative counter adds 999 instead of its own value.
                next.count += counter <0 ? 999 : counter;
                Debug.LogWarning(next.ads.GetType() + " 曝光 counter = " + counter);
            });
            // Set replaces any existing 没有广告 handler, so a failure tries the next provider instead
            // of telling the caller. Because readies shrinks on each call, the retries end.
            param.cbi.Set(TJ.DevKit.EventType.没有广告, () =>
            {
                param.cbi = callback;
                QueueShowAd(readies, param, type);
            });
            Debug.LogWarning(next.ads.GetType() + " show ad");
            switch (type)
            {
                case Type.banner: lastBannerApi = next.ads;break;
            }
            next.ads.ShowAD(param, type);
        }
        else
        {
            Debug.LogWarning(type + " no ads");
            // Once every provider has failed, param.cbi holds the restored caller handlers, so the
            // caller's own 没有广告 runs here.
            param.cbi.Run(TJ.DevKit.EventType.没有广告);
        }
    }

    public enum Place
    {
        LEFT = 3,
        RIGHT = 5,
        CENTER = 17,
        TOP = 48,
        BOTTOM = 80,
    }
    public enum Type//广告类型
    {
        banner,
        normal,
        reward1,
        reward2,
        reward3,
    }

    #region 横幅广告
    public static void ShowBanner()
    {
        ShowBanner(new Param());
    }

    public static void ShowBanner(Param param)
    {
        Debug.LogWarning("TJAds.ShowBanner");
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
            case RuntimePlatform.IPhonePlayer:
                // Removes any banner still shown by the last chosen provider before asking for a
                // new one.
                RemoveBanner(param);
                ShowAds(param, Type.banner);
                break;
        }
    }
    public static void RemoveBanner()
    {
        RemoveBanner(new Param());
    }

    public static void RemoveBanner(Param param)
    {
        Debug.LogWarning("TJAds.RemoveBanner");
        // lastBannerApi is set only when QueueShowAd picks a banner provider, so this does nothing
        // when no banner was shown.
        if (lastBannerApi != null)
        {
            lastBannerApi.RemoveAD(param, Type.banner);
            lastBannerApi = null;
        }
    }
    #endregion

    #region 插屏广告
    public static bool NormalReady()
    {
        return NormalReady(new Param());
    }

    public static bool NormalReady(Param param)
    {
        var readies = ReadyAds(param, Type.normal);
        return readies.Count > 0;
    }

    public static void ShowNormal()
    {
        ShowNormal(new Param());
    }

    public static void ShowNormal(Param param)
    {
        Debug.LogWarning("TJAds.ShowNormal");
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
            case RuntimePlatform.IPhonePlayer:
                ShowAds(param, Type.normal);
                break;
        }
    }
    #endregion

    #region 奖励广告

    public static bool RewardReady()
    {
        return RewardReady(new Param());
    }

    public static bool RewardReady(Param param)
    {
        // Short-circuits, so reward2 and reward3 are queried only when the earlier types have no
        // ready provider.
        return ReadyAds(param, Type.reward1).Count > 0
            || ReadyAds(param, Type.reward2).Count > 0
            || ReadyAds(param, Type.reward3).Count > 0;
    }

    public static void ShowReward()
    {
        ShowReward(new Param());
    }

    public static void ShowReward(Param param)
    {
        Debug.LogWarning("TJAds.ShowReward");
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
            case RuntimePlatform.IPhonePlayer:
                // callback keeps the caller's original handlers for the final 没有广告 report.
                var callback = param.cbi.Clone();
                if (param.extraAd)
                    param.cbi.Add(TJ.DevKit.EventType.关闭, () =>
                    {
                        ShowNormal(new Param());//关广告时 再弹插屏
                    });
                // Each 没有广告 handler replaces itself with the next step before showing. A failure
                // on reward1 tries reward2, then reward3, and only after all three fail does the
                // caller's handler run.
                param.cbi.Set(TJ.DevKit.EventType.没有广告, () =>
                {
                    param.cbi.Set(TJ.DevKit.EventType.没有广告, () =>
                    {
                        param.cbi.Set(TJ.DevKit.EventType.没有广告, () =>
                        {
                            callback.Run(TJ.DevKit.EventType.没有广告);
                        });
                        ShowAds(param, Type.reward3);
                    });
                    ShowAds(param, Type.reward2);
                });
                ShowAds(param, Type.reward1);
                break;
            default:
                // On other platforms the reward is granted directly, with no ad shown.
                param.cbi.Run(TJ.DevKit.EventType.发放奖励);
                break;
        }
    }

    #endregion

    #region

    // 隐藏广告开关
    public static bool freeAd
    {
        get
        {
            // Stored as a string in PlayerPrefs, and it reads as true when no value has been
            // saved.
            return bool.Parse(PlayerPrefs.GetString("TJAds.freeAd", true.ToString()));
        }
        set
        {
            PlayerPrefs.SetString("TJAds.freeAd", value.ToString());
        }
    }
    // 唤醒广告配置
    private static CallbackInfo wakeUpActions = new CallbackInfo();

    /// <summary>
    /// Runs every action added through RegisterWakeUpAction, all of which are kept under key 0.
    /// </summary>
    public static void OnWakeUp()
    {
        wakeUpActions.Run(0);
    }

    public static void RegisterWakeUpAction(System.Action action)
    {
        wakeUpActions.Add(0, action);
    }
    #endregion
}
