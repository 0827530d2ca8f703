// Plain stand-in for Unity's UI, events, web requests and the namespaces the scripts only import.
// UnityWebRequest does a real HTTP GET in the background; Unity Ads is the ads stand-in.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// Does nothing in this stub, while Unity resizes the image's rect to the pixel size of its
        /// sprite.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public override bool isDone { get { return task.IsCompleted; } }
    }

    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url;
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string url) { return new UnityWebRequest(url); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            return new UnityWebRequestAsyncOperation { task = Task.Run(Fetch) };
        }

        async Task Fetch()
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url);
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                if ((int)response.StatusCode >= 400) { isHttpError = true; error = "HTTP/1.1 " + (int)response.StatusCode; }
            }
            catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException || e is TaskCanceledException || e is ArgumentException || e is UriFormatException)
            {
                isNetworkError = true;
                error = "Cannot connect to destination host (" + e.Message + ")";
            }
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Plain stand-in for Unity Ads: a placement is ready unless a test said none is.</summary>
    public static class Advertisement
    {
        /// <summary>Test side: whether placements have an ad ready.</summary>
        public static bool Ready = true;
        public static bool IsReady(string placementId) { return Ready; }

        /// <summary>Shows the placement; it finishes on a later frame and reports whether it paid out.</summary>
        public static void Show(string placementId, Action<bool> finished)
        {
            Engine.Print("[ads] Unity Ads shows " + placementId);
            bool paid = Ready;
            Engine.Later(() => { if (finished != null) finished(paid); }, 0.5f);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Has no members in this stub, unlike Unity's SceneManager, which loads, unloads and queries
    /// scenes.
    /// </summary>
    public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class Score { }
}
