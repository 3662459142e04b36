using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is one for the whole process, as on a phone.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the start's own scene and lines.
static class Play
{
    // A new player's first start.
    public static TitleScene Start(Action setup = null)
    {
        PlayerPrefs.DeleteAll();
        return Load(setup);
    }

    // The app started again, with what it stored; setup runs before the first frame.
    public static TitleScene Load(Action setup = null)
    {
        SJGameCtrl.isStart = false;
        Scene.LoadGame();
        if (setup != null) setup();
        PlayerLoop.Run(0.5f);
        return GameObject.Find("Title").GetComponent<TitleScene>();
    }

    public static void Do(params string[] lines)
    {
        foreach (var line in lines) Program.Do(line);
    }

    // The stand-in ad providers, turned on or off.
    public static Ads[] AdsReady(bool ready)
    {
        var ads = TJ.DevKit.TJDK.GO.GetComponents<Ads>();
        foreach (var provider in ads) provider.ready = ready;
        return ads;
    }

    public static SJPlayer Player(int index) { return SJGameCtrl.ins.players[index]; }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    // What the action prints.
    public static string Output(Action action)
    {
        var screen = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(screen);
        }
        return log.ToString();
    }
}
