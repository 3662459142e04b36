/*
 * Exercises the ad helpers. Start logs SDK objects and the channel and registers an interstitial
 * for wake-up, Escape quits, and the public methods request a top banner, an interstitial or a
 * rewarded ad.
 */
using UnityEngine;
using TJ.DevKit;
using BelviNia.TJAndroid.Tools;

public class test : MonoBehaviour
{
        // Use this for initialization
        void Start()
	{
		Debug.Log(TJSDKBase.Instance);
		Debug.Log(TJ.DevKit.TJDK.GO);

		Debug.Log("Channel = " + TJApp.channel);

		TJAds.RegisterWakeUpAction(() =>
		{
			TJAds.ShowNormal();
		});
	}
    // Update is called once per frame
    void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			TJApp.Quit();
		}
	}

	public void Banner()
	{
		TJAds.ShowBanner(new TJAds.Param
		{
			place = TJAds.Place.TOP
		});
	}

	public void Normal()
	{
		TJAds.Param param = new TJAds.Param();
		TJAds.ShowNormal(param);
	}

	public void Reward()
	{
		TJAds.Param param = new TJAds.Param();
		// These handlers are added before ShowReward clones param.cbi, so the 没有广告 handler here
		// fires only after reward1 to reward3 all fail.
		param.cbi.Add(TJ.DevKit.EventType.发放奖励, () => {
			Debug.Log("发放奖励");
		});
		param.cbi.Add(TJ.DevKit.EventType.没有广告, () => {
			Debug.Log("没有广告");
		});
		TJAds.ShowReward(param);
	}

	public void Pay1()
	{

	}

	public void Pay2()
	{

	}

	public void Pay3()
	{

	}
}
