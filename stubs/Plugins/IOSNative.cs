// Plain stand-ins for the iOS native plug-in: App Store purchases, Game Center, local
// notifications, popups and its log. Every answer comes on a later frame; everything shown to the
// player is one printed line. Purchases answer unpaid unless a test's own call marked the product paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    public static class Singleton<T> where T : class, new()
    {
        static T instance;
        public static T Instance { get { return instance ?? (instance = new T()); } }
    }
}

namespace SA.Common.Util
{
    public static class IdFactory
    {
        // The last id given is kept in the PlayerPrefs file, so ids stay unique across launches.
        public static int NextId { get { int id = PlayerPrefs.GetInt("IdFactoryLastId") + 1; PlayerPrefs.SetInt("IdFactoryLastId", id); return id; } }
    }
}

namespace SA.Common.Models
{
    public class Error
    {
        public int Code { get; private set; }
        public string Message { get; private set; }
        public Error(int code, string message) { Code = code; Message = message; }
    }

    public class Result
    {
        public Error Error { get; protected set; }
        public bool IsSucceeded { get { return Error == null; } }
        public Result() { }
        public Result(Error error) { Error = error; }
    }
}

namespace SA.IOSNative.StoreKit
{
    using SA.Common.Models;

    public enum PurchaseState { Purchased, Restored, Deferred, Failed }

    public class Product
    {
        public string Id { get; internal set; }
        public bool IsAvailable { get { return true; } }
        public string LocalizedPrice { get; internal set; } = "";
        public string DisplayName { get { return Id; } }
    }

    public class PurchaseResult : Result
    {
        public string ProductIdentifier { get; internal set; }
        public PurchaseState State { get; internal set; }
        internal PurchaseResult(string id, PurchaseState state, Error error) : base(error) { ProductIdentifier = id; State = state; }
    }

    public class RestoreResult : Result
    {
        internal RestoreResult(Error error) : base(error) { }
    }

    public class VerificationResponse
    {
        public int Status { get; internal set; }
        public string OriginalJSON { get; internal set; }
    }

    public class PaymentManager
    {
        static PaymentManager instance;
        public static PaymentManager Instance { get { return instance ?? (instance = new PaymentManager()); } }
        public static event Action<VerificationResponse> OnVerificationComplete;
        public static event Action<Result> OnStoreKitInitComplete;
        public static event Action<PurchaseResult> OnTransactionComplete;
        public static event Action<RestoreResult> OnRestoreComplete;

        readonly List<Product> products = new List<Product>();
        /// <summary>Test side: products the store reports as paid.</summary>
        public readonly HashSet<string> Paid = new HashSet<string>();
        public readonly List<string> Finished = new List<string>();

        public IEnumerable<Product> Products { get { return products; } }

        public void AddProductId(string id)
        {
            if (products.Find(p => p.Id == id) == null) products.Add(new Product { Id = id });
        }

        /// <summary>Test side: the price the store reports for a product.</summary>
        public void SetPrice(string id, string price) { AddProductId(id); products.Find(p => p.Id == id).LocalizedPrice = price; }

        /// <summary>
        /// forceReload is ignored and nothing is asked of the App Store: the loaded products are
        /// only those that AddProductId or SetPrice put in the list, and the init result always
        /// succeeds.
        /// </summary>
        public void LoadStore(bool forceReload)
        {
            Engine.Later(() =>
            {
                Engine.Print("[store] App Store loaded " + products.Count + " products");
                OnStoreKitInitComplete?.Invoke(new Result());
            });
        }

        public void BuyProduct(string id)
        {
            Engine.Print("[store] App Store purchase sheet for " + id);
            bool paid = Paid.Contains(id);
            // The outcome is fixed when BuyProduct is called, so marking the product paid during
            // the half second before the answer does not change it.
            Engine.Later(() => OnTransactionComplete?.Invoke(paid ? new PurchaseResult(id, PurchaseState.Purchased, null)
                : new PurchaseResult(id, PurchaseState.Failed, new Error(2, "Payment was not completed"))), 0.5f);
        }

        public void FinishTransaction(string id) { Finished.Add(id); }

        public void RestorePurchases()
        {
            Engine.Print("[store] App Store restores purchases");
            Engine.Later(() =>
            {
                // Only listed products are restored. An id in Paid that never went through
                // AddProductId or SetPrice gives no Restored result.
                foreach (Product p in products.ToArray())
                    if (Paid.Contains(p.Id)) OnTransactionComplete?.Invoke(new PurchaseResult(p.Id, PurchaseState.Restored, null));
                OnRestoreComplete?.Invoke(new RestoreResult(null));
            });
        }
    }
}

public class BaseIOSFeaturePreview : MonoBehaviour { }

public static class ISN_Logger
{
    public static void Log(string message) { Engine.Print("[ISN] " + message); }
}

public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message) { Engine.Print("[popup] " + title + ": " + message); }
}

public enum GK_TimeSpan { TODAY, WEEK, ALL_TIME }
public enum GK_CollectionType { GLOBAL, FRIENDS }

public class GK_Score
{
    public long LongScore { get; internal set; }
    public float DecimalFloat_2 { get { return LongScore / 100f; } }
}

public class GK_Leaderboard
{
    public string Id { get; internal set; }
    internal readonly GK_Score best = new GK_Score();
    /// <summary>
    /// Both arguments are ignored, and the same best score comes back for every time span and
    /// collection. Game Center keeps today, week and all-time scores apart.
    /// </summary>
    public GK_Score GetCurrentPlayerScore(GK_TimeSpan span, GK_CollectionType collection) { return best; }
}

public class GK_LeaderboardResult : SA.Common.Models.Result
{
    public GK_Leaderboard Leaderboard { get; internal set; }
}

/// <summary>Game Center: signs in, keeps the best score per board and every achievement reported.</summary>
public static class GameCenterManager
{
    public static event Action<SA.Common.Models.Result> OnAuthFinished;
    public static event Action<GK_LeaderboardResult> OnLeadrboardInfoLoaded;
    public static event Action<GK_LeaderboardResult> OnScoreSubmitted;
    static Dictionary<string, GK_Leaderboard> boards;
    static Dictionary<string, float> achievements;
    public static Dictionary<string, GK_Leaderboard> Boards { get { return boards ?? (boards = new Dictionary<string, GK_Leaderboard>()); } }
    public static Dictionary<string, float> Achievements { get { return achievements ?? (achievements = new Dictionary<string, float>()); } }

    public static void Init()
    {
        Engine.Later(() => { Engine.Print("[games] Game Center signed in"); OnAuthFinished?.Invoke(new SA.Common.Models.Result()); });
    }

    public static void ReportScore(long score, string leaderboardId, long context)
    {
        // The context is ignored, and only a higher score replaces the kept one: reporting 500
        // after 800 leaves 800.
        if (!Boards.TryGetValue(leaderboardId, out GK_Leaderboard board)) Boards[leaderboardId] = board = new GK_Leaderboard { Id = leaderboardId };
        if (score > board.best.LongScore) board.best.LongScore = score;
        Engine.Later(() => OnScoreSubmitted?.Invoke(new GK_LeaderboardResult { Leaderboard = board }));
    }

    public static void SubmitAchievement(float percent, string achievementId)
    {
        Achievements[achievementId] = percent;
        Engine.Print("[games] Game Center achievement " + achievementId + " " + percent + "%");
    }

    public static void ShowAchievements()
    {
        Engine.Print("[games] Game Center achievements: " + string.Join(", ", Achievements.Keys));
    }

    public static void ShowLeaderboards()
    {
        foreach (GK_Leaderboard b in Boards.Values) Engine.Print("[games] Game Center board " + b.Id + ": " + b.best.LongScore);
    }
}

public class ISN_LocalNotification
{
    public int Id { get; internal set; }
}

public class ISN_LocalNotificationsController
{
    public static event Action<ISN_LocalNotification> OnLocalNotificationReceived;
    public static event Action<SA.Common.Models.Result> OnNotificationScheduleResult;

    public void RequestNotificationPermissions() { Engine.Print("[notification] permission asked"); }

    /// <summary>Host or test side: delivers a notification to the running app.</summary>
    public static void Deliver(int id)
    {
        Engine.Print("[notification] delivered " + id);
        OnLocalNotificationReceived?.Invoke(new ISN_LocalNotification { Id = id });
    }
}
