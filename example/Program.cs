// The start: does the host's part, as Unity's player would. It registers the first scene, Menu,
// as the editor would have laid it out, loads it, runs it, taps Play and reports what happened.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Places a named object with a GUITexture at x and y, which GetScreenRect reads as fractions
    /// of the screen: 0.35 across a 1280-pixel width is pixel 448.
    /// </summary>
    static GUITexture Art(string name, float x, float y)
    {
        GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
        texture.transform.position = new Vector3(x, y, 0);
        return texture;
    }

    static void Main()
    {
        // Built before any scene and registered under "MenuBg", the name a script would pass to
        // Resources.Load.
        GameObject music = Engine.Prefab("MenuBg");
        music.AddComponent<AudioSource>();
        music.AddComponent<MenuBgSound>();
        Engine.AddResource("MenuBg", music);

        Engine.AddScene("Menu", () =>
        {
            GameObject camera = new GameObject("Main Camera");
            // Camera.main returns only a camera with this tag.
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            new GameObject("PrefSetUpManager").AddComponent<PrefSetUpManager>();

            Menu menu = new GameObject("Menu").AddComponent<Menu>();
            menu.bgMenu = Art("bgMenu", 0f, 0f);
            menu.samuraicreed = Art("title", 0.12f, 0.7f);
            menu.riseofGui = Art("subtitle", 0.35f, 0.55f);
            menu.playbtn = Art("playbtn", 0.35f, 0.2f);

            // Every service wrapper shares this one object, so the SendMessage of GiveSomeReward
            // from JUnityAds reaches JAdColony here.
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
        });

        // LoadScene only sets Engine.sceneToLoad, and the scene loads at the end of a frame, so
        // Frame must run before the menu exists.
        SceneManager.LoadScene("Menu");
        Engine.Frame();
        Engine.Run(8f);
        // On the 1280 by 800 screen this tap is at (0.5, 0.3125) as fractions, where playbtn sits
        // at (0.35, 0.2); frames follow so the press can be read and any scene it asks for be
        // built.
        Engine.Click(new Vector2(640, 250));
        Engine.Frame();
        Engine.Frame();

        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine("Lives " + PlayerPrefs.GetInt("CurrentLives") + ", coins " + PlayerPrefs.GetInt("Coins") + ", gems " + PlayerPrefs.GetInt("Gems"));
        Console.WriteLine("Chartboost cached " + Chartboost.cached + ", shown " + Chartboost.shown);
        Console.WriteLine("AdMob interstitial loaded " + AdMob.interstitialLoaded + ", banner created " + AdMob.bannerCreated);
        Console.WriteLine("Analytics views: " + string.Join(", ", Analytics.views) + "; events: " + string.Join(", ", Analytics.events));
        // Counts the messages passed to Debug.LogError.
        Console.WriteLine("Errors: " + Engine.Errors.Count);
    }
}
