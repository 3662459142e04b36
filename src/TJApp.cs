/*
 * Quits through an IQuit component on TJDK.GO when one is attached, otherwise through the Android
 * tools' QuitGame. channel reads the channel from the app manager instance.
 */
using UnityEngine;

//游戏相关的，比如说APP退出
public static class TJApp
{
    public interface IQuit
    {
        void Quit();
    }

    public static string channel
    {
        get
        {
            return TJ.DevKit.KBI<TJ.DevKit.APP.Manager>.instance.channel;
        }
    }

    public static void Quit()
    {
        var quit = TJ.DevKit.TJDK.GO.GetComponent<IQuit>();
        if (quit != null)
        {
            quit.Quit();
        }
        else
        {
            BelviNia.TJAndroid.Tools.TJTools.Instance.QuitGame();
        }
    }
}
