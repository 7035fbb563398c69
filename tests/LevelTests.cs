/*
 * Checks a game level from start to end: its kill or collect target, pausing, enemies, sword hits,
 * treasure pickups, failing, and the level-complete, claim and training panels that follow.
 * LevelScene builds the camera, spawners, HUD, player and GameManager, adding a TrainingSection
 * first when a training mission is wanted, and stores them in fields the tests read;
 * LevelCompleteScene does the same for the completion screen. Tests seed PlayerPrefs, load,
 * advance time or send messages, then check StaticManager.enemyToKill, PlayerPrefs, texts,
 * positions and the service records that GameTest resets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Filled by LevelScene; training stays null unless the scene was built with training.
    /// </summary>
    protected GameManager gm;
    protected TrainingSection training;
    protected HUDController hud;
    protected Collider player;

    /// <summary>
    /// Aim panel prefab with its two text fields on its own object; LevelScene registers one for
    /// normal levels and AimPanelT, which the training treasure test finds.
    /// </summary>
    static GameObject AimPrefab(string name)
    {
        AimPanel aim = Prefab<AimPanel>(name);
        aim.aimTxt = aim.gameObject.AddComponent<TextMesh>();
        aim.strokeAimTxt = aim.gameObject.AddComponent<TextMesh>();
        Slider(aim.gameObject);
        return aim.gameObject;
    }

    protected void LevelScene(bool withTraining)
    {
        Engine.AddResource("AimPanel", AimPrefab("AimPanel"));
        Engine.AddResource("AimPanelT", AimPrefab("AimPanelT"));
        MainCamera();
        // The first spawn object is the Treasure a dying enemy drops; the second, TreasureAnim,
        // starts with its audio off so the pickup test can see it switched on.
        ObjectSpawner spawner = Make<ObjectSpawner>("ObjectSpawner");
        spawner.objectToSpawn = new[] { Engine.Prefab("Treasure"), Prefab<AudioSource>("TreasureAnim").gameObject };
        spawner.objectToSpawn[1].GetComponent<AudioSource>().enabled = false;
        Make<EffectSpawner>("Effects").EffectObj = new[] { Engine.Prefab("Blood"), Engine.Prefab("Splat") };
        hud = Make<HUDController>("HUD");
        hud.coinAnim = Make<Animator>("Coin").gameObject;
        hud.noOfTresureTxt = Make<TextMesh>("Treasures");
        // The player sits at x 10 so spawned enemies have to travel to reach it.
        player = Make<Collider>("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(10, 0, 0);
        GameObject manager = new GameObject("GameManager");
        // The TrainingSection goes on the manager object before GameManager, and each mission
        // group starts inactive so a test can see which one the mission turns on.
        if (withTraining)
        {
            training = manager.AddComponent<TrainingSection>();
            training.trasureBoxGroup = new[] { new GameObject("t0"), new GameObject("t1"), new GameObject("t2") };
            training.killingSetGroup = new GameObject[6];
            for (int i = 0; i < 6; i++) training.killingSetGroup[i] = new GameObject("k" + i);
            foreach (GameObject group in training.trasureBoxGroup) group.SetActive(false);
            foreach (GameObject group in training.killingSetGroup) group.SetActive(false);
        }
        gm = manager.AddComponent<GameManager>();
        // The manager's page prefabs: pause, the level counter with its text, and a sliding
        // level-failed page with four text fields.
        gm.pausePagePref = Engine.Prefab("Pause");
        LevelCounter counter = Prefab<LevelCounter>("LevelCounter");
        counter.textM = counter.gameObject.AddComponent<TextMesh>();
        gm.levelConterPagePref = counter.gameObject;
        LevelFailed failed = Prefab<LevelFailed>("LevelFailed");
        failed.levelFailedDTxt = failed.gameObject.AddComponent<TextMesh>(); failed.strokLfTxt = failed.gameObject.AddComponent<TextMesh>();
        failed.treasureLostTxt = failed.gameObject.AddComponent<TextMesh>(); failed.strokTreTxt = failed.gameObject.AddComponent<TextMesh>();
        Slider(failed.gameObject);
        gm.levelFailedPagePref = failed.gameObject;
    }

    /// <summary>
    /// Enemy prefab with agent, animator, audio, motor and damage components, a Skin child for the
    /// blink and a Bone child whose collider and AIBones take the hits.
    /// </summary>
    protected GameObject EnemyPrefab()
    {
        GameObject enemy = Engine.Prefab("Enemy");
        enemy.AddComponent<NavMeshAgent>(); enemy.AddComponent<Animator>(); enemy.AddComponent<AudioSource>();
        enemy.AddComponent<AIMotor>(); enemy.AddComponent<AIDamage>();
        GameObject skin = new GameObject("Skin");
        skin.transform.parent = enemy.transform;
        enemy.AddComponent<AIBlinkAnimation>().skinObj = skin;
        GameObject bone = new GameObject("Bone");
        bone.transform.parent = enemy.transform;
        bone.AddComponent<Collider>(); bone.AddComponent<AIBones>();
        return enemy;
    }

    [Fact]
    public void LevelSetsItsTargetShowsTheAimAndEscapePausesUntilResume()
    {
        // Level 3 is expected to set the kill target to 5 and show Kill - 5 in the aim panel,
        // which is gone 5 seconds later.
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetString("Music", "ON");
        Engine.Load(() => { AdController(); LevelScene(false); });
        Engine.Run(0.6f);
        Assert.Equal(5, StaticManager.enemyToKill);
        Assert.Equal("Kill - 5", GameObject.Find("AimPanel(Clone)").GetComponent<AimPanel>().aimTxt.text);
        Assert.Same(Camera.main.transform, Find<InGameMusicController>().transform.parent);
        Engine.Run(5f);
        Assert.Null(Find<AimPanel>());

        // Two Escape presses a frame apart must still leave a single pause page; pausing sets time
        // scale and volume to 0 and shows the banner.
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Engine.Press(KeyCode.Escape);
        Engine.Run(1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(AdMob.bannerVisible);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "Pause(Clone)");

        // Resume restores both to 1, hides the banner and removes the pause page.
        gm.SendMessage("ResumeGame");
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(AdMob.bannerVisible);
        Assert.Null(GameObject.Find("Pause(Clone)"));
    }

    [Fact]
    public void UnknownLevelsAimAtEightAndATrainingKillMissionKeepsItsOwnTargetAndAdvancesOnceAtIt()
    {
        // Level 20 has no target of its own and gets 8.
        PlayerPrefs.SetInt("Level", 20);
        Engine.Load(() => LevelScene(false));
        Assert.Equal(8, StaticManager.enemyToKill);

        // Training level 2 is a killing mission: it activates killingSetGroup[1] and sets the
        // target to 10 even though Level is 1.
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("TrainingLevel", 2);
        Engine.Load(() => LevelScene(true));
        Assert.Equal("Killing", training.missionType);
        Assert.True(training.killingSetGroup[1].activeSelf);
        Assert.Equal(10, StaticManager.enemyToKill);

        // Nine kills do not complete; ten advance TrainingLevel to 3 and strength to 1, and a
        // repeat check at ten does not advance again.
        gm.noOfEnemyKilled = 9;
        gm.CheckForLevelComplete();
        Assert.Equal(2, PlayerPrefs.GetInt("TrainingLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerStrength"));
        gm.noOfEnemyKilled = 10;
        gm.CheckForLevelComplete();
        gm.CheckForLevelComplete();
        Assert.Equal(3, PlayerPrefs.GetInt("TrainingLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerStrength"));
    }

    [Fact]
    public void EnemiesSpawnChaseAttackTakeHitsAndDieOnTheEighth()
    {
        Engine.Load(() =>
        {
            LevelScene(false);
            EnemySpawner spawner = Make<EnemySpawner>("Spawner");
            spawner.gameObject.AddComponent<AudioSource>();
            spawner.enemyToSpawn = EnemyPrefab();
            // Three enemies spawned one second apart.
            spawner.NoOfEnemyToSpawn = 3;
            spawner.timeBetweenSpawn = 1;
        });
        // At 0.9 s one enemy exists at x 0; 2.7 s later two are expected, the first within 2.1
        // units of the player at x 10 with animator Index 1.
        Engine.Run(0.9f);
        AIMotor enemy = Find<AIMotor>();
        Assert.Equal(0f, enemy.transform.position.x);
        Engine.Run(2.7f);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<AIMotor>().Length);
        Assert.InRange(Vector3.Distance(enemy.transform.position, player.transform.position), 0f, 2.1f);
        Assert.Equal(1, enemy.GetComponent<Animator>().GetInteger("Index"));

        AIDamage damage = enemy.GetComponent<AIDamage>();
        GameObject bone = enemy.transform.Find("Bone").gameObject;
        // Animator Index after each of eight hits: four at 2, three at 3, then 4 as the enemy
        // dies.
        int[] expected = { 2, 2, 2, 2, 3, 3, 3, 4 };
        foreach (int index in expected)
        {
            damage.DamageBy(bone);
            Assert.Equal(index, enemy.GetComponent<Animator>().GetInteger("Index"));
        }
        // The kill counts once and drops a Treasure 3 units along x from the enemy.
        Assert.Equal(1, gm.noOfEnemyKilled);
        Assert.Equal(enemy.transform.position.x + 3, GameObject.Find("Treasure(Clone)").transform.position.x);
        GameObject skin = enemy.transform.Find("Skin").gameObject;
        // The skin flips within 0.2 s as the body blinks; Index stays 4 at 1.7 s after death and
        // the enemy is destroyed by 4.2 s.
        bool shown = skin.activeSelf;
        Engine.Run(0.2f);
        Assert.NotEqual(shown, skin.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal(4, enemy.GetComponent<Animator>().GetInteger("Index"));
        Engine.Run(2.5f);
        Assert.False(enemy);
    }

    [Fact]
    public void SwordDamagesAnEnemyBoneOnlyDuringACombo()
    {
        AIMotor enemy = null;
        Collider sword = null;
        Engine.Load(() =>
        {
            LevelScene(false);
            player.gameObject.AddComponent<Invector.CharacterController.ThirdPersonController>();
            sword = Make<Collider>("Sword");
            sword.transform.parent = player.transform;
            sword.gameObject.AddComponent<Invector.CharacterController.PlayerSword>().playerCollider = player;
        });
        // The enemy is made after the load from a fresh prefab; one frame lets its components
        // start.
        enemy = ((GameObject)UnityEngine.Object.Instantiate(EnemyPrefab())).GetComponent<AIMotor>();
        Engine.Frame();
        Collider bone = enemy.GetComponentInChildren<AIBones>().GetComponent<Collider>();
        // A sword touch with no combo leaves Index at -1.
        Engine.Touch(sword, bone);
        Assert.Equal(-1, enemy.GetComponent<Animator>().GetInteger("Index"));

        // A click starts a combo, so the same touch now hits: Index 2 and one Blood effect.
        Engine.Click(new Vector2(10, 10));
        Engine.Frame();
        Engine.Touch(sword, bone);
        Assert.Equal(2, enemy.GetComponent<Animator>().GetInteger("Index"));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "Blood(Clone)");
    }

    TreasureBox Box()
    {
        // Treasure box with audio, a collider to touch and an inactive Effect child.
        TreasureBox box = Make<TreasureBox>("TreasureBox");
        box.gameObject.AddComponent<AudioSource>();
        box.gameObject.AddComponent<Collider>();
        box.effect = new GameObject("Effect");
        box.effect.transform.parent = box.transform;
        box.effect.SetActive(false);
        return box;
    }

    [Fact]
    public void TreasureTouchedByThePlayerIsCountedAnimatedShownAndGone()
    {
        PlayerPrefs.SetString("Sound", "ON");
        TreasureBox box = null;
        Engine.Load(() => { LevelScene(false); box = Box(); });
        Engine.Frame();
        GameObject effect = box.effect;
        // A box-player touch counts one treasure and destroys the box, while the effect is
        // switched on and detached so it outlives the box.
        Engine.Touch(box.GetComponent<Collider>(), player);
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("TreasureCollected"));
        Assert.False(box);
        Assert.True(effect.activeSelf);
        Assert.Null(effect.transform.parent);
        // With Sound ON, TreasureAnim's audio comes on; the HUD count shows 1 after 0.5 s and the
        // animation is gone after 1.5 s.
        Assert.True(GameObject.Find("TreasureAnim(Clone)").GetComponent<AudioSource>().enabled);
        Engine.Run(0.5f);
        Assert.Equal("1", hud.noOfTresureTxt.text);
        Engine.Run(1f);
        Assert.Null(GameObject.Find("TreasureAnim(Clone)"));
    }

    [Fact]
    public void TrainingTreasureMissionAimsAtItsCountAndCompletesAtIt()
    {
        // Training level 3 is a treasure mission: trasureBoxGroup[1] turns on and, with 11 already
        // collected, the target reads Collect - 13, so two boxes finish it.
        PlayerPrefs.SetInt("TrainingLevel", 3);
        PlayerPrefs.SetInt("TreasureCollected", 11);
        TreasureBox first = null, second = null;
        Engine.Load(() => { LevelScene(true); first = Box(); second = Box(); });
        Engine.Run(0.6f);
        Assert.Equal("TreasureBox", training.missionType);
        Assert.True(training.trasureBoxGroup[1].activeSelf);
        Assert.Equal("Collect - 13", GameObject.Find("AimPanelT(Clone)").GetComponent<AimPanel>().aimTxt.text);

        // Player-first touches also count; no counter after the first box, then after the second
        // TrainingLevel goes to 4 and the 5-second counter appears.
        Engine.Touch(player, first.GetComponent<Collider>());
        Assert.Null(Find<LevelCounter>());
        Engine.Touch(player, second.GetComponent<Collider>());
        Engine.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("TrainingLevel"));
        Assert.Equal("Quest Will Completed In 5", Find<LevelCounter>().textM.text);
    }

    [Fact]
    public void LevelFailHidesTheHudShowsKillsAndLostTreasuresAndTheBanner()
    {
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("TreasureCollected", 3);
        Engine.Load(() => { AdController(); LevelScene(false); });
        // With 1 of level 1's 2 kills, the fail page hides the HUD and reports 1/2, and the 3
        // collected treasures are reported lost and reset to 0.
        Engine.Run(4f);
        gm.noOfEnemyKilled = 1;
        gm.LoadLevelFailPage();
        Engine.Run(0.3f);
        LevelFailed failed = Find<LevelFailed>();
        Assert.False(hud.gameObject.activeSelf);
        Assert.Equal("Enemy Killed 1/2", failed.levelFailedDTxt.text);
        Assert.Equal("You Loss 3 Treasures", failed.strokTreTxt.text);
        Assert.Equal(0, PlayerPrefs.GetInt("TreasureCollected"));
        Assert.True(AdMob.bannerVisible);
        // Failing records a screen view, the SCREEN key and a Level/1/Failed event, and logs no
        // errors.
        Assert.Contains("Level Failed", Analytics.views);
        Assert.Equal("LevelFailed", Analytics.keys["SCREEN"]);
        Assert.Contains("Level/1/Failed", Analytics.events);
        Assert.Empty(Engine.Errors);
    }

    LevelComplete lc;
    ClaimPanel claim;

    /// <summary>
    /// Builds the completion screen: HUD art for taps, leaderboard and achievement art, store,
    /// amazing and page prefabs, and a claim panel and strength panel that start off screen at y
    /// -10 and slide.
    /// </summary>
    void LevelCompleteScene()
    {
        lc = Make<LevelComplete>("LevelComplete");
        lc.cam = MainCamera();
        lc.bg = Art("bg"); lc.panelUp = Art("panelUp"); lc.backBtn = Art("backBtn", 0f, 0.9f);
        lc.plusBolt = Art("plusBolt", 0.2f, 0.9f); lc.plusCoin = Art("plusCoin", 0.45f, 0.9f); lc.plusDiamond = Art("plusDiamond", 0.7f, 0.9f);
        lc.powerSymbol = Art("power"); lc.coinSymbol = Art("coin"); lc.diamondSymbol = Art("diamond");
        lc.leadGui = Art("lead", 0.1f, 0.1f); lc.achGui = Art("ach", 0.3f, 0.1f);
        lc.theTimeDetail = Make<TextMesh>("time"); lc.strokeTime = Make<TextMesh>("timeStroke");
        lc.unlockAchText = Make<TextMesh>("ach"); lc.achStrock = Make<TextMesh>("achStroke");
        lc.coinsTxt = Make<GUIText>("coins"); lc.gemsTxt = Make<GUIText>("gems");
        lc.powerStorePref = PanelPrefab("StoreCharge"); lc.coinsStorePref = PanelPrefab("StoreCoins"); lc.gemsStorePref = PanelPrefab("StoreGems");
        lc.amazingPanelPref = AmazingPrefab();
        lc.levelCompletePagePref = PanelPrefab("LevelCompletePage");
        claim = Make<ClaimPanel>("ClaimPanel");
        claim.transform.position = new Vector3(0, -10, 0);
        Slider(claim.gameObject);
        claim.lootNoTxt = Make<TextMesh>("loot"); claim.strokLootNoTxt = Make<TextMesh>("lootStroke");
        claim.CoinsAnimationPref = Engine.Prefab("Coin"); claim.timeBetweenLoadCoins = 0.1f;
        new GameObject("Panel").transform.parent = claim.transform;
        claim.strengthPanel = new GameObject("StrengthPanel");
        claim.strengthPanel.transform.position = new Vector3(0, -10, 0);
        Slider(claim.strengthPanel);
        lc.claimPanel = claim.gameObject;
    }

    [Fact]
    public void KillTargetCountsDownToLevelCompleteWhichAdvancesUnlocksAndOpensTheClaimPanel()
    {
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("CurrentLives", 2);
        // LevelComplete is registered so the level can move to it by name.
        Engine.AddScene("LevelComplete", LevelCompleteScene);
        Engine.Load(() => { AdController(); LevelScene(false); });
        Engine.Run(4f);
        // Two kills meet level 1's target; the check is called twice, the counter reads 5 seconds
        // and 5.1 s later LevelComplete is active.
        gm.noOfEnemyKilled = 2;
        gm.CheckForLevelComplete();
        gm.CheckForLevelComplete();
        Engine.Frame();
        Assert.Equal("Quest Will Completed In 5", Find<LevelCounter>().textM.text);
        Engine.Run(5.1f);
        Assert.Equal("LevelComplete", SceneManager.GetActiveScene().name);

        // Completion advances Level to 2, unlocks it, adds a life (2 to 3), awards Empire, posts
        // score 2 and records analytics, with the banner up.
        Engine.Run(0.3f);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("You Have Achieve The Medal - Empire", lc.unlockAchText.text);
        Assert.Equal("false", PlayerPrefs.GetString("IsLevelLocked2"));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLives"));
        Assert.True(AdMob.bannerVisible);
        Assert.Equal(2L, GooglePlayGames.scores["LevelReached"]);
        Assert.Contains("Empire", GooglePlayGames.achievements);
        Assert.Contains("Level Completed", Analytics.views);
        Assert.Equal("LevelCompleted", Analytics.keys["SCREEN"]);
        Assert.Contains("Level/2/Completed", Analytics.events);

        // Next shows the achievement in the amazing panel; OK slides it away and, 1.5 s later, the
        // claim panel has slid in to y 0.
        lc.SendMessage("NextEvent");
        AmazingPanel amazing = Find<AmazingPanel>();
        Assert.Equal("You Have Unlock\nOne Achievement\nEmpire", amazing.messageTxt.text);
        amazing.SendMessage("OKAmazingEvent");
        Engine.Run(1.5f);
        Assert.False(amazing);
        Assert.Equal(0f, claim.transform.position.y);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelCompleteStoresBlockNextAndItsTapsOpenLeaderboardAchievementsAndShare()
    {
        // An open charge store is expected to block Next, so no amazing panel appears.
        Engine.Load(() => { LevelCompleteScene(); AdController(); Make<ButtonEventCaller>("Buttons"); });
        Engine.Frame();
        Tap(lc.plusBolt);
        Assert.NotNull(GameObject.Find("StoreCharge(Clone)"));
        lc.SendMessage("NextEvent");
        Assert.Null(Find<AmazingPanel>());

        // Leaderboard and achievement art open the matching games screens; sharing sends one app
        // request named Creed.
        Tap(lc.leadGui);
        Assert.Equal("leaderboards", GooglePlayGames.screenShown);
        Tap(lc.achGui);
        Assert.Equal("achievements", GooglePlayGames.screenShown);
        Find<ButtonEventCaller>().SendMessage("ShareForAchivement");
        Assert.Equal(new[] { "Creed" }, FacebookService.appRequests.ToArray());
    }

    [Fact]
    public void ClaimPaysEachTreasureAndWithNoneLeftLoadsLevelSelection()
    {
        // Two treasures: after the first claim there are 10 coins, 5 gems, a count of 1 and no
        // scene change; the second brings coins to 20 and loads LevelSelection.
        PlayerPrefs.SetInt("TreasureCollected", 2);
        Engine.Load(LevelCompleteScene);
        Engine.Frame();
        Assert.Equal("2", claim.lootNoTxt.text);
        claim.SendMessage("ClaimLoot");
        Engine.Run(1.2f);
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("10", lc.coinsTxt.text);
        Assert.Equal("1", claim.lootNoTxt.text);
        Assert.Equal("", SceneManager.GetActiveScene().name);

        claim.SendMessage("ClaimLoot");
        Engine.Run(1.2f);
        Assert.Equal(20, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ClaimAfterTrainingOpensTheStrengthPanelOnce()
    {
        // After a training level the claim resets TrainingLevel to 0 and slides the strength panel
        // in instead of leaving the scene.
        PlayerPrefs.SetInt("TrainingLevel", 2);
        Engine.Load(LevelCompleteScene);
        Engine.Frame();
        claim.SendMessage("ClaimLoot");
        Engine.Run(1f);
        Assert.Equal(0, PlayerPrefs.GetInt("TrainingLevel"));
        Assert.Equal(0f, claim.strengthPanel.transform.position.y);
        Assert.Equal("", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TrainingCompletedPanelShowsStrengthAndOkLoadsLevelSelection()
    {
        // Strength 4 fills the bar to scale 1; OK then loads LevelSelection.
        PlayerPrefs.SetInt("PlayerStrength", 4);
        TrainingCompletedPanel panel = null;
        Engine.Load(() => { panel = Make<TrainingCompletedPanel>("Completed"); panel.strengthBar = new GameObject("bar"); });
        Engine.Frame();
        Assert.Equal(1f, panel.strengthBar.transform.localScale.x);
        panel.SendMessage("OKEvent");
        Engine.Frame();
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
    }
}
