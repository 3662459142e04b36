using System.Linq;
using TJ.DevKit;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void SkinsAndRingsAreBrowsedUnlockedAndEquipped()
    {
        var title = Play.Start();
        Play.Do("click Title OpenSkin", "click Title RightBtnClick");
        Assert.True(title.leftBtn.activeSelf);
        Assert.Equal(GameCtrl.instance.ArrayCircleColor[1], title.skinRenderer.GetColor("_Color"));
        // The unlock price panel appears only after a 0.1 s delay.
        Assert.False(title.unlockCoin.transform.parent.gameObject.activeSelf);
        Play.Do("wait 0.1");
        Assert.True(title.unlockCoin.transform.parent.gameObject.activeSelf);
        Assert.Equal("100", title.unlockCoin.text);
        Assert.False(title.unLock.gameObject.activeSelf);

        // Skin 1 costs 100, so 150 - 100 leaves 50.
        GameCtrl.instance.coin = 150;
        // Left then Right returns to skin 1 after the coin change.
        Play.Do("click Title LeftBtnClick", "click Title RightBtnClick", "click Title UnLock", "click Title Equip");
        Assert.Equal(50, GameCtrl.instance.coin);
        Assert.Equal(1, PlayerPrefs.GetInt("SkinIndex"));

        // SelecteSkinState false switches to rings. Ring 1 costs the remaining 50, leaving 0.
        Play.Do("click Title SelecteSkinState false", "click Title RightBtnClick", "click Title UnLock", "click Title Equip");
        Assert.Equal(0, GameCtrl.instance.coin);
        Assert.Equal(1, PlayerPrefs.GetInt("CircleIndex"));
        // Stepping right to index 4, the last entry, hides the right button.
        for (int i = 2; i < 5; i++) Play.Do("click Title RightBtnClick");
        Assert.False(title.rightbtn.activeSelf);

        Play.Do("click Title OpenMain");
        // Back on the main page, the equipped skin colour and ring sprite are applied.
        Assert.Equal(GameCtrl.instance.ArrayCircleColor[1], title.skinRenderer.GetColor("_Color"));
        Assert.Equal("ring1", title.CircleSprite.sprite.name);
    }

    [Fact]
    public void CheckUnLockUnlocksWhatLevelLoginAndFirstPlacesReach()
    {
        var title = Play.Start();
        Play.Do("click Title OpenSkin");
        // A fresh start counts as day 1, and only skin 3 is unlocked by then.
        Assert.Equal("已登陆1日", title.loginCount.text);
        Assert.Equal(new[] { 0, 0, 1, 0 }, new[] { 1, 2, 3, 4 }.Select(i => PlayerPrefs.GetInt("UnLockSkin" + i)));
        Assert.Equal(0, PlayerPrefs.GetInt("UnLockCircle3"));

        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("FirstCount", 2);
        // Reopening the skin page checks unlocks again against the new Level and FirstCount.
        Play.Do("click Title OpenMain", "click Title OpenSkin");
        Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { 1, 2, 3, 4 }.Select(i => PlayerPrefs.GetInt("UnLockSkin" + i)));
        Assert.Equal(new[] { 0, 1, 0, 1 }, new[] { 1, 2, 3, 4 }.Select(i => PlayerPrefs.GetInt("UnLockCircle" + i)));
    }

    [Fact]
    public void RedeemCodesGiveCoinsOncePerFamily()
    {
        var title = Play.Start();
        Play.Do("click Title OpenReedom", "wait 0.2");
        Assert.Equal(1, title.reedomCG.alpha);
        Assert.Equal(Vector3.one, title.reedomTran_Board.localScale);

        Play.Do("type reedomInputField AYJCS123", "click Title Commit", "wait 0.2");
        Assert.Equal(50, GameCtrl.instance.coin);
        Assert.False(title.reedom.activeSelf);

        // A second code of the same type as one already used is refused.
        Play.Do("click Title OpenReedom", "type reedomInputField AYJCS9", "click Title Commit");
        Assert.Equal("同种类型的兑换码只能使用一次哦～", title.tip.text);
        Play.Do("type reedomInputField BYJCS", "click Title Commit");
        Assert.Equal("兑换码错误!!!", title.tip.text);
        // 50 from the first code plus the two later codes reaches 300, and the coin label follows.
        Play.Do("type reedomInputField BYJCS1", "click Title Commit", "click Title OpenReedom", "type reedomInputField CYJCS1", "click Title Commit");
        Assert.Equal(300, GameCtrl.instance.coin);
        Assert.Equal("300", title.coinUnit.coinText.text);
    }

    [Fact]
    public void SoundSwitchIsStoredAndTurnsTheTitleMusic()
    {
        var title = Play.Start();
        var music = Play.Get<AudioSource>("AudioTitle");
        Assert.True(music.isPlaying);
        Play.Do("click Title SoundSwith");
        Assert.False(music.isPlaying);
        // Turning sound off stops the title music and stores 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SoundSwitch"));
        Assert.True(title.soundClose.activeSelf);
        Play.Do("click Title SoundSwith");
        Assert.True(music.isPlaying);
        Assert.True(title.soundopen.activeSelf);
    }

    [Fact]
    public void ShootModeNeedsLevelThreeOrOppo()
    {
        var title = Play.Start();
        // Below level 3, on the default channel, shoot start is refused and the title stays open.
        Play.Do("click Title StartShootGame");
        Assert.True(title.gameObject.activeSelf);

        // A rewarded SuperStart below level 3 starts a normal round.
        Play.Do("click Title ChangeGameMode", "click Title SuperStart");
        Assert.False(title.gameObject.activeSelf);
        Assert.Equal(GameMode.normal, GameCtrl.instance.GameMode);
        Assert.Equal(0, PlayerPrefs.GetInt("lastMode"));

        // On the oppo channel, shoot mode starts even below level 3.
        title = Play.Load(() => KBI<TJ.DevKit.APP.Manager>.instance.channel = "oppo");
        Play.Do("click Title StartShootGame");
        Assert.Equal(GameMode.shoot, GameCtrl.instance.GameMode);

        PlayerPrefs.SetInt("Level", 3);
        title = Play.Load();
        Play.Do("click Title SuperStart");
        Assert.Equal(GameMode.shoot, GameCtrl.instance.GameMode);
        // lastMode stores 1 for shoot and 0 for normal.
        Assert.Equal(1, PlayerPrefs.GetInt("lastMode"));
    }

    [Fact]
    public void HudunGameStartsARoundThroughARewardedAd()
    {
        var title = Play.Start();
        Play.Do("click Title HudunGame");
        Assert.False(title.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("hudunCount"));

        title = Play.Load();
        // With no rewarded ad ready, HudunGame leaves the title open.
        Play.AdsReady(false);
        Play.Do("click Title HudunGame");
        Assert.True(title.gameObject.activeSelf);
    }

    [Fact]
    public void TheAdButtonShowsOnceARewardedAdIsReady()
    {
        var title = Play.Start(() => Play.AdsReady(false));
        Play.Do("wait 1");
        Assert.False(title.adBtn.activeSelf);
        Play.AdsReady(true);
        // The button is shown within 0.6 s of a rewarded ad becoming ready.
        Play.Do("wait 0.6");
        Assert.True(title.adBtn.activeSelf);
    }

    [Fact]
    public void PurchasesAreRestoredOnChannelsWithBilling()
    {
        Billing billing = null;
        var title = Play.Start(() =>
        {
            KBI<TJ.DevKit.APP.Manager>.instance.channel = "huawei";
            billing = TJDK.GO.GetComponent<Billing>();
            // On huawei the pending purchases are restored at start. 金币300 is consumed for 300
            // coins, while 测试 stays pending.
            billing.purchases.Add(new TJIap.Param { product = { name = "金币300" } });
            billing.purchases.Add(new TJIap.Param { product = { name = "测试" } });
        });
        Assert.Equal(300, GameCtrl.instance.coin);
        Assert.Equal("测试", Assert.Single(billing.purchases).product.name);
        Assert.True(title.PayBtn.activeSelf);
    }
}
