using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Fact]
    public void TheGameStartsOnTheTitleScene()
    {
        var title = Play.Start();
        Assert.True(title.help.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LoginCount"));
        Assert.Equal(Application.productName, Play.Get<Image>("titleNameImage").sprite.name);
        Assert.Equal(NameCreater.GetPlayerName(), title.inputField.text);
        Assert.Equal("0", title.coinUnit.coinText.text);
        Assert.True(title.adBtn.activeSelf);
        Assert.True(title.skinSelected.activeSelf && title.normalMode.activeSelf && !title.shootMode.activeSelf);

        // Started again the same day: no help, and no second login.
        title = Play.Load();
        Assert.False(title.help.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LoginCount"));
    }

    [Fact]
    public void PlayerNameIsKeptOrPutBack()
    {
        var title = Play.Start();
        Play.Do("type inputField 小明", "click Title Submit");
        Assert.Equal("小明", NameCreater.GetPlayerName());

        Play.Do("type inputField ", "click Title Submit");
        Assert.Equal("小明", title.inputField.text);
        Play.Do("type inputField 官方小明", "click Title Submit");
        Assert.Equal("小明", title.inputField.text);
        Assert.Equal("小明", NameCreater.GetPlayerName());

        Play.Do("click Title RandomName");
        Assert.Contains(title.inputField.text, NameCreater.GetName(100, 0));
        Assert.Equal(title.inputField.text, NameCreater.GetPlayerName());
    }

    [Fact]
    public void ARoundSpawnsTheTenPlayersAndStarts()
    {
        var title = Play.Start();
        Play.Do("click Title StartGame", "wait 4");
        var ctrl = SJGameCtrl.ins;
        Assert.False(title.gameObject.activeSelf);
        Assert.True(SJGameCtrl.isStart);
        Assert.All(ctrl.players, p => Assert.True(p.gameObject.activeSelf));
        Assert.Equal(NameCreater.GetPlayerName(), ctrl.players[0].nameText.text);
        Assert.Equal(9, ctrl.players.Skip(1).Select(p => p.nameText.text).Distinct().Count());
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal(ctrl.transforms[i].position, ctrl.players[i].transform.position);
            Assert.Equal(ctrl.Colors[i], ctrl.players[i].material.GetColor("_Color"));
        }
    }

    [Fact]
    public void ABotAttacksOnceAndNineBotsOutIsAFirstPlace()
    {
        var title = Play.Start();
        Play.Do("click Title StartGame", "wait 4", "touch NeedAttack0 Player1", "touch NeedAttack1 Player2");
        Assert.False(Play.Player(0).checkAttack.gameObject.activeSelf);
        Assert.True(Play.Player(1).checkAttack.gameObject.activeSelf);
        Assert.False(Play.Player(1).needAttack.gameObject.activeSelf);

        Play.Do("touch CheckAttack1 Player2");
        Assert.False(Play.Player(2).gameObject.activeSelf);
        Assert.False(Play.Player(1).checkAttack.gameObject.activeSelf);
        for (int i = 1; i < 10; i++)
        {
            Assert.True(SJGameCtrl.isStart);
            if (i != 2) Play.Do("click Player0 Attack", "touch CheckAttack0 Player" + i);
        }
        Assert.False(SJGameCtrl.isStart);
        Assert.True(title.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstCount"));

        // Player 0 knocked out ends the next round without a first place.
        Play.Do("click Title StartGame", "wait 4", "touch NeedAttack3 Player0", "touch CheckAttack3 Player0");
        Assert.False(SJGameCtrl.isStart);
        Assert.True(title.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstCount"));
    }

    [Fact]
    public void TheCameraFollowsPlayerZeroAtItsOffset()
    {
        Play.Start();
        var camera = Play.Get<SJCameraCtrl>("Camera").transform;
        var offset = camera.position - Play.Player(0).transform.position;
        Play.Do("click Title StartGame", "wait 4");
        Assert.Equal(Play.Player(0).transform.position + offset, camera.position);
    }

    class QuitDialog : MonoBehaviour, TJApp.IQuit
    {
        public bool asked;
        public void Quit() { asked = true; }
    }

    [Fact]
    public void EscapeQuitsThroughAnIQuitOrTheTools()
    {
        Play.Start();
        var dialog = TJ.DevKit.TJDK.GO.AddComponent<QuitDialog>();
        Play.Do("key Escape");
        Assert.True(dialog.asked);
        Assert.False(PlayerLoop.quit);

        Play.Start();
        Play.Do("key Escape");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void OpenShopShowsTheShopOverTheTitle()
    {
        var title = Play.Start();
        Play.Do("click Title OpenShop");
        Assert.NotNull(GameObject.Find("Shop"));
        Assert.True(title.gameObject.activeInHierarchy);
    }
}
