// Plain stand-ins for the Android native plug-in: Google Play billing, Play Games, local
// notifications, popups and toasts. Every answer comes on a later frame; everything shown to the
// player is one printed line. Purchases answer unpaid unless a test's own call marked the product
// paid; the licence key is neither checked nor made.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate
{
    public string SKU { get; internal set; }
}

public class GoogleProductTemplate
{
    public string SKU { get; internal set; }
    public string LocalizedPrice { get; internal set; } = "";
    public float Price { get; internal set; }
}

public class BillingResult
{
    public bool isSuccess { get; internal set; }
    public GooglePurchaseTemplate purchase { get; internal set; }
}

public class AndroidInventory
{
    internal readonly List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
    internal readonly HashSet<string> paid = new HashSet<string>();
    public IEnumerable<GoogleProductTemplate> Products { get { return products; } }
    public bool IsProductPurchased(string sku) { return paid.Contains(sku); }
}

public class AN_InAppClient
{
    public AndroidInventory Inventory { get; } = new AndroidInventory();
    public readonly List<string> Consumed = new List<string>();

    public void AddProduct(string sku)
    {
        if (Inventory.products.Find(p => p.SKU == sku) == null) Inventory.products.Add(new GoogleProductTemplate { SKU = sku });
    }

    /// <summary>Test side: marks a product paid, as the store would after a real payment.</summary>
    public void MarkPaid(string sku) { Inventory.paid.Add(sku); }

    /// <summary>Test side: the price the store reports for a product.</summary>
    public void SetPrice(string sku, string price, float amount)
    {
        AddProduct(sku);
        GoogleProductTemplate p = Inventory.products.Find(x => x.SKU == sku);
        p.LocalizedPrice = price;
        p.Price = amount;
    }

    public void Connect(string base64Key)
    {
        Engine.Later(() => AndroidInAppPurchaseManager.Raise("setup", true, null));
    }

    public void RetrieveProducDetails()
    {
        Engine.Later(() => AndroidInAppPurchaseManager.Raise("retrieved", true, null));
    }

    public void Purchase(string sku)
    {
        Engine.Print("[store] Google Play purchase sheet for " + sku);
        bool paid = Inventory.paid.Contains(sku);
        Engine.Later(() =>
        {
            if (!paid) Engine.Print("[store] Google Play: purchase of " + sku + " was not paid");
            AndroidInAppPurchaseManager.Raise("purchased", paid, sku);
        }, 0.5f);
    }

    public void Consume(string sku)
    {
        bool owned = Inventory.paid.Remove(sku);
        if (owned) Consumed.Add(sku);
        Engine.Later(() => AndroidInAppPurchaseManager.Raise("consumed", owned, sku));
    }
}

public static class AndroidInAppPurchaseManager
{
    static AN_InAppClient client;
    public static AN_InAppClient Client { get { return client ?? (client = new AN_InAppClient()); } }
    public static AN_InAppClient Instance { get { return Client; } }
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionProductConsumed;
    public static event Action<BillingResult> ActionBillingSetupFinished;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;

    internal static void Raise(string what, bool success, string sku)
    {
        BillingResult result = new BillingResult { isSuccess = success, purchase = sku == null ? null : new GooglePurchaseTemplate { SKU = sku } };
        Action<BillingResult> handlers = what == "setup" ? ActionBillingSetupFinished : what == "retrieved" ? ActionRetrieveProducsFinished
            : what == "purchased" ? ActionProductPurchased : ActionProductConsumed;
        if (handlers != null) handlers(result);
    }
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_UNCONFIGURED, STATE_CONNECTING, STATE_CONNECTED }
public enum GPBoardTimeSpan { TODAY, WEEK, ALL_TIME }
public enum GPCollectionType { GLOBAL, PUBLIC, FRIENDS }

public class GooglePlayConnectionResult
{
    public bool IsSuccess { get; internal set; }
}

public class GooglePlayResult
{
    public bool IsSucceeded { get; internal set; }
}

public class GooglePlayConnection
{
    static GooglePlayConnection instance;
    public static GooglePlayConnection Instance { get { return instance ?? (instance = new GooglePlayConnection()); } }
    public static GPConnectionState State { get; private set; }
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
    public static event Action ActionPlayerDisconnected;

    public void Connect()
    {
        // Sign-in here always succeeds on a later frame and never fails or reports
        // STATE_UNCONFIGURED. A real Play Games sign-in can fail or be cancelled.
        State = GPConnectionState.STATE_CONNECTING;
        Engine.Later(() =>
        {
            State = GPConnectionState.STATE_CONNECTED;
            Engine.Print("[games] Google Play signed in");
            ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult { IsSuccess = true });
        });
    }

    public void Disconnect()
    {
        State = GPConnectionState.STATE_DISCONNECTED;
        Engine.Print("[games] Google Play signed out");
        ActionPlayerDisconnected?.Invoke();
    }
}

public class GPScore
{
    public long LongScore { get; internal set; }
}

public class GPLeaderBoard
{
    public string Id { get; internal set; }
    public List<GPScore> CurrentPlayerScore { get; } = new List<GPScore> { new GPScore() };
    /// <summary>
    /// Both arguments are ignored, and the one stored best score is returned. Play Games keeps
    /// separate scores for today, the week and all time, and for its public and friends
    /// collections.
    /// </summary>
    public GPScore GetCurrentPlayerScore(GPBoardTimeSpan span, GPCollectionType collection) { return CurrentPlayerScore[0]; }
}

/// <summary>Play Games: a board exists for any id asked and keeps the best score; unlocked achievements are kept.</summary>
public class GooglePlayManager
{
    static GooglePlayManager instance;
    public static GooglePlayManager Instance { get { return instance ?? (instance = new GooglePlayManager()); } }
    public static event Action<GooglePlayResult> ActionLeaderboardsLoaded;
    public readonly Dictionary<string, GPLeaderBoard> Boards = new Dictionary<string, GPLeaderBoard>();
    public readonly HashSet<string> Achievements = new HashSet<string>();

    public GPLeaderBoard GetLeaderBoard(string id)
    {
        if (!Boards.TryGetValue(id, out GPLeaderBoard board)) Boards[id] = board = new GPLeaderBoard { Id = id };
        return board;
    }

    public void SubmitScoreById(string id, long score, string tag)
    {
        // The tag is dropped, and a single best score stands for every time span. Play Games
        // stores the tag with the submitted score and tracks each span on its own.
        GPScore best = GetLeaderBoard(id).CurrentPlayerScore[0];
        if (score > best.LongScore) best.LongScore = score;
        Engine.Print("[games] Google Play score " + score + " submitted to " + id);
    }

    public void UnlockAchievementById(string id)
    {
        Achievements.Add(id);
        Engine.Print("[games] Google Play achievement " + id + " unlocked");
    }

    public void ShowLeaderBoardsUI()
    {
        foreach (GPLeaderBoard b in Boards.Values) Engine.Print("[games] Google Play board " + b.Id + ": " + b.CurrentPlayerScore[0].LongScore);
    }

    public void ShowAchievementsUI()
    {
        Engine.Print("[games] Google Play achievements: " + string.Join(", ", Achievements));
    }
}

public static class SA_StatusBar
{
    public static string text { set { Engine.Print("[status] " + value); } }
}

public class AndroidNotificationBuilder
{
    public int Id { get; private set; }
    public string Title { get; private set; }
    public string Message { get; private set; }
    public int Time { get; private set; }
    public AndroidNotificationBuilder(int id, string title, string message, int time) { Id = id; Title = title; Message = message; Time = time; }
}

/// <summary>Records scheduled notifications; none is delivered unless the host or a test delivers it.</summary>
public class AndroidNotificationManager
{
    /// <summary>Host side: the id of the notification the app was launched from, 0 for none.</summary>
    public static int LaunchNotificationId;
    public readonly Dictionary<int, AndroidNotificationBuilder> Scheduled = new Dictionary<int, AndroidNotificationBuilder>();
    public event Action<int> OnNotificationIdLoaded;

    public void LocadAppLaunchNotificationId()
    {
        int id = LaunchNotificationId;
        if (id != 0) Engine.Later(() => OnNotificationIdLoaded?.Invoke(id));
    }

    public int ScheduleLocalNotification(AndroidNotificationBuilder builder)
    {
        Scheduled[builder.Id] = builder;
        Engine.Print("[notification] scheduled " + builder.Id + " in " + builder.Time + " s: " + builder.Title + ": " + builder.Message);
        return builder.Id;
    }

    public void CancelLocalNotification(int id, bool clearFromPrefs)
    {
        Scheduled.Remove(id);
        Engine.Print("[notification] cancelled " + id);
    }
}

public static class AndroidToast
{
    public static void ShowToastNotification(string text) { Engine.Print("[toast] " + text); }
}

public static class AN_PoupsProxy
{
    public static void showMessage(string title, string message) { Engine.Print("[popup] " + title + ": " + message); }
}

public class AndroidMessage
{
    public static AndroidMessage Create(string title, string message)
    {
        Engine.Print("[popup] " + title + ": " + message);
        return new AndroidMessage();
    }
}
