/*
 * Drives the main menu through the test engine. One test launches PrefSetUpManager twice to check
 * first-run defaults and that a later launch leaves saved values alone. One builds a menu scene
 * and checks art sizing, menu music, ad and analytics side effects and the Play tap. One sends
 * SoundManager toggles and checks the in-game and menu music objects against them. The tests share
 * state only through PlayerPrefs and the static fakes they assert on.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    Menu menu;

    /// <summary>
    /// Builds the scene the menu test registers: Art's two numbers place each texture, and the Menu
    /// fields are wired by hand before the scene starts.
    /// </summary>
    void MenuScene()
    {
        AdController();
        MainCamera();
        Make<PrefSetUpManager>("PrefSetUpManager");
        menu = Make<Menu>("Menu");
        menu.bgMenu = Art("bgMenu");
        menu.samuraicreed = Art("title", 0.1f, 0.7f);
        menu.riseofGui = Art("subtitle", 0.3f, 0.55f);
        menu.playbtn = Art("playbtn", 0.35f, 0.2f);
    }

    [Fact]
    public void FirstLaunchStoresDefaultsAndASecondLaunchKeepsProgress()
    {
        Engine.Load(() => Make<PrefSetUpManager>("PrefSetUpManager"));
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLives"));
        Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
        Assert.Equal("ON", PlayerPrefs.GetString("Music"));
        // Each cooldown timer must parse as a date no later than now, so a first launch starts
        // with every timer already expired.
        foreach (string timer in new[] { "FreeLootNextTime", "DailyLootNextTime", "TrainingNextTime", "DailyChallengeNextTime" })
            Assert.True(Convert.ToDateTime(PlayerPrefs.GetString(timer)) <= DateTime.Now);

        // Changing two values and loading again checks that the second launch keeps them rather
        // than resetting them to 4 lives and music ON.
        PlayerPrefs.SetInt("CurrentLives", 1);
        PlayerPrefs.SetString("Music", "OFF");
        Engine.Load(() => Make<PrefSetUpManager>("PrefSetUpManager"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLives"));
        Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
    }

    [Fact]
    public void MenuSizesItsArtPlaysMusicAsksForAnAdAndPlayLoadsLevelSelection()
    {
        // At 1920x1200 the background must fill the width exactly and the play button must come
        // out 603 pixels wide, which pins down the scaling the menu applies.
        Screen.SetResolution(1920, 1200, true);
        Engine.AddScene("Menu", MenuScene);
        SceneManager.LoadScene("Menu");
        Engine.Run(1f);

        Assert.Equal(1920f, menu.bgMenu.pixelInset.width);
        Assert.Equal(603f, menu.playbtn.pixelInset.width);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<MenuBgSound>());
        Assert.Contains("Menu", Analytics.views);
        Assert.True(Logged("At Menu c"));

        // Reloading the menu must not add a second MenuBgSound, so the music object stays a single
        // instance across scene loads.
        SceneManager.LoadScene("Menu");
        Engine.Run(0.5f);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<MenuBgSound>());

        // The tap must switch the active scene at once, since the assert follows without running a
        // frame.
        Tap(menu.playbtn);
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SoundManagerTogglesSoundAndMusicAndTheMusicObeysIt()
    {
        PlayerPrefs.SetString("Sound", "ON");
        PlayerPrefs.SetString("Music", "ON");
        SoundManager sound = null;
        Engine.Load(() =>
        {
            MainCamera();
            Make<InGameMusicController>("InGameBg");
            sound = Make<SoundManager>("Sound");
            sound.soundRen = Make<SpriteRenderer>("soundIcon");
            sound.musicREn = Make<SpriteRenderer>("musicIcon");
            sound.soundOn = new Sprite(); sound.soundOff = new Sprite(); sound.musicOn = new Sprite(); sound.musicOff = new Sprite();
        });
        Assert.Same(sound.soundOn, sound.soundRen.sprite);
        Assert.Same(sound.musicOn, sound.musicREn.sprite);

        // Both toggles are sent before one frame runs; after it both icons show off and the
        // in-game music object is gone.
        sound.SendMessage("SwitchSound");
        sound.SendMessage("SwitchMusic");
        Engine.Frame();
        Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
        Assert.Same(sound.soundOff, sound.soundRen.sprite);
        Assert.Same(sound.musicOff, sound.musicREn.sprite);
        Assert.Null(Find<InGameMusicController>());

        // With music off, freshly spawned menu and in-game music prefabs must remove themselves
        // within one frame.
        UnityEngine.Object.Instantiate(Resources.Load("MenuBg"));
        UnityEngine.Object.Instantiate(Resources.Load("InGameBg"));
        Engine.Frame();
        Assert.Null(Find<MenuBgSound>());
        Assert.Null(Find<InGameMusicController>());

        // Toggling back saves ON and swaps the icon immediately, with no frame in between.
        sound.SendMessage("SwitchMusic");
        Assert.Equal("ON", PlayerPrefs.GetString("Music"));
        Assert.Same(sound.musicOn, sound.musicREn.sprite);
    }
}
