/*
 * Runs the title screen. Awake records first-run and daily-login counters in PlayerPrefs, picks
 * the title artwork whose sprite name matches the app's product name, and on some channels credits
 * unconsumed coin purchases. The start buttons set GameCtrl state and StartNPCCount, then change
 * to the game scene. A skin/circle browser shares skinState, skinIndex and curcircleIndex, and
 * moves through SelectItem, SetUnLockState and UnLock. It keeps its flags in the PlayerPrefs keys
 * "UnLockSkin"+index, "UnLockCircle"+index, "SkinIndex" and "CircleIndex". A redeem panel turns
 * one-use code markers into coins.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TJ.DevKit;
using TJ.DevKit.Utils;

public class TitleScene : SceneCtrl
{

    public GameObject normalMode;//普通模式按钮
    public GameObject shootMode;//射击模式按钮

    public CoinUnit coinUnit;

    public InputField inputField;
    public GameObject adBtn;

    public Text MaxScore;
    public GameObject main;
    public GameObject skin;
    public GameObject normalFBX;
    public GameObject shootFBX;
    public GameObject help;

    /// <summary>
    /// Every plain start sets this to 0 and SuperStart sets it to 5, just before the scene change.
    /// Because it is static, the value is still there after the change.
    /// </summary>
    public static int StartNPCCount = 0;

    #region 游戏名称图片
    //游戏名称图片
    [SerializeField]
    private Image titleNameImage;
    /// <summary>
    /// 存储所有标题的字典
    /// key：对应的图片的名字
    /// value：图片
    /// </summary>
    private Dictionary<string, Sprite> titleDic = new Dictionary<string, Sprite>();


    #endregion

    #region 皮肤圆环

    public Item[] skinItems;//皮肤
    public Item[] circleItems;//圆环
    public Slider expSlider;//经验
    public Text level;//等级
    public GameObject levelLimit;//限界的图片

    public GameObject soundopen;
    public GameObject soundClose;

    public GameObject hasPay;
    public GameObject PayBtn;


    public GameObject skinSelected;
    public GameObject circleSelected;


    /// <summary>
    /// Decides which list, index and PlayerPrefs keys are used by LeftBtnClick, RightBtnClick,
    /// Equip, SetUnLockState and UnLock.
    /// </summary>
    private SkinState skinState;

    public SpriteRenderer CircleSprite;
    public Material skinRenderer;

    public Button equip;
    public Button unLock;

    public GameObject leftBtn;
    public GameObject rightbtn;

    /// <summary>
    /// These two positions are remembered separately, so switching tabs returns to the item last
    /// browsed in that tab.
    /// </summary>
    private int curcircleIndex = 0;
    private int skinIndex = 0;


    [System.Serializable]
    public enum UnLockType
    {
        no = 0,
        Coin,
        Level,
        Login,
        First
    }
    [System.Serializable]
    public class Item
    {
        public UnLockType unLockType = UnLockType.no;
        /// <summary>
        /// The meaning depends on unLockType: coin price for Coin, required level for Level, login
        /// days for Login, and first-place count for First.
        /// </summary>
        public int value;
    }

    public void OpenHelp()
    {
        help.SetActive(true);
    }

    public void CloseHelp()
    {
        help.SetActive(false);
    }

    public enum SkinState
    {
        skin = 0,
        circle
    }
    #endregion

    #region 解锁界面
    public GameObject unLockRoot;//皮肤或者圆环解锁界面
    public GameObject title;

    public Text unlockCoin;
    public Text unlockLevel;
    public Text unlockLogin;
    public Text unlockFirst;

    public Text firstCount;
    public Text loginCount;
    #endregion
    #region 兑换
    public InputField reedomInputField;
    public GameObject reedom;
    public Transform reedomTran_Board;
    public CanvasGroup reedomCG;
    public Text tip;
    #endregion

    void Awake()
    {
        PayBtn.SetActive(false);

        // The help panel opens only on the very first run, because the key is set to 1 right
        // after.
        if (PlayerPrefs.GetInt("firstguide", 0) == 0)
        {
            OpenHelp();
            PlayerPrefs.SetInt("firstguide", 1);
        }

        // Only the day of the month is compared. For example, stored 5 and today 6 adds one to
        // LoginCount and stores 6, and reopening later that day changes nothing.
        if (System.DateTime.Now.Day != PlayerPrefs.GetInt("NewDay", 0))
        {
            PlayerPrefs.SetInt("NewDay", System.DateTime.Now.Day);
            int day = PlayerPrefs.GetInt("LoginCount", 0);
            day += 1;
            PlayerPrefs.SetInt("LoginCount", day);
        }

        // Index 0 of both lists is always marked unlocked, which matches the default of 0 that
        // OpenMain reads for SkinIndex and CircleIndex.
        PlayerPrefs.SetInt("UnLockSkin" + 0, 1);
        PlayerPrefs.SetInt("UnLockCircle" + 0, 1);
        Sprite[] allTexture = Resources.LoadAll<Sprite>("Title");
        foreach (Sprite sprite in allTexture)
        {
            titleDic.Add(sprite.name, sprite);
        }
        // If no sprite has the product name, only an error is logged and the image keeps its
        // assigned sprite.
        if (titleDic.ContainsKey(Application.productName))
        {
            titleNameImage.sprite = titleDic[Application.productName];
            titleNameImage.SetNativeSize();
        }
        else
        {
            Debug.LogError(string.Format("没有找到[{0}]对应的图片!", Application.productName));
        }
        // On this channel the shoot mode button is preselected, whatever mode was last used.
        if (TJApp.channel.Equals("oppo"))
        {
            PlayerPrefs.SetInt("lastMode", 1);
        }
        if (TJApp.channel.Equals("huawei") || TJApp.channel.Equals("meizu") || TJApp.channel.Equals("xiaomi") ||
            TJApp.channel.Equals("oppo") || TJApp.channel.Equals("samsung") || TJApp.channel.Equals("tianzi") || TJApp.channel.Equals("tianzi1"))
        {
            PayBtn.SetActive(true);
            TJIap.Param param = new TJIap.Param();
            // The callback runs when the purchase query ends. Each coin product is matched by
            // name, credited with its coins, and only then passed to Consume.
            param.cbi.Add<List<TJIap.Param>>(TJ.DevKit.EventType.结束, (list) =>
            {
                foreach (TJIap.Param bp in list)
                {
                    Debug.Log("恢复购买：" + bp.product.name);
                    if (bp.product.name.Equals("测试"))
                    {
                    }
                    if (bp.product.name.Equals("金币300"))
                    {
                        coinUnit.AddCoin(300, Vector3.zero, 0);
                        TJIap.Consume(bp);
                    }
                    if (bp.product.name.Equals("金币600"))
                    {
                        coinUnit.AddCoin(600, Vector3.zero, 0);
                        TJIap.Consume(bp);
                    }
                    if (bp.product.name.Equals("金币1800"))
                    {
                        coinUnit.AddCoin(1800, Vector3.zero, 0);
                        TJIap.Consume(bp);
                    }
                    if (bp.product.name.Equals("金币3300"))
                    {
                        coinUnit.AddCoin(3300, Vector3.zero, 0);
                        TJIap.Consume(bp);
                    }
                }
            });
            TJIap.QueryAll(param);
        }
        // Opens the skin tab on the item at skinIndex (0 at this point), so GameCtrl.instance must
        // already exist.
        SelecteSkinState(true);

        // A stored lastMode of 1 shows the shoot button and 0 shows the normal one. Any other
        // value shows neither.
        shootMode.SetActive(PlayerPrefs.GetInt("lastMode", 0) == 1);
        normalMode.SetActive(PlayerPrefs.GetInt("lastMode", 0) == 0);
    }

    void OnEnable()
    {
        // Runs on every enable, so the coin display refreshes after returning from another scene.
        coinUnit.SyncCoin();
        adBtn.SetActive(false);

        if (!string.IsNullOrEmpty(TJApp.channel) && (TJApp.channel.Equals("4399") || TJApp.channel.Equals("43992")))
        {
            adBtn.SetActive(true);
        }
        else
        {
            adBtn.SetActive(false);
            // On other channels the ad button stays hidden until config data is ready, and then
            // WaitAdbtn decides whether to show it.
            TJCfg.WaitForData(() =>
            {
                StartCoroutine(WaitAdbtn());
            });
        }

        soundopen.SetActive(AudioManager.SoundSwitch);
        soundClose.SetActive(!AudioManager.SoundSwitch);
    }

    IEnumerator WaitAdbtn()
    {
        // Waits one frame before checking.
        yield return 1;
        // On this channel the button follows the config flag. On other channels it follows whether
        // a reward ad is ready.
        if (TJApp.channel.Equals("vivo"))
        {
            adBtn.SetActive(TJCfg.adOpen);
            if (!TJCfg.adOpen)
            {
                // Any existing "LoopCheck" timer is destroyed first so only one poller runs. The
                // poller checks every 0.5 s and destroys itself once the condition becomes true.
                TimerManager.Destroy("LoopCheck");
                TimerManager.AddTimerRepeat("LoopCheck", 0.5f, (args) =>
                {
                    adBtn.SetActive(TJCfg.adOpen);
                    if (TJCfg.adOpen)
                    {
                        TimerManager.Destroy("LoopCheck");
                    }
                });
            }
        }
        else{
            adBtn.SetActive(TJAds.RewardReady());
            if (!TJAds.RewardReady())
            {
                TimerManager.Destroy("LoopCheck");
                TimerManager.AddTimerRepeat("LoopCheck", 0.5f, (args) =>
                {
                    adBtn.SetActive(TJAds.RewardReady());
                    if (TJAds.RewardReady())
                    {
                        TimerManager.Destroy("LoopCheck");
                    }
                });
            }
        }
       
    }


    // Use this for initialization
    public void Start()
    {
        AudioManager.PlaySound((int)AudioKind.Title, true);
        // Fills the field with the stored player name.
        inputField.text = NameCreater.GetPlayerName();

    }

    //当输完用户名，点击提交

    public void Submit()
    {
        //把名字写在配置中

        if (string.IsNullOrEmpty(inputField.text))
        {
            // An empty or sensitive name is not saved. The field is reset to the stored name
            // instead.
            inputField.text = NameCreater.GetPlayerName();
            Debug.Log("名字不能为空");
            return;
        }
        if (NameCreater.CheckInSensitiveList(inputField.text))
        {
            inputField.text = NameCreater.GetPlayerName();
            Debug.Log("名字包含敏感词汇");
            return;
        }

        NameCreater.SetPlayerName(inputField.text);
    }

    /// <summary>
    /// 点击随机名字
    /// </summary>
    public void RandomName()
    {
        AudioManager.PlaySound((int)AudioKind.Btn, false);

        // Takes the first entry of the returned names and saves it at once.
        string randomName = NameCreater.GetName(1, 0)[0];
        inputField.text = randomName;
        NameCreater.SetPlayerName(randomName);
    }

    //点击开始游戏

    public void StartGame()
    {
        TJGsa.Param data = new TJGsa.Param();
        TJGsa.Event(data);

        // Remembers normal mode so that Awake preselects its button next time.
        PlayerPrefs.SetInt("lastMode", 0);
        AudioManager.PlaySound((int)AudioKind.Dead, false);
        StartNPCCount = 0;
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);
    }


    //点击开始opp观看视频游戏
    public void HudunGame()
    {
        TJAds.Param adparam = new TJAds.Param();
        // The game only starts from the reward callback. Then hudunCount is increased by one for
        // each rewarded start.
        adparam.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
        {
            AudioManager.PlaySound((int)AudioKind.Dead, false);
            StartNPCCount = 0;
            SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);

            var count = PlayerPrefs.GetInt("hudunCount", 0);
            count++;
            PlayerPrefs.SetInt("hudunCount", count);
        });
        adparam.extraAd = false;
        adparam.cbi.Add(TJ.DevKit.EventType.没有广告, () => { Debug.Log("没有广告"); });
        TJAds.ShowReward(adparam);
    }

    public void StartShootGame()
    {

        // The shoot mode starts only at level 3 or higher, or on the one channel. Otherwise the
        // click does nothing.
        if (GameCtrl.instance.level >= 3 || TJApp.channel.Equals("oppo"))
        {
            PlayerPrefs.SetInt("lastMode", 1);

            TJGsa.Param data = new TJGsa.Param();
            data.id = "ShootStart";
            TJGsa.Event(data);

            GameCtrl.instance.GameMode = GameMode.shoot;
            AudioManager.PlaySound((int)AudioKind.Dead, false);
            StartNPCCount = 0;
            SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);
        }
    }

    public void ChangeGameMode()
    {
        // Flips both buttons. The models read the states after the flip, so each model matches its
        // button.
        normalMode.SetActive(!normalMode.activeInHierarchy);
        shootMode.SetActive(!shootMode.activeInHierarchy);
        normalFBX.SetActive(normalMode.activeInHierarchy);
        shootFBX.SetActive(shootMode.activeInHierarchy);
    }

    public void SuperStart()
    {
        AudioManager.PlaySound((int)AudioKind.Btn, false);
        TJAds.Param adparam = new TJAds.Param();
        // Everything runs only after the reward ad grants its reward. If no ad is available, a
        // message is only logged.
        adparam.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
        {
            StartNPCCount = 5;
            // Shoot mode needs both the shoot button visible and the same level-or-channel rule as
            // StartShootGame. Otherwise it falls back to a normal game, and the analytics id
            // depends on whether the level is below 3.
            if (shootMode.activeInHierarchy && (GameCtrl.instance.level >= 3 || TJApp.channel.Equals("oppo")))
            {
                GameCtrl.instance.GameMode = GameMode.shoot;
                TJGsa.Param data = new TJGsa.Param();
                data.id = "SuperShootStart";
                TJGsa.Event(data);

                PlayerPrefs.SetInt("lastMode", 1);
            }
            else
            {
                TJGsa.Param data = new TJGsa.Param();
                if (GameCtrl.instance.level < 3)
                {
                    data.id = "Less3LevelSuperNormalStart";
                }
                else
                {
                    data.id = "Higner3LevelSuperNormalStart";
                }
                TJGsa.Event(data);
                GameCtrl.instance.GameMode = GameMode.normal;
                PlayerPrefs.SetInt("lastMode", 0);
            }
            SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);
        }
        );
        adparam.extraAd = false;
        adparam.cbi.Add(TJ.DevKit.EventType.没有广告, () => { Debug.Log("没有广告"); });
        TJAds.ShowReward(adparam);
    }

    /// <summary>
    /// 音效开关
    /// </summary>
    public void SoundSwith()
    {
        // Flips the global switch, starts or stops the looping title music to match, and updates
        // the two icons.
        AudioManager.SoundSwitch = !AudioManager.SoundSwitch;
        if (AudioManager.SoundSwitch)
        {
            AudioManager.PlaySound((int)AudioKind.Title, true);
        }
        else
        {
            AudioManager.Stop((int)AudioKind.Title);
        }
        soundopen.SetActive(AudioManager.SoundSwitch);
        soundClose.SetActive(!AudioManager.SoundSwitch);
    }

    public void PayMan()
    {

    }



    public void OpenMain()
    {
        AudioManager.PlaySound((int)AudioKind.Btn, false);

        skin.SetActive(false);
        main.SetActive(true);

        // Applies the equipped indices from PlayerPrefs, so any item browsed but not equipped
        // stops showing on the main screen.
        skinRenderer.SetColor("_Color", GameCtrl.instance.ArrayCircleColor[PlayerPrefs.GetInt("SkinIndex", 0)]);
        CircleSprite.sprite = GameCtrl.instance.cirSprites[PlayerPrefs.GetInt("CircleIndex", 0)];
    }

    public void OpenSkin()
    {
        AudioManager.PlaySound((int)AudioKind.Btn, false);

        skin.SetActive(true);
        main.SetActive(false);
        // Runs the unlock checks before the player browses, so any Level, Login or First
        // requirement that has been met is already unlocked.
        CheckUnLock();
    }


    public void SelecteSkinState(bool isskin)
    {

        AudioManager.PlaySound((int)AudioKind.Btn, false);

        // Toggles the tab highlight, then reselects the last browsed item of the chosen tab.
        skinState = isskin ? SkinState.skin : SkinState.circle;

        skinSelected.SetActive(skinState == SkinState.skin);
        circleSelected.SetActive(skinState == SkinState.circle);


        if (isskin)
        {
            SelectSkin(skinIndex);

        }
        else
        {
            SelectCircle(curcircleIndex);
        }

    }


    public void SelectSkin(int index)
    {
        SelectItem("UnLockSkin", "SkinIndex", skinItems, index);

        // The skin's colour on the model is the preview.
        skinRenderer.SetColor("_Color", GameCtrl.instance.ArrayCircleColor[index]);

        // The arrow buttons hide at each end of the colour array. LeftBtnClick and RightBtnClick
        // do not clamp, so these hidden buttons keep the index in range.
        leftBtn.SetActive(index != 0);
        rightbtn.SetActive(index != GameCtrl.instance.ArrayCircleColor.Length - 1);

        skinIndex = index;
    }


    /// <summary>
    /// Shows Equip for an unlocked skin or circle, or the unlock panel for a locked one.
    /// </summary>
    private void SelectItem(string unLockKey, string equippedKey, Item[] items, int index)
    {
        // The flag key is the prefix plus the index, for example "UnLockSkin3" for skin 3.
        if (PlayerPrefs.GetInt(unLockKey + index, 0) == 1)
        {
            // Equip is offered only for an unlocked item that is not already equipped.
            equip.gameObject.SetActive(PlayerPrefs.GetInt(equippedKey, 0) != index);
            unLockRoot.SetActive(false);
            unLock.gameObject.SetActive(false);
        }
        else
        {
            // Turning the panel off and on makes its enable handlers run again, even if it was
            // already showing.
            unLockRoot.SetActive(false);
            unLockRoot.SetActive(true);
            equip.gameObject.SetActive(false);
             SetUnLockState(index);
            // The unlock button appears only for Coin items the player can afford. For example, a
            // price of 200 with 150 coins hides it. Level, Login and First items never get the
            // button and are unlocked only by CheckUnLock.
            if (items[index].unLockType == UnLockType.Coin&&items[index].value <= GameCtrl.instance.coin)
            {
                unLock.gameObject.SetActive(true);
            }
            else
            {
                unLock.gameObject.SetActive(false);

            }
        }
    }

    public void SelectCircle(int index)
    {
        SelectItem("UnLockCircle", "CircleIndex", circleItems, index);

        CircleSprite.sprite = GameCtrl.instance.cirSprites[index];

        leftBtn.SetActive(index != 0);
        // The right arrow is bounded by the number of circle sprites, and the skin arrow is
        // bounded by the colour array.
        rightbtn.SetActive(index != GameCtrl.instance.cirSprites.Count - 1);

        curcircleIndex = index;
    }
    public void LeftBtnClick()
    {
        AudioManager.PlaySound((int)AudioKind.Btn, false);
        if (skinState == SkinState.circle)
        {
            SelectCircle(curcircleIndex - 1);
        }
        else
        {
            SelectSkin(skinIndex - 1);
        }
    }

    public void RightBtnClick()
    {
        AudioManager.PlaySound((int)AudioKind.Btn, false);
        if (skinState == SkinState.circle)
        {
            SelectCircle(curcircleIndex + 1);
        }
        else
        {
            SelectSkin(skinIndex + 1);
        }
    }




    /// <summary>
    /// 佩戴当前圆环或者皮肤
    /// </summary>
    public void Equip()
    {
        AudioManager.PlaySound((int)AudioKind.Btn, false);
        if (skinState == SkinState.circle)
        {
            // Saves the browsed index as the equipped one. The Equip button then hides because the
            // item is now equipped.
            PlayerPrefs.SetInt("CircleIndex", curcircleIndex);
        }
        else
        {
            PlayerPrefs.SetInt("SkinIndex", skinIndex);
        }

        equip.gameObject.SetActive(false);
    }

    public void SetCircleState()
    {

    }

    public void SetSkinState()
    {

    }


    public void SetUnLockState(int index)
    {
        Item unLockItem = null;

        if (skinState == SkinState.skin)
        {
            unLockItem = skinItems[index];
        }
        else
        {
            unLockItem = circleItems[index];
        }

        if (unLockItem != null)
        {
            // Hides the title and every condition row first, then shows them after 0.1 s.
            title.SetActive(false);
            unlockCoin.transform.parent.gameObject.SetActive(false);
            unlockLevel.gameObject.SetActive(false);
            unlockLogin.gameObject.SetActive(false);
            unlockFirst.gameObject.SetActive(false);

            // Destroying the named timer first means that quick browsing only shows the conditions
            // for the last item selected.
            TimerManager.Destroy("delayShowCon");
            TimerManager.AddDelayTimer("delayShowCon", 0.1f, (args) =>
            {
                title.SetActive(true);

                // Only the row that matches the unlock type becomes visible. The text of all four
                // rows is set anyway.
                unlockCoin.transform.parent.gameObject.SetActive(unLockItem.unLockType == UnLockType.Coin);
                unlockCoin.text = unLockItem.value.ToString();

                unlockLevel.gameObject.SetActive(unLockItem.unLockType == UnLockType.Level);
                unlockLevel.text = "等级" + unLockItem.value + "级";

                unlockLogin.gameObject.SetActive(unLockItem.unLockType == UnLockType.Login);
                unlockLogin.text = unLockItem.value + "日登陆";

                unlockFirst.gameObject.SetActive(unLockItem.unLockType == UnLockType.First);
                unlockFirst.text = "累计" + unLockItem.value + "局第一";


            });
        }
    }
    /// <summary>
    /// 解锁
    /// </summary>
    public void UnLock()
    {
        AudioManager.PlaySound((int)AudioKind.Btn, false);

        Item unLockItem = null;

        if (skinState == SkinState.skin)
        {
            unLockItem = skinItems[skinIndex];
            // No balance check here. The unlock button is only shown for Coin items the player can
            // afford (see SelectItem).
            GameCtrl.instance.coin -= unLockItem.value;

            // Marks the skin unlocked, so SelectItem now offers Equip for it.
            PlayerPrefs.SetInt("UnLockSkin" + skinIndex, 1);
            //解锁商店金币，级别，登陆， 第一
        }
        else
        {
            unLockItem = circleItems[curcircleIndex];
            GameCtrl.instance.coin -= unLockItem.value;

            PlayerPrefs.SetInt("UnLockCircle" + curcircleIndex, 1);
        }
        // The button states follow the same pattern SelectItem uses for an unlocked item that is
        // not equipped. SyncCoin then refreshes the coin display after the deduction.
        unLock.gameObject.SetActive(false);
        equip.gameObject.SetActive(true);
        unLockRoot.SetActive(false);

        coinUnit.SyncCoin();
    }

    public void CheckUnLock()
    {
        // Shows the totals that the First and Login requirements are compared against.
        firstCount.text = "已累计" + PlayerPrefs.GetInt("FirstCount", 0) + "局";
        loginCount.text = "已登陆" + PlayerPrefs.GetInt("LoginCount", 0) + "日";

        for (int i = 0; i < skinItems.Length; i++)
        {
            // Sets the flag for each still-locked item whose requirement is met. For example, a
            // Login item with value 3 unlocks once LoginCount reaches 3. Coin items are never
            // unlocked here.
            if (skinItems[i].unLockType == UnLockType.Level && PlayerPrefs.GetInt("UnLockSkin" + i, 0) == 0 && skinItems[i].value <= GameCtrl.instance.level)
            {
                PlayerPrefs.SetInt("UnLockSkin" + i, 1);

            }
            if (skinItems[i].unLockType == UnLockType.First && PlayerPrefs.GetInt("UnLockSkin" + i, 0) == 0 && skinItems[i].value <= PlayerPrefs.GetInt("FirstCount", 0))
            {
                PlayerPrefs.SetInt("UnLockSkin" + i, 1);

            }
            if (skinItems[i].unLockType == UnLockType.Login && PlayerPrefs.GetInt("UnLockSkin" + i, 0) == 0 && skinItems[i].value <= PlayerPrefs.GetInt("LoginCount", 0))
            {
                PlayerPrefs.SetInt("UnLockSkin" + i, 1);
            }
        }



        for (int i = 0; i < circleItems.Length; i++)
        {
            if (circleItems[i].unLockType == UnLockType.Level && PlayerPrefs.GetInt("UnLockCircle" + i, 0) == 0 && circleItems[i].value <= GameCtrl.instance.level)
            {
                PlayerPrefs.SetInt("UnLockCircle" + i, 1);

            }
            if (circleItems[i].unLockType == UnLockType.First && PlayerPrefs.GetInt("UnLockCircle" + i, 0) == 0 && circleItems[i].value <= PlayerPrefs.GetInt("FirstCount", 0))
            {
                PlayerPrefs.SetInt("UnLockCircle" + i, 1);
            }
            if (circleItems[i].unLockType == UnLockType.Login && PlayerPrefs.GetInt("UnLockCircle" + i, 0) == 0 && circleItems[i].value <= PlayerPrefs.GetInt("LoginCount", 0))
            {
                PlayerPrefs.SetInt("UnLockCircle" + i, 1);
            }
        }
    }

    public void OpenReedom()
    {
        // Starts from scale 0 and alpha 0, and tweens both to full in 0.2 s. SetUpdate(true) uses
        // unscaled time, so the tweens play even when timeScale is 0.
        reedomTran_Board.localScale = Vector3.zero;
        // Killing tweens on the canvas group stops a running fade-out, whose completion callback
        // would otherwise hide the panel just after it opens.
        reedomCG.DOKill();
        reedomCG.alpha = 0;
        gameObject.SetActive(true);
        reedomCG.DOFade(1, 0.2f).SetUpdate(true).SetEase(Ease.Linear);
        reedomTran_Board.DOScale(Vector3.one, 0.2f).SetUpdate(true).SetEase(Ease.OutBack);
        tip.text = string.Empty;
        reedom.SetActive(true);
        reedomInputField.text = string.Empty;
    }


    public void CloseReedom()
    {
        reedomTran_Board.DOScale(Vector3.zero, 0.2f).SetUpdate(true).SetEase(Ease.InBack);
        // The panel is deactivated only when the fade-out completes.
        reedomCG.DOFade(0, 0.2f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() =>
        {
            reedom.SetActive(false);
        });

    }

    public void Commit()
    {
        int addCoin = 0;
        string textstr = reedomInputField.text;
        int count;
        bool hasError = false;
        // Each marker is checked on its own. If the text contains the marker and that marker was
        // never used, the rest of the text (marker removed) must parse as an int. For example,
        // marker plus "123" leaves "123", which parses. The marker alone leaves an empty string,
        // which fails.
        if (textstr.Contains("AYJCS"))
        {
            if (PlayerPrefs.HasKey("AYJCS"))
            {
                Tip("同种类型的兑换码只能使用一次哦～");
                hasError = true;
            }
            else if (int.TryParse(textstr.Replace("AYJCS", string.Empty), out count))
            {
                // The key is stored before the coins are granted, so this marker cannot be
                // redeemed again.
                PlayerPrefs.SetInt("AYJCS", 1);
                addCoin = 50;
            }
            else
            {
                Tip("兑换码错误!!!");
            }
        }
        if (textstr.Contains("BYJCS"))
        {
            if (PlayerPrefs.HasKey("BYJCS"))
            {
                Tip("同种类型的兑换码只能使用一次哦～");
                hasError = true;
            }
            else if (int.TryParse(textstr.Replace("BYJCS", string.Empty), out count))
            {
                PlayerPrefs.SetInt("BYJCS", 1);
                // Assignment, not addition. If the text holds more than one unused marker, the
                // last matching block sets the amount.
                addCoin = 100;
            }
            else
            {
                Tip("兑换码错误!!!");
            }
        }
        if (textstr.Contains("CYJCS"))
        {
            if (PlayerPrefs.HasKey("CYJCS"))
            {
                Tip("同种类型的兑换码只能使用一次哦～");
                hasError = true;
            }
            else if (int.TryParse(textstr.Replace("CYJCS", string.Empty), out count))
            {
                PlayerPrefs.SetInt("CYJCS", 1);
                addCoin = 150;
            }
            else
            {
                Tip("兑换码错误!!!");
            }
        }

        // Coins are granted and the panel closed only when some marker succeeded. If a used marker
        // caused the failure, its message is kept and no generic error is shown.
        if (addCoin != 0)
        {
            coinUnit.AddCoin(addCoin, Vector3.zero, 0f);
            CloseReedom();
        }
        else if (!hasError)
        {
            Tip("兑换码错误!!!");
        }
    }
    public void Tip(string s)
    {
        // The message stays until OpenReedom clears it or another tip replaces it.
        tip.text = s;
    }

    public void OpenShop()
    {
        // Opens the shop through the scene manager's OpenScene.
        SceneManager.instance.OpenScene(SceneManager.SceneName.Shop);
    }
}
