using TJ.DevKit;
using UnityEngine;
using Xunit;

public class SdkTests
{
    // Ready, but with no ad to show.
    class NoFill : TJAds.Api
    {
        public override float AdsCounter(TJAds.Type type) { return 0; }
        public override bool ADReady(TJAds.Param param, TJAds.Type type) { return true; }
        public override void ShowAD(TJAds.Param param, TJAds.Type type) { param.cbi.Run(EventType.没有广告); }
    }

    [Fact]
    public void RewardFallsBackThroughItsThreeTypesToTheNoAdCallback()
    {
        Play.Start();
        var ads = Play.AdsReady(false);
        int noAd = 0, rewarded = 0;
        var param = new TJAds.Param();
        param.cbi.Add(EventType.没有广告, () => noAd++);
        var log = Play.Output(() => TJAds.ShowReward(param));
        // The three reward types are tried in order, reward1 to reward3, before giving up.
        Assert.Matches("reward1 no ads[^$]*reward2 no ads[^$]*reward3 no ads", log);
        // The no-ad callback runs once, after the last type fails, not once per type.
        Assert.Equal(1, noAd);

        // With ads, the reward is granted and an interstitial follows when it closes.
        Play.AdsReady(true);
        param = new TJAds.Param();
        param.cbi.Add(EventType.发放奖励, () => rewarded++);
        TJAds.ShowReward(param);
        Assert.Equal(1, rewarded);
        // 1 reward + 1 interstitial after it closes = 2 shows across the providers.
        Assert.Equal(2, ads[0].shown + ads[1].shown);
    }

    [Fact]
    public void ProvidersTakeTurnsByTheirCounts()
    {
        Play.Start();
        var ads = Play.AdsReady(true);
        TJAds.ShowNormal();
        Assert.Equal(new[] { 1, 0 }, new[] { ads[0].shown, ads[1].shown });
        TJAds.ShowNormal();
        TJAds.ShowNormal();
        // Three shows end 2 to 1 between the two providers, with the first going to ads[0].
        Assert.Equal(new[] { 2, 1 }, new[] { ads[0].shown, ads[1].shown });
    }

    [Fact]
    public void AProviderWithNoAdHandsOnToTheNextWithoutCountingAShow()
    {
        Play.Start();
        var ads = Play.AdsReady(true);
        TJDK.GO.AddComponent<NoFill>();
        var log = Play.Output(() => TJAds.ShowNormal());
        // Only the provider that really showed counts: 1 show in total, and no exposure line for
        // NoFill.
        Assert.Equal(1, ads[0].shown + ads[1].shown);
        Assert.DoesNotContain("NoFill 曝光", log);
    }

    [Fact]
    public void FreeAdHidesBannersAndInterstitialsButNotRewards()
    {
        Play.Start();
        var ads = Play.AdsReady(true);
        // With freeAd false, banner and interstitial calls show nothing, while a reward still
        // shows.
        TJAds.freeAd = false;
        TJAds.ShowBanner();
        TJAds.ShowNormal();
        Assert.Equal(0, ads[0].shown + ads[1].shown);
        TJAds.ShowReward();
        Assert.Equal(1, ads[0].shown + ads[1].shown);
    }

    [Fact]
    public void RatiosBecomeCounters()
    {
        // The results fit r / (1 - r): 0.5 gives 1 and 0.75 gives 3. A ratio of 1 or more gives
        // -1.
        Assert.Equal(1, TJAds.Ratio2Counter(0.5f));
        Assert.Equal(3, TJAds.Ratio2Counter(0.75f));
        Assert.Equal(0, TJAds.Ratio2Counter(0));
        Assert.Equal(-1, TJAds.Ratio2Counter(1));
        Assert.Equal(-1, TJAds.Ratio2Counter(2));

        Scene.LoadGame();
        // The counter is 0 until the player loop has run for a while after the game scene loads.
        Assert.Equal(0, TJAds.CfgRatio2Counter(TJAds.Type.reward3));
        PlayerLoop.Run(0.2f);
        Assert.Equal(3, TJAds.CfgRatio2Counter(TJAds.Type.reward3));
    }

    [Fact]
    public void TheSdkTestSceneShowsEachAdAndTheWakeUpInterstitial()
    {
        // Cleared so the scene starts with no stored prefs.
        PlayerPrefs.DeleteAll();
        Scene.LoadSdkTest();
        var log = Play.Output(() => PlayerLoop.Run(0.5f));
        Assert.Contains("Channel = " + BelviNia.Data.SDKData.ChannelId, log);
        var ads = Play.AdsReady(true);

        // Banner plus interstitial make 2 shows. Pausing and then resuming adds the wake-up
        // interstitial, making 3.
        Play.Do("click test Banner", "click test Normal", "pause");
        Assert.Equal(2, ads[0].shown + ads[1].shown);
        Play.Do("resume");
        Assert.Equal(3, ads[0].shown + ads[1].shown);
        log = Play.Output(() => Play.Do("click test Reward"));
        Assert.Contains("发放奖励", log);
        Play.Do("key Escape");
        Assert.True(PlayerLoop.quit);
    }
}
