/*
 * Gives each game test a fresh start and a kit of scene builders. The constructor, which xUnit
 * runs before each test, resets the engine and the static record lists and flags of the ad,
 * analytics, games-service and social classes, so one test's calls do not show up in the next;
 * tests run one at a time because they share those statics. The helpers create components, art,
 * buttons, sliding panels, toast prefabs and timers, send taps that wait two frames, and can serve
 * a local folder over HTTP for web requests.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world and builds only what a scene or prefab would hold.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Base address of the file server, shared by every test instance; null until the first Serve
    /// call starts the server, after which later calls reuse it.
    /// </summary>
    static string server;

    protected GameTest()
    {
        Engine.Reset();
        // Statics outlive the test object, so each record list and flag the tests assert on is
        // cleared here before any scene is built.
        Analytics.views.Clear(); Analytics.keys.Clear(); Analytics.events.Clear();
        AdMob.interstitialSetUp = AdMob.interstitialLoaded = AdMob.bannerCreated = AdMob.bannerVisible = false;
        AdMob.interstitialsShown = 0; Chartboost.cached = false; Chartboost.shown = 0; UnityAdsService.videosShown = 0;
        GooglePlayGames.failConnect = GooglePlayGames.connected = false; GooglePlayGames.screenShown = null;
        GooglePlayGames.scores.Clear(); GooglePlayGames.achievements.Clear();
        FacebookService.failLogin = FacebookService.loggedIn = false; FacebookService.sharedLinks.Clear();
        FacebookService.appRequests.Clear(); FacebookService.photos.Clear();
        AdColony.Configure(null, null);
        LocalNotifications.scheduled.Clear(); InAppBilling.lastProductAsked = null; AN_PlusButton.current = null;
        // Defaults for two LevelSelection counters; the prompt-cycle test sets
        // countFoGoogleConnect back to 0 to start its own cycle.
        LevelSelection.countFoGoogleConnect = 1; LevelSelection.unityrewardCall = 0;
        // Each test begins pointed at port 1 on loopback; only a test that calls Serve gets the
        // live address, even when an earlier test already started the server.
        Environment.SetEnvironmentVariable("UNITY_WWW_SERVER", "http://127.0.0.1:1");
        // Registers the two music prefabs as resources so scenes can find them; the tests later
        // find MenuBgSound in level selection and InGameMusicController under the main camera in a
        // level.
        Engine.AddResource("MenuBg", Prefab<MenuBgSound>("MenuBg").gameObject);
        Engine.AddResource("InGameBg", Prefab<InGameMusicController>("InGameBg").gameObject);
    }

    protected static T Make<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
    protected static T Prefab<T>(string name) where T : Component { return Engine.Prefab(name).AddComponent<T>(); }
    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    /// <summary>
    /// True when any captured log line contains the text as a substring.
    /// </summary>
    protected static bool Logged(string text) { return Engine.Log.Exists(l => l.Contains(text)); }

    protected static GUITexture Art(string name, float x = 0f, float y = 0f)
    {
        GUITexture art = Make<GUITexture>(name);
        art.transform.position = new Vector3(x, y, 0);
        return art;
    }

    protected static Camera MainCamera()
    {
        Camera cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        return cam;
    }

    /// <summary>A tap: mouse down in the next frame, up the frame after.</summary>
    protected static void Tap(GUITexture art)
    {
        Rect r = art.GetScreenRect();
        // Clicks the centre of the art's screen rectangle; for a rect at x 100 with width 40 that
        // is x 120.
        Engine.Click(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>A tap on a 2D button seen by the main camera at the origin.</summary>
    protected static void TapAt(Vector3 world)
    {
        // Turns world units into screen pixels at 0.0125 units per pixel around 640, 400; a level
        // button at world x -3 lands at pixel x 400, one at x 3 at pixel x 880.
        Engine.Click(new Vector2(world.x / 0.0125f + 640, world.y / 0.0125f + 400));
        Engine.Frame();
        Engine.Frame();
    }

    protected static GameObject Button(string name, Vector3 at, Transform parent = null)
    {
        GameObject button = new GameObject(name);
        // Gives the button a 2D collider for TapAt clicks to hit.
        button.AddComponent<BoxCollider2D>();
        button.transform.parent = parent;
        button.transform.position = at;
        return button;
    }

    protected static JUIAnimation Slider(GameObject panel)
    {
        JUIAnimation slide = panel.AddComponent<JUIAnimation>();
        // Out of view is 10 units down: the panel tests expect y -10 while a panel is out and 0
        // once it has slid in.
        slide.offScreenPosition = new Vector3(0, -10, 0);
        return slide;
    }

    /// <summary>A panel or store prefab that slides in and out.</summary>
    protected static GameObject PanelPrefab(string name)
    {
        GameObject panel = Engine.Prefab(name);
        Slider(panel);
        return panel;
    }

    protected static GameObject ToastPrefab(string name = "Toast")
    {
        // The name lets a test tell two toast prefabs apart, as the store test does with ToastNeg;
        // both text fields sit on the toast's own object.
        ToostPanel toast = Prefab<ToostPanel>(name);
        toast.messageTxt = toast.gameObject.AddComponent<TextMesh>();
        toast.stockMsg = toast.gameObject.AddComponent<TextMesh>();
        Slider(toast.gameObject);
        return toast.gameObject;
    }

    protected static GameObject AmazingPrefab()
    {
        AmazingPanel amazing = Prefab<AmazingPanel>("AmazingPanel");
        amazing.messageTxt = amazing.gameObject.AddComponent<TextMesh>();
        amazing.stockMsg = amazing.gameObject.AddComponent<TextMesh>();
        Slider(amazing.gameObject);
        return amazing.gameObject;
    }

    /// <summary>A countdown on the object, as the loot, lives and training timers use; build it inside Engine.Load.</summary>
    protected static SubTimer Timer(GameObject on, string pref, float updateDelay = 0f)
    {
        SubTimer timer = on.AddComponent<SubTimer>();
        // The pref name doubles as the dictionary key type and as the only key the timer watches.
        timer.prefString = timer.dicKeyType = pref;
        timer.keys = new[] { pref };
        // A bare {0} format leaves the text as the time alone, which the free-loot test matches as
        // mm:ss.
        timer.text = "{0}";
        timer.updateDelay = updateDelay;
        timer.shouldContinuToNextTime = true;
        return timer;
    }

    /// <summary>
    /// Stores a due time that many seconds from now in the current culture's format, which
    /// Convert.ToDateTime reads back in the tests; a negative value such as -1 marks it as already
    /// passed.
    /// </summary>
    protected static void Due(string pref, double seconds) { PlayerPrefs.SetString(pref, DateTime.Now.AddSeconds(seconds).ToString()); }

    /// <summary>
    /// Text of the first toast found, or null when there is none; Unity's object-to-bool check
    /// counts a destroyed toast as none.
    /// </summary>
    protected static string Toasted() { return Find<ToostPanel>() ? Find<ToostPanel>().messageTxt.text : null; }

    /// <summary>The persistent object that holds every service.</summary>
    protected static GameObject AdController()
    {
        // Tests add this object when their asserts read the service records, such as banner
        // visibility, analytics views or games-service screens.
        GameObject ads = new GameObject("AdController");
        ads.AddComponent<JAdController>();
        ads.AddComponent<JGoogleAnalytics>();
        ads.AddComponent<JGoogleDll>();
        ads.AddComponent<ChartboostExample>();
        ads.AddComponent<JAdColony>();
        ads.AddComponent<JGplusCaller>();
        ads.AddComponent<JNotificationNative>();
        ads.AddComponent<JUnityAds>();
        ads.AddComponent<JInApp>();
        ads.AddComponent<JGameServices>();
        ads.AddComponent<JFacebook>();
        return ads;
    }

    /// <summary>Serves stubs/www on this machine and points WWW at it, as the README says.</summary>
    protected static void Serve()
    {
        // Only the first call starts a server; its address stays in the static field for the rest
        // of the run.
        if (server == null)
        {
            string root = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "www"))) root = Path.GetDirectoryName(root);
            root = Path.Combine(root, "stubs", "www");
            // Binding port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            server = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(server + "/");
            listener.Start();
            // A background thread answers one request at a time and does not keep the test process
            // alive at exit.
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    // The unescaped URL path is taken relative to stubs/www; a missing file gets a
                    // 404 reply.
                    string file = Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
                    if (File.Exists(file)) context.Response.OutputStream.Write(File.ReadAllBytes(file));
                    else context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }
        // Set on every call, because each test's constructor puts the variable back to port 1.
        Environment.SetEnvironmentVariable("UNITY_WWW_SERVER", server);
    }
}
