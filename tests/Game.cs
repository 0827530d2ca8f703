// Test helper: loads the game's own scene on the stand-in engine, as the example does, from a
// fresh PlayerPrefs file, and reads what the run showed.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    static string prefs;

    /// <summary>A first launch on a fresh PlayerPrefs file; tutorialDone skips the first-launch tutorial.</summary>
    public static void Launch(bool tutorialDone = true, Action before = null)
    {
        prefs = Path.GetTempFileName();
        File.Delete(prefs);
        Relaunch(() => { if (tutorialDone) PlayerPrefs.SetString("InfoScreenDone", "Yes"); before?.Invoke(); });
    }

    /// <summary>Another launch of the app on the same PlayerPrefs file.</summary>
    public static void Relaunch(Action before = null)
    {
        Fresh();
        Engine.Echo = false;
        UnityEngine.Random.InitState(7);
        PlayerPrefs.UseFile(prefs);
        before?.Invoke();
        Engine.RegisterScene(0, GameScene.Build);
        Engine.LoadScene(0);
    }

    /// <summary>
    /// A new launch is a new process: the engine is cleared, and every static of the game and of
    /// the plug-in stand-ins goes back to its first value.
    /// </summary>
    static void Fresh()
    {
        Engine.Reset();
        foreach (Type t in typeof(MainScript).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
        {
            if (t.Name.StartsWith("<") || t.ContainsGenericParameters || (t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("DG")))) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
        typeof(SA.Common.Pattern.Singleton<AndroidNotificationManager>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        typeof(SA.Common.Pattern.Singleton<ISN_LocalNotificationsController>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        GameScene.SheetUrl = sheet;
        UnityEngine.Advertisements.Advertisement.Ready = true;
        GoogleMobileAds.Api.RewardBasedVideoAd.Loaded = true;
    }

    /// <summary>The sheet address the next launches use.</summary>
    public static string sheet = string.Empty;

    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static void Tap(string name)
    {
        Assert.True(Engine.Tap(name), name + " takes no tap");
        Engine.Step();
    }

    public static GameObject Find(string name) { return Engine.Find(name); }
    public static bool Active(string name) { return Find(name).activeInHierarchy; }

    public static string Text(string name)
    {
        GameObject go = Find(name);
        return go.GetComponent<TextMesh>() != null ? go.GetComponent<TextMesh>().text : go.GetComponent<UnityEngine.UI.Text>().text;
    }

    public static int Logged(string fragment) { return Engine.Output.Count(l => l.Contains(fragment)); }
    public static int Bars { get { return PlayerPrefs.GetInt("totalSerialBars"); } }
    public static ulong Reward(int i) { return ulong.Parse(PlayerPrefs.GetString("Rewad" + i)); }

    /// <summary>Starts a run after the intro.</summary>
    public static void Play()
    {
        Wait(4);
        Tap("Play");
        Wait(3.5f);
    }

    /// <summary>Steers into the left platforms until a bomb ends the run; returns the bomb's name.</summary>
    public static string Die()
    {
        Engine.Drag(-400, 0.5f);
        for (int i = 0; i < 60 * 30 && Logged("Name Of Bomb") == 0; i++) Engine.Step();
        string line = Engine.Output.First(l => l.Contains("Name Of Bomb"));
        return line.Substring(line.IndexOf("Bomb", 10));
    }

    /// <summary>1.5 s after the blast the results screen shows, with no revive offer.</summary>
    public static void ResultsWithoutRevive()
    {
        Wait(1.6f);
        Assert.False(Active("GameOverScreen"));
        Assert.True(Active("CollectScreen"));
    }

    public static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
    }

    public static void NoErrors() { Assert.Empty(Engine.Errors); }
}
