/*
 * Checks the level-selection screen and the timers, loot, stores and prompts around it. Each test
 * seeds PlayerPrefs, builds its objects in a method passed to Engine.Load or registered with
 * Engine.AddScene, advances time with Engine.Frame and Engine.Run, then reads back PlayerPrefs,
 * text fields, active states and the active scene name. LevelSelectionScene and LootScene fill the
 * fields ls, freeLoot and dailyLoot, which the tests then drive with taps or SendMessage calls.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelSelectionTests : GameTest
{
    /// <summary>
    /// Set by LevelSelectionScene each time it runs, so it refers to the latest scene built.
    /// </summary>
    LevelSelection ls;

    /// <summary>
    /// Builds what a level-selection scene holds: HUD art at fixed positions for Tap, the loot and
    /// training panels, three store prefabs, two connect prompts with their own toasts, and three
    /// level buttons.
    /// </summary>
    void LevelSelectionScene()
    {
        Camera cam = MainCamera();
        ls = Make<LevelSelection>("LevelSelection");
        ls.cam = cam;
        ls.bg = Art("bg"); ls.panelUp = Art("panelUp"); ls.backBtn = Art("backBtn", 0f, 0.9f);
        ls.plusBolt = Art("plusBolt", 0.2f, 0.9f); ls.plusCoin = Art("plusCoin", 0.45f, 0.9f); ls.plusDiamond = Art("plusDiamond", 0.7f, 0.9f);
        ls.powerSymbol = Art("power"); ls.coinSymbol = Art("coin"); ls.diamondSymbol = Art("diamond");
        ls.lootBox = Art("lootBox", 0.05f, 0.05f); ls.trainingSymbol = Art("training", 0.85f, 0.05f);
        ls.redLootPanel = Art("redLoot"); ls.rightPanel = Art("rightPanel");
        ls.noOfLootText = Make<GUIText>("lootNo"); ls.coinsTxt = Make<GUIText>("coins"); ls.gemsTxt = Make<GUIText>("gems");
        // Unlike the store prefabs, the loot and training panels are live objects, so the loot
        // test can move lootPanelPref and watch that same object slide.
        ls.lootPanelPref = Make<LootPanel>("LootPanel").gameObject;
        ls.trainPanelPref = new GameObject("TrainPanel");
        Slider(ls.lootPanelPref); Slider(ls.trainPanelPref);
        ls.powerStorePref = PanelPrefab("StoreCharge"); ls.gemsStorePref = PanelPrefab("StoreGems");
        ls.coinsStorePref = PanelPrefab("StoreCoins");
        // Only the coins store carries the free-video reward; its pref, the 30 and Minutes all
        // reappear in the reward test's toast text.
        FreeVideoReward reward = ls.coinsStorePref.AddComponent<FreeVideoReward>();
        reward.freeRewardPrefString = "FreeRewardCoins";
        reward.videoImageAnim = ls.coinsStorePref.AddComponent<Animator>();
        reward.toastPanelPref = ToastPrefab();
        reward.nextLootTime = 30; reward.OptionalToastS = "Minutes";
        ConnectWithGoogle google = Prefab<ConnectWithGoogle>("ConnectWithGoogle");
        google.connectRen = google.gameObject.AddComponent<SpriteRenderer>();
        google.toastPanelPref = ToastPrefab();
        ls.connectwithgooglePref = google.gameObject;
        ConnectWithFriends friends = Prefab<ConnectWithFriends>("ConnectWithFriends");
        friends.connectRen = friends.gameObject.AddComponent<SpriteRenderer>();
        friends.toastPanelPref = ToastPrefab();
        ls.connectWithFriendsPref = friends.gameObject;
        // Buttons sit at world x -3, 0 and 3 (3*i-6 for i = 1, 2, 3) under the camera, each named
        // by its number so Level(n) can find it.
        for (int i = 1; i <= 3; i++)
        {
            GameObject level = Button(i + "", new Vector3(3 * i - 6, 0, 0), cam.transform);
            level.tag = "LevelBtn";
            level.AddComponent<SpriteRenderer>();
            // Animators start off; the first test expects level 2's to be switched on after load
            // and level 1's to stay off.
            level.AddComponent<Animator>().enabled = false;
            LevelEvent levelEvent = level.AddComponent<LevelEvent>();
            levelEvent.playedIcon = new Sprite();
            levelEvent.unPlayedIcon = new Sprite();
        }
    }

    LevelEvent Level(int n) { return GameObject.Find(n + "").GetComponent<LevelEvent>(); }

    [Fact]
    public void LevelSelectionShowsProgressAndAnOpenLevelTapLoadsUpgrade()
    {
        // Only level 2 is unlocked in prefs; the load is expected to write IsLevelLocked1 as false
        // too and to leave level 3 locked with its unplayed icon.
        PlayerPrefs.SetString("IsLevelLocked2", "false");
        PlayerPrefs.SetInt("Coins", 50);
        PlayerPrefs.SetInt("Gems", 7);
        PlayerPrefs.SetInt("NoOfFreeLoot", 1);
        PlayerPrefs.SetInt("NoOfDailyLoot", 1);
        Engine.Load(LevelSelectionScene);
        Engine.Frame();

        Assert.Equal("false", PlayerPrefs.GetString("IsLevelLocked1"));
        Assert.False(Level(1).isLock);
        Assert.Same(Level(2).playedIcon, Level(2).GetComponent<SpriteRenderer>().sprite);
        Assert.True(Level(3).isLock);
        Assert.Same(Level(3).unPlayedIcon, Level(3).GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("50", ls.coinsTxt.text);
        Assert.Equal("7", ls.gemsTxt.text);
        // The loot counter shows free plus daily loot: 1 + 1 = 2.
        Assert.Equal("2", ls.noOfLootText.text);
        Assert.True(ls.redLootPanel.enabled);
        Assert.True(Level(2).GetComponent<Animator>().enabled);
        Assert.False(Level(1).GetComponent<Animator>().enabled);
        Assert.NotNull(Find<MenuBgSound>());

        // Tapping locked level 3 loads nothing, so the active scene name stays empty; the open
        // level 2 stores 2 in Level and loads Upgrade.
        TapAt(Level(3).transform.position);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        TapAt(Level(2).transform.position);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("Upgrade", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OnlyOneStoreOpensAndAnOpenStoreBlocksLevelTapsButNotBack()
    {
        Engine.Load(LevelSelectionScene);
        Engine.Frame();
        // Coins opens first; the gems and charge taps are expected to be ignored while a store is
        // open.
        Tap(ls.plusCoin);
        Tap(ls.plusDiamond);
        Tap(ls.plusBolt);
        Assert.NotNull(GameObject.Find("StoreCoins(Clone)"));
        Assert.Null(GameObject.Find("StoreGems(Clone)"));
        Assert.Null(GameObject.Find("StoreCharge(Clone)"));

        // A level tap under an open store leaves Level at its default 0, while the back button
        // still leads to Menu.
        TapAt(Level(1).transform.position);
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        Tap(ls.backBtn);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GooglePromptComesOnTheFirstVisitOfACycleAndTheFacebookPromptOnTheSecond()
    {
        // 0 starts a prompt cycle here; other tests begin at the constructor's default of 1.
        LevelSelection.countFoGoogleConnect = 0;
        Engine.AddScene("LevelSelection", LevelSelectionScene);
        // The service object is loaded first and the scene is then entered by name; two frames let
        // the scene start and its prompt appear.
        Engine.Load(() => AdController());
        SceneManager.LoadScene("LevelSelection");
        Engine.Frame();
        Engine.Frame();
        Assert.NotNull(Find<ConnectWithGoogle>());
        // With the Google prompt up, back is expected to stay in LevelSelection.
        Tap(ls.backBtn);
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);

        SceneManager.LoadScene("LevelSelection");
        Engine.Frame();
        Engine.Frame();
        Assert.Null(Find<ConnectWithGoogle>());
        Assert.NotNull(Find<ConnectWithFriends>());

        // Visits 3 to 5 show no prompt and visit 6 brings the Google prompt back, a cycle of five
        // visits; the friends prompt does not return in this range.
        for (int visit = 3; visit <= 6; visit++)
        {
            SceneManager.LoadScene("LevelSelection");
            Engine.Frame();
            Engine.Frame();
            Assert.Equal(visit == 6, Find<ConnectWithGoogle>() != null);
            Assert.Null(Find<ConnectWithFriends>());
        }
    }

    [Fact]
    public void LootPanelSlidesInAndEscapeTakesItOutWhileTheTrainingPanelWaits()
    {
        Engine.Load(LevelSelectionScene);
        // Starts the live loot panel off screen at y -10 so its slide in to 0 can be measured.
        ls.lootPanelPref.transform.position = new Vector3(0, -10, 0);
        Engine.Frame();
        Tap(ls.lootBox);
        // The training tap comes while the loot panel is open and is expected to be ignored.
        Tap(ls.trainingSymbol);
        Engine.Run(1f);
        Assert.True(ls.isLoadedLootPanel);
        Assert.False(ls.isLoadedTrainPanel);
        Assert.Equal(0f, ls.lootPanelPref.transform.position.y);

        // Escape slides the loot panel back out to -10 and clears isLoadedLootPanel.
        Engine.Press(KeyCode.Escape);
        Engine.Run(1f);
        Assert.False(ls.isLoadedLootPanel);
        Assert.Equal(-10f, ls.lootPanelPref.transform.position.y);
    }

    FreeLoot freeLoot;
    DailyLoot dailyLoot;

    /// <summary>
    /// A level-selection scene plus a free and a daily loot object sharing one coin prefab; only
    /// the free loot gets a SubTimer, on FreeLootNextTime with a 0.1 s update step.
    /// </summary>
    void LootScene()
    {
        LevelSelectionScene();
        GameObject coin = Engine.Prefab("Coin");
        freeLoot = Make<FreeLoot>("FreeLoot");
        freeLoot.LootTextNo = Make<TextMesh>("no"); freeLoot.strokeLootTxt = Make<TextMesh>("stroke");
        freeLoot.claimRenderer = Make<SpriteRenderer>("claim"); freeLoot.redpanel = Make<SpriteRenderer>("red");
        freeLoot.CoinsAnimationPref = coin; freeLoot.timeBetweenLoadCoins = 0.1f;
        freeLoot.toastPanelPref = ToastPrefab(); freeLoot.nextLootTime = 30;
        SubTimer timer = Timer(freeLoot.gameObject, "FreeLootNextTime", 0.1f);
        timer.timeText = Make<TextMesh>("time"); timer.strockTimeTxt = Make<TextMesh>("timeStroke");
        dailyLoot = Make<DailyLoot>("DailyLoot");
        dailyLoot.LootTextNo = Make<TextMesh>("no"); dailyLoot.strokeLootTxt = Make<TextMesh>("stroke");
        dailyLoot.claimRenderer = Make<SpriteRenderer>("claim"); dailyLoot.redpanel = Make<SpriteRenderer>("red");
        dailyLoot.CoinsAnimationPref = coin; dailyLoot.timeBetweenLoadCoins = 0.1f;
        // nextLootTime 30 and 24 reappear in the two toasts; the daily one reads 24 Hours, the
        // free one 30 with no unit.
        dailyLoot.toastPanelPref = ToastPrefab(); dailyLoot.nextLootTime = 24;
    }

    [Fact]
    public void FreeAndDailyLootClaimsPayAndToastOnce()
    {
        PlayerPrefs.SetInt("NoOfFreeLoot", 1);
        PlayerPrefs.SetInt("NoOfDailyLoot", 1);
        // The free loot's next time starts 10 minutes out; after the claim it is expected to be
        // over 25 minutes out, so claiming restarts that countdown.
        Due("FreeLootNextTime", 600);
        Engine.Load(LootScene);
        Engine.Frame();
        Assert.True(freeLoot.redpanel.enabled);

        freeLoot.SendMessage("ClaimFreeLoot");
        dailyLoot.SendMessage("ClaimDailyLoot");
        Engine.Run(1f);
        // Both claims together are expected to pay 20 coins and 5 gems and to drain both counters
        // to 0.
        Assert.Equal(20, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("20", ls.coinsTxt.text);
        Assert.Equal(0, PlayerPrefs.GetInt("NoOfFreeLoot") + PlayerPrefs.GetInt("NoOfDailyLoot"));
        Assert.False(freeLoot.redpanel.enabled);
        Assert.True(Convert.ToDateTime(PlayerPrefs.GetString("FreeLootNextTime")) > DateTime.Now.AddMinutes(25));
        string[] toasts = Array.ConvertAll(UnityEngine.Object.FindObjectsOfType<ToostPanel>(), t => t.messageTxt.text);
        Assert.Contains("Next Loot Will Be After \n30", toasts);
        Assert.Contains("Next Loot Will Be After \n24 Hours", toasts);

        // With both counters at 0 a second pair of claims pays nothing, so coins stay at 20.
        freeLoot.SendMessage("ClaimFreeLoot");
        dailyLoot.SendMessage("ClaimDailyLoot");
        Engine.Run(1f);
        Assert.Equal(20, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void SubTimerCountsDownAndGrantsOneLootWhenTheTimePasses()
    {
        Due("FreeLootNextTime", 300);
        Engine.Load(LootScene);
        Engine.Run(0.2f);
        // Due in 300 s, so after 0.2 s the regex accepts a label of 04 or 05 minutes in mm:ss.
        Assert.Matches(new Regex("^0[45]:[0-5][0-9]$"), freeLoot.GetComponent<SubTimer>().timeText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("NoOfFreeLoot"));

        // A past due time grants one free loot within 0.5 s and the level-selection counter shows
        // 1.
        Due("FreeLootNextTime", -1);
        Engine.Run(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("NoOfFreeLoot"));
        Assert.Equal("1", ls.noOfLootText.text);
        // A second expiry is expected to leave the count at 1 but still push the next time into
        // the future.
        Due("FreeLootNextTime", -1);
        Engine.Run(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("NoOfFreeLoot"));
        Assert.True(Convert.ToDateTime(PlayerPrefs.GetString("FreeLootNextTime")) > DateTime.Now);
    }

    [Fact]
    public void DailyChallengeIsGainedAndAcceptedWithoutTouchingTheDailyLoot()
    {
        // Daily loot starts at 3 so the test can check that accepting the challenge leaves it
        // alone.
        PlayerPrefs.SetInt("NoOfDailyLoot", 3);
        DailyChallange challenge = null;
        Engine.Load(() =>
        {
            challenge = Make<DailyChallange>("DailyChallenge");
            challenge.isChallenge = new GameObject("challenge");
            challenge.isNoChallenge = new GameObject("noChallenge");
            Slider(challenge.gameObject);
            Timer(challenge.gameObject, "DailyChallengeNextTime");
        });
        Engine.Frame();
        Assert.True(challenge.isNoChallenge.activeSelf);

        // Sending GainSomethingByTime skips waiting on the timer: it sets DailyChallenge to 1 and
        // swaps which of the two objects is active.
        challenge.SendMessage("GainSomethingByTime");
        Assert.Equal(1, PlayerPrefs.GetInt("DailyChallenge"));
        Assert.True(challenge.isChallenge.activeSelf);
        Assert.False(challenge.isNoChallenge.activeSelf);

        // Accepting clears the flag, shows the no-challenge object and restarts
        // DailyChallengeNextTime.
        challenge.SendMessage("AcceptEvent");
        Assert.Equal(0, PlayerPrefs.GetInt("DailyChallenge"));
        Assert.True(challenge.isNoChallenge.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("NoOfDailyLoot"));
        Assert.True(Convert.ToDateTime(PlayerPrefs.GetString("DailyChallengeNextTime")) > DateTime.Now);

        // OK slides the panel out; 1.1 s later it is expected to be destroyed.
        challenge.SendMessage("OKEvent");
        Engine.Run(1.1f);
        Assert.Null(Find<DailyChallange>());
    }

    [Fact]
    public void EnergyPanelShowsLivesAndTheTimerRefillsThemUpToTheLimit()
    {
        // Two lives light bars 0 and 1 but not 2 and leave the plus label empty; the load also
        // sets CurrentLive into the future.
        PlayerPrefs.SetInt("CurrentLives", 2);
        EnergyPanel energy = null;
        Engine.Load(() =>
        {
            energy = Make<EnergyPanel>("Energy");
            energy.timerText = Make<GUIText>("timer");
            energy.plusText = Make<GUIText>("plus");
            energy.barElement = new GameObject[4];
            for (int i = 0; i < 4; i++) energy.barElement[i] = new GameObject("bar" + i);
            Timer(energy.gameObject, "CurrentLive", 0.1f);
        });
        Engine.Frame();
        Assert.True(energy.barElement[1].activeSelf);
        Assert.False(energy.barElement[2].activeSelf);
        Assert.Equal("", energy.plusText.text);
        Assert.True(Convert.ToDateTime(PlayerPrefs.GetString("CurrentLive")) > DateTime.Now);

        // Each expiry adds a life up to 4: lives become 3, then 4, then stay 4 instead of 5
        // (Math.Min(5, 4)).
        for (int lives = 3; lives <= 5; lives++)
        {
            Due("CurrentLive", -1);
            Engine.Run(0.3f);
            Assert.Equal(Math.Min(lives, 4), PlayerPrefs.GetInt("CurrentLives"));
        }
        Assert.True(energy.barElement[3].activeSelf);

        // Above the limit, six lives read as 4+ once CheckLootStuff runs.
        PlayerPrefs.SetInt("CurrentLives", 6);
        energy.SendMessage("CheckLootStuff");
        Assert.Equal("4+", energy.plusText.text);
    }

    [Fact]
    public void LivesLabelCountsDownToTheNextLife()
    {
        GUIText label = null;
        Engine.Load(() =>
        {
            // No NextLiveTimer pref is set, so the countdown comes from the timer alone; after 17
            // s the label is expected to read 29 minutes and some seconds.
            TimerForAllTimers timer = Make<TimerForAllTimers>("NextLive");
            label = timer.gameObject.AddComponent<GUIText>();
            timer.keys = new[] { "NextLiveTimer" };
            timer.text = "Next life {0}";
            timer.updateDelay = 1f;
        });
        Engine.Run(17f);
        Assert.Matches(new Regex("^Next life 29:[0-5][0-9]$"), label.text);
    }

    [Fact]
    public void StoreChargeBuysAPackageWithTheCurrencyOrRefusesWithAToast()
    {
        // With 250 gems, item 1 costs 200 and gives 2 coins, leaving 50; item 2 then costs more
        // than 50 and is refused.
        PlayerPrefs.SetInt("Gems", 250);
        StoreCharge store = null;
        UpgradePage page = null;
        Engine.Load(() =>
        {
            // The UpgradePage is present so the purchase can be seen updating its coin text to 2.
            page = Make<UpgradePage>("Upgrade");
            page.coinsTxt = Make<GUIText>("coins"); page.gemsTxt = Make<GUIText>("gems");
            store = Make<StoreCharge>("StoreCoins");
            store.currencyString = "Gems"; store.itemString = "Coins"; store.msgItem = "Coins";
            // Separate prefabs for the success and the refusal toasts, the second found by its
            // ToastNeg clone name.
            store.toastPanelPref = ToastPrefab(); store.toastPanelPrefNeg = ToastPrefab("ToastNeg");
        });
        Engine.Frame();
        store.SendMessage("PurchaseItem1");
        Assert.Equal(50, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(2, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("2", page.coinsTxt.text);
        Assert.Equal("You Was Successfully Purchases \n2 Coins", Toasted());

        store.SendMessage("PurchaseItem2");
        Assert.Equal(50, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("You Donot Have Enough\nGems", GameObject.Find("ToastNeg(Clone)").GetComponent<ToostPanel>().messageTxt.text);
    }

    [Fact]
    public void GemPacksGoThroughBillingAndOnlyAPaidPurchaseCreditsGems()
    {
        StorePanel store = null;
        Engine.Load(() =>
        {
            AdController();
            store = Make<StorePanel>("StoreGems");
            store.toastPanelPref = ToastPrefab();
        });
        Engine.Frame();
        // Billing is asked for gempack3, but an unpaid purchase credits nothing and shows no
        // toast.
        store.SendMessage("PurchaseItem3");
        Assert.Equal("gempack3", InAppBilling.lastProductAsked);
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));
        Assert.Null(Find<ToostPanel>());

        // Marks the next purchase as paid, so the same request now credits 1500 gems and shows a
        // toast.
        InAppBilling.PayNextPurchaseForTest();
        store.SendMessage("PurchaseItem3");
        Assert.Equal(1500, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("You Was Successfully Purchases \n1500 Gems", Toasted());

        Engine.Frame();
        // After ExitPanel and 1.1 s the store panel is expected still to exist.
        store.SendMessage("ExitPanel");
        Engine.Run(1.1f);
        Assert.NotNull(Find<StorePanel>());
    }

    [Fact]
    public void FreeVideoRewardPaysByTheOpenStoreThroughTheSharedRewardRule()
    {
        // One free reward is available, so opening the coins store turns its video animation on.
        PlayerPrefs.SetInt("FreeRewardCoins", 1);
        Engine.Load(() => { AdController(); LevelSelectionScene(); });
        Engine.Frame();
        Tap(ls.plusCoin);
        FreeVideoReward reward = Find<FreeVideoReward>();
        Assert.True(reward.videoImageAnim.enabled);

        // The coins store is the one open, so the reward is 100 coins rather than lives, which
        // stay 0, and the reward flag drops to 0.
        reward.SendMessage("WatchVideo");
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("100", ls.coinsTxt.text);
        Assert.Equal(0, PlayerPrefs.GetInt("FreeRewardCoins"));
        Assert.Equal("Next Reward Will Be After \n30 Minutes\n", Toasted());
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLives"));

        // With the flag at 0 the second request shows no video: the shown-video count stays 1
        // across both calls.
        reward.SendMessage("WatchVideo");
        Assert.Equal(1, UnityAdsService.videosShown);
    }

    [Fact]
    public void TrainingPanelSpendsItsChargeRestartsItsTimerAndLoadsTrainingMode()
    {
        // Strength 2 scales the bar to 0.5; the completed-panel test gets scale 1 from strength 4.
        PlayerPrefs.SetInt("PlayerStrength", 2);
        TrainingPanel panel = null;
        Engine.Load(() =>
        {
            LevelSelectionScene();
            panel = Make<TrainingPanel>("TrainingPanel");
            panel.btnRenderer = Make<SpriteRenderer>("btn");
            panel.btnActive = new Sprite(); panel.btnDeActive = new Sprite();
            panel.strengthBar = new GameObject("strength");
            Timer(panel.gameObject, "TrainingNextTime");
        });
        Engine.Frame();
        Assert.Same(panel.btnDeActive, panel.btnRenderer.sprite);
        Assert.Equal(0.5f, panel.strengthBar.transform.localScale.x);
        // Without a charge, Train keeps the inactive sprite and loads nothing.
        panel.SendMessage("Train");
        Engine.Frame();
        Assert.Equal("", SceneManager.GetActiveScene().name);

        // Granting a charge switches to the active sprite and shows the right panel; Train then
        // spends it to 0, restarts TrainingNextTime and loads TrainingMode a frame later.
        panel.SendMessage("GainSomethingByTime");
        Assert.Same(panel.btnActive, panel.btnRenderer.sprite);
        Assert.True(ls.rightPanel.gameObject.activeSelf);
        panel.SendMessage("Train");
        Assert.Equal(0, PlayerPrefs.GetInt("NoOfTraining"));
        Assert.True(Convert.ToDateTime(PlayerPrefs.GetString("TrainingNextTime")) > DateTime.Now);
        Engine.Frame();
        Assert.Equal("TrainingMode", SceneManager.GetActiveScene().name);
    }
}
