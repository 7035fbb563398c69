/*
 * Exercises the ad, social and online services that JAdController and the related components use,
 * through fakes whose public counters and flags the asserts read. Serve() makes the studio config
 * reachable, and the test that skips it checks the offline fallback. Time passes only through
 * Engine.Run, so the second counts in each test encode the ad sequence's waits and gaps. The
 * banner tests share the fields filled by BannerScene, and the avatar tests use Avatar to put a
 * component on a texture that shows a default picture.
 */
using Parse;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServiceTests : GameTest
{
    /// <summary>
    /// Zone id the video-availability checks ask AdColony about.
    /// </summary>
    const string VideoZone = "YOUR_ADCOLONY_VIDEO_ZONE_ID";

    [Fact]
    public void AdSequenceFromTheStudioConfigLoadsShowsWithItsGapsAndSchedulesTheReminder()
    {
        Serve();
        JAdController ads = null;
        Engine.Load(() => ads = AdController().GetComponent<JAdController>());
        // Eight seconds is enough for every network in the sequence to load and for the G+ button
        // to be placed at y 425; the reminder notification is only scheduled after 10 more
        // seconds.
        Engine.Run(8f);
        Assert.True(AdColony.IsVideoAvailable(VideoZone));
        Assert.True(Chartboost.cached);
        Assert.True(AdMob.interstitialLoaded);
        Assert.True(AdMob.bannerCreated);
        Assert.Equal(425, AN_PlusButton.current.y);
        Assert.Empty(LocalNotifications.scheduled);
        Engine.Run(10f);
        Assert.Single(LocalNotifications.scheduled);

        // The first levelcom request comes too early and shows nothing. After 23 more seconds one
        // shows, and an immediate second request is held back by the gap again.
        ads.ShowAd("levelcom");
        Assert.Equal(0, AdMob.interstitialsShown);
        Engine.Run(23f);
        ads.ShowAd("levelcom");
        Assert.Equal(1, AdMob.interstitialsShown);
        ads.ShowAd("levelcom");
        Assert.Equal(1, AdMob.interstitialsShown);
        // Menu requests go to Chartboost and show on each call, so two requests give a count of 2.
        ads.ShowAd("menu");
        ads.ShowAd("menu");
        Assert.Equal(2, Chartboost.shown);

        // Each shown ad asks for the next: a later level failed and the upgrade page show again.
        Engine.Run(41f);
        // A LevelFailed object that appears after the gap has passed triggers an interstitial
        // within 2 seconds.
        Make<LevelFailed>("LevelFailed");
        Engine.Run(2f);
        Assert.Equal(2, AdMob.interstitialsShown);
        // Loading the Upgrade scene after another 41-second gap shows the third interstitial
        // within 0.1 s.
        Engine.AddScene("Upgrade", () =>
        {
            UpgradePage page = Make<UpgradePage>("UpgradePage");
            page.coinsTxt = Make<GUIText>("Coins"); page.gemsTxt = Make<GUIText>("Gems");
        });
        Engine.Run(41f);
        SceneManager.LoadScene("Upgrade");
        Engine.Run(0.1f);
        Assert.Equal(3, AdMob.interstitialsShown);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AdSequenceFallsBackWhenTheServerCannotBeReached()
    {
        // Without Serve the config fetch fails, yet after 6 seconds Chartboost and AdMob still
        // load, AdColony has no video and nothing is logged as an error.
        Engine.Load(() => AdController());
        Engine.Run(6f);
        Assert.False(AdColony.IsVideoAvailable(VideoZone));
        Assert.True(Chartboost.cached);
        Assert.True(AdMob.interstitialLoaded);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AdColonyButtonsPlayAVideoAndARewardedVideoPaysByTheOpenStore()
    {
        Serve();
        GUITexture show = null, rewarded = null;
        Engine.Load(() =>
        {
            AdController();
            show = Art("Show", 0.1f, 0.1f);
            show.pixelInset = new Rect(0, 0, 50, 50);
            // The action string picks the behavior: Show plays a plain video, while the Hide
            // button is the one that pays a reward here.
            show.gameObject.AddComponent<JAdColonyLSH>().action = "Show";
            rewarded = Art("Rewarded", 0.5f, 0.1f);
            rewarded.pixelInset = new Rect(0, 0, 50, 50);
            rewarded.gameObject.AddComponent<JAdColonyLSH>().action = "Hide";
            // Objects named like the two store panel clones mark those stores as open; the
            // rewarded video then pays one gem and one life and no coins.
            new GameObject("StoreGems(Clone)");
            new GameObject("StoreCharge(Clone)");
        });
        Engine.Run(2f);
        Tap(show);
        Assert.True(Logged("On Video Finished"));
        Tap(rewarded);
        Assert.Equal(1, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLives"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
    }

    SmallAdsHandler banner;
    GUITexture close;

    /// <summary>
    /// Builds a cross-promotion banner with its close button as a hidden child. The banner starts
    /// at x 0.3, so the later positions 0.78 and -2 show whether it has slid in or is parked off
    /// screen.
    /// </summary>
    void BannerScene()
    {
        banner = Make<SmallAdsHandler>("SmallBanner");
        banner.gameObject.AddComponent<GUITexture>();
        banner.smallBannerTexture = banner.gameObject;
        banner.transform.position = new Vector3(0.3f, 0.3f, 0);
        banner.packageId = "com.studio.game";
        close = Art("Close", 0.9f, 0.9f);
        close.gameObject.SetActive(false);
        close.transform.parent = banner.transform;
        banner.closeGui = close;
    }

    [Fact]
    public void CrossPromotionBannerLoadsSlidesInOpensTheStoreLinkAndCloses()
    {
        Serve();
        Engine.Load(BannerScene);
        Engine.Run(1f);
        // After one second the banner has a texture, shows its close button, is 300 pixels wide
        // and has slid to x 0.78.
        Texture first = banner.GetComponent<GUITexture>().texture;
        Assert.NotNull(first);
        Assert.True(close.gameObject.activeSelf);
        Assert.Equal(300f, banner.GetComponent<GUITexture>().pixelInset.width);
        Assert.Equal(0.78f, banner.transform.position.x, 3);

        Tap(banner.GetComponent<GUITexture>());
        // The store link carries the promoted app's number, from 1 to 8, in its package name.
        Assert.Matches("OpenURL market://details\\?id=com\\.studio[1-8]\\.swordrun", Engine.Log.FindLast(l => l.StartsWith("OpenURL")));
        // After 15 s the banner parks at -2; 45 s later a new texture has loaded and the banner
        // has slid back in.
        Engine.Run(15f);
        Assert.Equal(-2f, banner.transform.position.x, 3);
        Engine.Run(45f);
        Assert.NotSame(first, banner.GetComponent<GUITexture>().texture);
        Assert.Equal(0.78f, banner.transform.position.x, 3);
        Tap(close);
        Engine.Run(1f);
        Assert.Equal(-2f, banner.transform.position.x, 3);

        // Moving the banner back on screen and then loading Menu checks that it parks itself on
        // that scene.
        banner.transform.position = new Vector3(0.3f, 0.3f, 0);
        SceneManager.LoadScene("Menu");
        Engine.Run(1f);
        Assert.Equal(-2f, banner.transform.position.x, 3);
    }

    [Fact]
    public void CrossPromotionDrawsEveryNumberedAppAndIgnoresTapsUnderTheMoreGamesPage()
    {
        Serve();
        // A fixed seed makes the 60 draws repeatable, and the log must then contain app 8, the top
        // of the range.
        Random.InitState(5);
        Engine.Load(BannerScene);
        Engine.Run(0.5f);
        for (int i = 0; i < 60; i++)
        {
            banner.SendMessage("TakeRandomId");
            Tap(banner.GetComponent<GUITexture>());
        }
        Assert.True(Logged("com.studio8.swordrun"));

        int opened = Engine.Log.FindAll(l => l.StartsWith("OpenURL")).Count;
        // With the more-games flag set, the same tap must open nothing, so the OpenURL count stays
        // as it was.
        MoreGameAction.ismoreGameShowing = true;
        Tap(banner.GetComponent<GUITexture>());
        MoreGameAction.ismoreGameShowing = false;
        Assert.Equal(opened, Engine.Log.FindAll(l => l.StartsWith("OpenURL")).Count);
    }

    /// <summary>An avatar showing the scene's own texture.</summary>
    static GUITexture Avatar<T>(Texture2D standard) where T : Component
    {
        // The texture is set before T is added, and the later asserts treat it as the fallback
        // picture.
        GUITexture art = Art(typeof(T).Name);
        art.texture = standard;
        art.gameObject.AddComponent<T>();
        return art;
    }

    [Fact]
    public void GooglePromptSignsInThroughGameServicesAndReportsAProblemOrSuccess()
    {
        ConnectWithGoogle prompt = null;
        GUITexture avatar = null;
        Texture2D standard = new Texture2D(1, 1);
        Engine.Load(() =>
        {
            AdController();
            avatar = Avatar<GoogleAvatar>(standard);
            prompt = Make<ConnectWithGoogle>("ConnectWithGoogle");
            prompt.connectRen = prompt.gameObject.AddComponent<SpriteRenderer>();
            prompt.connectBtn = new Sprite(); prompt.connectingBtn = new Sprite();
            prompt.toastPanelPref = ToastPrefab();
        });
        Engine.Frame();
        // A failed connect shows the connecting sprite at once; a frame later the button sprite is
        // back, the problem is toasted and the avatar keeps its default.
        GooglePlayGames.failConnect = true;
        prompt.SendMessage("ConnectNow");
        Assert.Same(prompt.connectingBtn, prompt.connectRen.sprite);
        Engine.Frame();
        Assert.Same(prompt.connectBtn, prompt.connectRen.sprite);
        Assert.Equal("Problem With Connecting \nTry Again", Toasted());
        Assert.Same(standard, avatar.texture);
        // Before the toast is dismissed, another ConnectNow changes nothing visible: the sprite
        // stays on the connect button.
        prompt.SendMessage("ConnectNow");
        Assert.Same(prompt.connectBtn, prompt.connectRen.sprite);

        // Dismissing the toast and waiting 1.5 s lets the next attempt go through.
        Find<ToostPanel>().SendMessage("OKAmazingEvent");
        Engine.Run(1.5f);
        GooglePlayGames.failConnect = false;
        prompt.SendMessage("ConnectNow");
        Engine.Frame();
        Assert.Equal("You Have Successfully Connected\nWith Google", Toasted());
        Assert.True(Find<JGameServices>().isAlreadyConnected());
        Assert.NotNull(GooglePlayGames.playerPicture);
        Assert.Same(GooglePlayGames.playerPicture, avatar.texture);
        // About 4 s after success the prompt is destroyed, which Unity's bool conversion reports
        // as false.
        Engine.Run(4.1f);
        Assert.False(prompt);

        // An avatar made in a new scene picks up the stored player picture after one frame.
        Engine.AddScene("Menu", () => avatar = Avatar<GoogleAvatar>(standard));
        SceneManager.LoadScene("Menu");
        Engine.Frame();
        Assert.Same(GooglePlayGames.playerPicture, avatar.texture);
    }

    [Fact]
    public void FacebookPromptConnectsAndFacebookButtonsShare()
    {
        ConnectWithFriends prompt = null;
        GUITexture share = null, avatar = null;
        Texture2D standard = new Texture2D(1, 1);
        Engine.Load(() =>
        {
            AdController();
            avatar = Avatar<FacebookAvatar>(standard);
            prompt = Make<ConnectWithFriends>("ConnectWithFriends");
            prompt.connectRen = prompt.gameObject.AddComponent<SpriteRenderer>();
            prompt.toastPanelPref = ToastPrefab();
            share = Art("Share", 0.5f, 0.5f);
            share.pixelInset = new Rect(0, 0, 80, 80);
            share.gameObject.AddComponent<FacebookShare>();
            Make<ButtonEventCaller>("Buttons");
        });
        Engine.Frame();
        prompt.SendMessage("ConnectNow");
        Engine.Frame();
        Assert.Equal("You Have Successfully Connected\nWith Facebook", Toasted());
        Assert.True(Find<JFacebook>().isAlreadyConnected());
        Assert.NotNull(FacebookService.playerPicture);
        Assert.Same(FacebookService.playerPicture, avatar.texture);

        Tap(share);
        Assert.Single(FacebookService.sharedLinks);
        Find<ButtonEventCaller>().SendMessage("ShareForAchivement");
        // The achievement share uploads a 1280x800 photo.
        Assert.Equal(1280, FacebookService.photos[0].width);
        Assert.Equal(800, FacebookService.photos[0].height);

        Engine.AddScene("Menu", () => avatar = Avatar<FacebookAvatar>(standard));
        SceneManager.LoadScene("Menu");
        Engine.Frame();
        Assert.Same(FacebookService.playerPicture, avatar.texture);
        // A failed sign-in puts the avatar back on its default texture.
        FacebookService.failLogin = true;
        Find<JFacebook>().SignIn();
        Engine.Frame();
        Assert.Same(standard, avatar.texture);
    }

    [Fact]
    public void LeaderboardAndAchievementButtonsAndAvatars()
    {
        GUITexture lead = null, ach = null;
        Texture2D picture = new Texture2D(96, 96), standard = new Texture2D(1, 1);
        Engine.Load(() =>
        {
            AdController();
            lead = Art("Lead", 0.1f, 0.1f);
            lead.pixelInset = new Rect(0, 0, 50, 50);
            lead.gameObject.AddComponent<GoogleLead>();
            ach = Art("Ach", 0.5f, 0.1f);
            ach.pixelInset = new Rect(0, 0, 50, 50);
            ach.gameObject.AddComponent<GoogleAch>();
            Avatar<GoogleAvatar>(standard);
            Avatar<FacebookAvatar>(standard);
        });
        Engine.Frame();
        Tap(lead);
        Assert.Equal("leaderboards", GooglePlayGames.screenShown);
        Tap(ach);
        Assert.Equal("achievements", GooglePlayGames.screenShown);

        // SetAvatar with 1 applies the picture and with 0 restores the default, for both avatar
        // kinds.
        Find<GoogleAvatar>().SetAvatar(1, picture);
        Find<FacebookAvatar>().SetAvatar(1, picture);
        Assert.Same(picture, Find<GoogleAvatar>().GetComponent<GUITexture>().texture);
        Find<GoogleAvatar>().SetAvatar(0, picture);
        Find<FacebookAvatar>().SetAvatar(0, picture);
        Assert.Same(standard, Find<FacebookAvatar>().GetComponent<GUITexture>().texture);
        Assert.Same(standard, Find<GoogleAvatar>().GetComponent<GUITexture>().texture);
    }

    [Fact]
    public void GplusButtonIsCreatedThenToggledWithAnalyticsOnEachTap()
    {
        GUITexture gplus = null;
        Engine.Load(() =>
        {
            AdController();
            gplus = Art("GPlus", 0.5f, 0.5f);
            gplus.pixelInset = new Rect(0, 0, 60, 60);
            gplus.gameObject.AddComponent<GplusHideAndShow>();
        });
        Engine.Frame();
        Tap(gplus);
        AN_PlusButton first = AN_PlusButton.current;
        // The first tap creates the G+ button at y 13 and shows it.
        Assert.Equal(13, first.y);
        Assert.True(first.isShowing);
        // The ad sequence asks for the button at (13, 425) later: the one there is kept.
        Engine.Run(8f);
        Assert.Same(first, AN_PlusButton.current);
        // After the run, one tap leaves the button showing and the next hides it; each of the
        // three taps logs a G+ Sign Page view.
        Tap(gplus);
        Assert.True(first.isShowing);
        Tap(gplus);
        Assert.False(first.isShowing);
        Assert.Equal(3, Analytics.views.FindAll(v => v == "G+ Sign Page").Count);
    }

    [Fact]
    public void PushIsAddedOnceFromLevelThree()
    {
        JAdController ads = null;
        Engine.Load(() => ads = AdController().GetComponent<JAdController>());
        PlayerPrefs.SetInt("Level", 2);
        // Level 2 adds nothing; at level 3, two calls still leave a single push component.
        ads.AddPushWoosh();
        Assert.Null(ads.GetComponent<PushNotificationsAndroid>());
        PlayerPrefs.SetInt("Level", 3);
        ads.AddPushWoosh();
        ads.AddPushWoosh();
        Assert.Single(ads.gameObject.GetComponentsInChildren<PushNotificationsAndroid>());
    }

    [Fact]
    public void PlayTimeCreditIsAddedAndSavedOnlyWithASignedInUser()
    {
        Engine.Load(() => Make<CreditHandler>("Credit"));
        // 181 one-second frames with no signed-in user earn and save nothing.
        for (int i = 0; i < 181; i++) Engine.Frame(1f);
        Assert.Equal(0f, PlayerPrefs.GetFloat("CreditEarn"));

        ParseUser user = ParseUser.LogInAsync("player", "secret").Result;
        // With a logged-in user, 180 seconds earn 0.2 credit, and both totals are saved locally
        // and on the user as strings.
        for (int i = 0; i < 180; i++) Engine.Frame(1f);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("CreditEarn"), 4);
        Assert.Equal(180f, PlayerPrefs.GetFloat("TotalSecondSpend"));
        Assert.Equal("0.2", user.saved["creditEarn"]);
        Assert.Equal("180", user.saved["timeInSeconds"]);
    }
}
