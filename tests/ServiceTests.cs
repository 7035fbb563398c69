using Parse;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServiceTests : GameTest
{
    const string VideoZone = "YOUR_ADCOLONY_VIDEO_ZONE_ID";

    [Fact]
    public void AdSequenceFromTheStudioConfigLoadsShowsWithItsGapsAndSchedulesTheReminder()
    {
        Serve();
        JAdController ads = null;
        Engine.Load(() => ads = AdController().GetComponent<JAdController>());
        Engine.Run(8f);
        Assert.True(AdColony.IsVideoAvailable(VideoZone));
        Assert.True(Chartboost.cached);
        Assert.True(AdMob.interstitialLoaded);
        Assert.True(AdMob.bannerCreated);
        Assert.Equal(425, AN_PlusButton.current.y);
        Assert.Empty(LocalNotifications.scheduled);
        Engine.Run(10f);
        Assert.Single(LocalNotifications.scheduled);

        ads.ShowAd("levelcom");
        Assert.Equal(0, AdMob.interstitialsShown);
        Engine.Run(23f);
        ads.ShowAd("levelcom");
        Assert.Equal(1, AdMob.interstitialsShown);
        ads.LoadAd("levelcom");
        ads.ShowAd("levelcom");
        Assert.Equal(1, AdMob.interstitialsShown);
        ads.ShowAd("menu");
        Assert.Equal(1, Chartboost.shown);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AdSequenceFallsBackWhenTheServerCannotBeReached()
    {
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
            show.gameObject.AddComponent<JAdColonyLSH>().action = "Show";
            rewarded = Art("Rewarded", 0.5f, 0.1f);
            rewarded.pixelInset = new Rect(0, 0, 50, 50);
            rewarded.gameObject.AddComponent<JAdColonyLSH>().action = "Hide";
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
        Engine.Run(0.5f);
        Assert.NotNull(banner.GetComponent<GUITexture>().texture);
        Assert.True(close.gameObject.activeSelf);
        Assert.Equal(300f, banner.GetComponent<GUITexture>().pixelInset.width);

        Tap(banner.GetComponent<GUITexture>());
        Assert.Matches("OpenURL market://details\\?id=com\\.studio[1-8]\\.swordrun", Engine.Log.FindLast(l => l.StartsWith("OpenURL")));
        banner.SendMessage("ShowAd");
        Engine.Run(1f);
        Assert.Equal(0.78f, banner.transform.position.x, 3);
        Tap(close);
        Engine.Run(1f);
        Assert.Equal(-2f, banner.transform.position.x, 3);

        banner.transform.position = new Vector3(0.3f, 0.3f, 0);
        SceneManager.LoadScene("Menu");
        Engine.Run(1f);
        Assert.Equal(-2f, banner.transform.position.x, 3);
    }

    [Fact]
    public void CrossPromotionDrawsEveryNumberedAppAndIgnoresTapsUnderTheMoreGamesPage()
    {
        Serve();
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
        MoreGameAction.ismoreGameShowing = true;
        Tap(banner.GetComponent<GUITexture>());
        MoreGameAction.ismoreGameShowing = false;
        Assert.Equal(opened, Engine.Log.FindAll(l => l.StartsWith("OpenURL")).Count);
    }

    [Fact]
    public void GooglePromptSignsInThroughGameServicesAndReportsAProblemOrSuccess()
    {
        ConnectWithGoogle prompt = null;
        Engine.Load(() =>
        {
            AdController();
            prompt = Make<ConnectWithGoogle>("ConnectWithGoogle");
            prompt.connectRen = prompt.gameObject.AddComponent<SpriteRenderer>();
            prompt.connectBtn = new Sprite(); prompt.connectingBtn = new Sprite();
            prompt.toastPanelPref = ToastPrefab();
        });
        Engine.Frame();
        GooglePlayGames.failConnect = true;
        prompt.SendMessage("ConnectNow");
        Assert.Same(prompt.connectingBtn, prompt.connectRen.sprite);
        Engine.Frame();
        Assert.Same(prompt.connectBtn, prompt.connectRen.sprite);
        Assert.Equal("Problem With Connecting \nTry Again", Toasted());
        prompt.SendMessage("ConnectNow");
        Assert.Same(prompt.connectBtn, prompt.connectRen.sprite);

        Find<ToostPanel>().SendMessage("OKAmazingEvent");
        Engine.Run(1.5f);
        GooglePlayGames.failConnect = false;
        prompt.SendMessage("ConnectNow");
        Engine.Frame();
        Assert.Equal("You Have Successfully Connected\nWith Google", Toasted());
        Assert.True(Find<JGameServices>().isAlreadyConnected());
        Engine.Run(4.1f);
        Assert.False(prompt);
    }

    [Fact]
    public void FacebookPromptConnectsAndFacebookButtonsShare()
    {
        ConnectWithFriends prompt = null;
        GUITexture share = null;
        Engine.Load(() =>
        {
            AdController();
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

        Tap(share);
        Assert.Single(FacebookService.sharedLinks);
        Find<ButtonEventCaller>().SendMessage("ShareForAchivement");
        Assert.Equal(1280, FacebookService.photos[0].width);
        Assert.Equal(800, FacebookService.photos[0].height);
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
            Art("GoogleAvatar").texture = standard;
            Art("FacebookAvatar").texture = standard;
            GameObject.Find("GoogleAvatar").AddComponent<GoogleAvatar>();
            GameObject.Find("FacebookAvatar").AddComponent<FacebookAvatar>();
        });
        Engine.Frame();
        Tap(lead);
        Assert.Equal("leaderboards", GooglePlayGames.screenShown);
        Tap(ach);
        Assert.Equal("achievements", GooglePlayGames.screenShown);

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
        Assert.Equal(13, AN_PlusButton.current.x);
        Assert.True(AN_PlusButton.current.isShowing);
        Tap(gplus);
        Assert.True(AN_PlusButton.current.isShowing);
        Tap(gplus);
        Assert.False(AN_PlusButton.current.isShowing);
        Assert.Equal(3, Analytics.views.FindAll(v => v == "G+ Sign Page").Count);
    }

    [Fact]
    public void PushIsAddedOnceFromLevelThree()
    {
        JAdController ads = null;
        Engine.Load(() => ads = AdController().GetComponent<JAdController>());
        PlayerPrefs.SetInt("Level", 2);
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
        for (int i = 0; i < 181; i++) Engine.Frame(1f);
        Assert.Equal(0f, PlayerPrefs.GetFloat("CreditEarn"));

        ParseUser user = ParseUser.LogInAsync("player", "secret").Result;
        for (int i = 0; i < 180; i++) Engine.Frame(1f);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("CreditEarn"), 4);
        Assert.Equal(180f, PlayerPrefs.GetFloat("TotalSecondSpend"));
        Assert.Equal("0.2", user.saved["creditEarn"]);
        Assert.Equal("180", user.saved["timeInSeconds"]);
    }
}
