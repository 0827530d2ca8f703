// Plain stand-ins for the OneSignal push and Google Mobile Ads plug-ins, and a working replacement
// of the sheet reader (GoSheets), which downloads the sheet's tab-separated text.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class OSNotificationOpenedResult { }

public static class OneSignal
{
    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static OSInFocusDisplayOption inFocusDisplayType;
    public static string AppId { get; private set; }
    public static NotificationOpened OpenedHandler { get; private set; }

    public static Builder StartInit(string appId) { return new Builder { appId = appId }; }

    public class Builder
    {
        internal string appId;
        NotificationOpened handler;
        public Builder HandleNotificationOpened(NotificationOpened opened) { handler = opened; return this; }
        public void EndInit()
        {
            AppId = appId;
            OpenedHandler = handler;
            Engine.Print("[push] OneSignal set up for app " + appId);
        }
    }
}

namespace OneSignalPush.MiniJSON { public static class Json { } }
namespace MiniJSON { public static class Json { } }
namespace GoogleMobileAds.Native { public class CustomNativeTemplateAd { } }
namespace GoogleMobileAds.Common.MiniJSON { public static class Json { } }
namespace GoSheetsData { public class SheetCell { } }

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { public string Message; }
    public class CustomNativeEventArgs : EventArgs { }
    public class Reward : EventArgs { public string Type; public double Amount; }

    /// <summary>The rewarded video: loaded unless a test said otherwise; showing it pays through OnAdRewarded.</summary>
    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
        /// <summary>Test side: whether a video is loaded.</summary>
        public static bool Loaded = true;
        public event EventHandler<Reward> OnAdRewarded;

        public bool IsLoaded() { return Loaded; }

        public void Show()
        {
            Engine.Print("[ads] AdMob rewarded video shows");
            Engine.Later(() => OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 }), 0.5f);
        }
    }
}

/// <summary>Reads one cell of a published sheet: row and column count from 0 in its tab-separated text.</summary>
public class GoSheets : MonoBehaviour
{
    public void GetCell(string url, int row, int col, Action<string, int, int, string> callback)
    {
        StartCoroutine(Read(url, row, col, callback));
    }

    IEnumerator Read(string url, int row, int col, Action<string, int, int, string> callback)
    {
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        string cell = string.Empty;
        if (!www.isNetworkError && !www.isHttpError)
        {
            string[] rows = www.downloadHandler.text.Replace("\r", "").Split('\n');
            string[] cells = row < rows.Length ? rows[row].Split('\t') : new string[0];
            if (col < cells.Length) cell = cells[col];
        }
        callback(url, row, col, cell);
    }
}
