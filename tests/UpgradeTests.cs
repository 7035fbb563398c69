/*
 * Covers gem purchases on the upgrade page. Each upgrader is built by hand next to an UpgradePage
 * whose gem label must follow every spend. Tests seed Gems and the level keys in PlayerPrefs
 * before loading, then assert saved levels, labels, bar fills and the Amazing panel. The last test
 * checks how fast ComboFillByTime drains at each saved level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests : GameTest
{
    UpgradePage page;

    /// <summary>
    /// Shared page setup; the upgraders are expected to refresh its gem label after a purchase.
    /// </summary>
    void Page()
    {
        page = Make<UpgradePage>("UpgradePage");
        page.coinsTxt = Make<GUIText>("coins");
        page.gemsTxt = Make<GUIText>("gems");
    }

    [Fact]
    public void ComboUpgraderPaysGemsLevelsUpToTheCapAndRefreshesTheBalance()
    {
        PlayerPrefs.SetInt("Gems", 100);
        ComboUpgrader combo = null;
        Engine.Load(() =>
        {
            Page();
            combo = Make<ComboUpgrader>("Combo");
            combo.priceText = Make<TextMesh>("price"); combo.stockPriceTxt = Make<TextMesh>("stroke");
            combo.levelText = Make<TextMesh>("level"); combo.strockLevelTxt = Make<TextMesh>("levelStroke");
            combo.barElement = new[] { new GameObject("bar1"), new GameObject("bar2"), new GameObject("bar3") };
            combo.comboNo = 1;
            combo.amazingPanelPref = AmazingPrefab();
        });
        // An unset ComboUpgrade1 is saved as level 1, showing a price of 20 with the second bar
        // off.
        Engine.Frame();
        Assert.Equal("100", page.gemsTxt.text);
        Assert.Equal(1, PlayerPrefs.GetInt("ComboUpgrade1"));
        Assert.Equal("Level 3/1", combo.levelText.text);
        Assert.Equal("20", combo.priceText.text);
        Assert.False(combo.barElement[1].activeSelf);

        // One upgrade costs 20 gems, moves to level 2, lights the second bar and opens the Amazing
        // panel with the new level.
        combo.UpgradeCombo();
        Assert.Equal(80, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("80", page.gemsTxt.text);
        Assert.Equal("Level 3/2", combo.levelText.text);
        Assert.True(combo.barElement[1].activeSelf);
        AmazingPanel amazing = Find<AmazingPanel>();
        Assert.Equal("You Have Upgrade To \nLevel 2", amazing.messageTxt.text);

        // While the panel is open, a further upgrade is refused. After dismissing it and waiting
        // 1.5 s, two more calls leave 40 gems and level 3 of 3, with the price label cleared.
        combo.UpgradeCombo();
        Assert.Equal(80, PlayerPrefs.GetInt("Gems"));
        amazing.SendMessage("OKAmazingEvent");
        Engine.Run(1.5f);
        combo.UpgradeCombo();
        combo.UpgradeCombo();
        Assert.Equal(40, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("Level 3/3", combo.levelText.text);
        Assert.Equal("", combo.priceText.text);
    }

    [Fact]
    public void ComboTimeUpgraderRefusesShortGemsAndShowsMaxedAtTheCap()
    {
        PlayerPrefs.SetInt("Gems", 3);
        PlayerPrefs.SetInt("Combo2TimeLevel", 3);
        ComboTimeUpgrader time = null;
        Engine.Load(() =>
        {
            Page();
            time = Make<ComboTimeUpgrader>("ComboTime");
            time.priceText = Make<Text>("price"); time.PricestrockTxt = Make<Text>("stroke");
            time.barElement = Make<Image>("bar"); time.buttonGreenBar = Make<Image>("green");
            time.comboNo = 2;
            time.amazingPanelPref = AmazingPrefab();
        });
        Engine.Frame();
        // Level 3 fills three quarters of the bar, and with only 3 gems the upgrade is refused.
        Assert.Equal(0.75f, time.barElement.fillAmount);
        time.UpdateComboTime();
        Assert.Equal(3, PlayerPrefs.GetInt("Combo2TimeLevel"));

        // With 40 gems it reaches level 4, the cap: 35 gems are spent, the label reads Maxed, the
        // green bar is disabled and the bar is full.
        PlayerPrefs.SetInt("Gems", 40);
        time.UpdateComboTime();
        Assert.Equal(4, PlayerPrefs.GetInt("Combo2TimeLevel"));
        Assert.Equal("5", page.gemsTxt.text);
        Assert.Equal("Maxed", time.priceText.text);
        Assert.False(time.buttonGreenBar.enabled);
        Assert.Equal(1f, time.barElement.fillAmount);
    }

    [Fact]
    public void StrengthUpgraderWaitsForAnOpenStoreThenPaysAndPlayLoadsTheLevel()
    {
        PlayerPrefs.SetInt("Gems", 30);
        PlayerPrefs.SetInt("PlayerStrength", 1);
        StrengthTimeUpgrader strength = null;
        GameObject store = null;
        Engine.Load(() =>
        {
            Page();
            strength = Make<StrengthTimeUpgrader>("Strength");
            strength.priceText = Make<Text>("price"); strength.PricestrockTxt = Make<Text>("stroke");
            strength.barElement = Make<Image>("bar"); strength.buttonGreenBar = Make<Image>("green");
            strength.amazingPanelPref = AmazingPrefab();
            store = Make<StorePanel>("StoreGems").gameObject;
        });
        Engine.Frame();
        // While a StoreGems panel exists the upgrade is refused. Once the panel is destroyed and a
        // frame passes, the upgrade costs 10 gems, raises strength to 2 and shows the next price
        // of 20 with half the bar filled.
        strength.UpdateStrength();
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerStrength"));

        UnityEngine.Object.Destroy(store);
        Engine.Frame();
        strength.UpdateStrength();
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerStrength"));
        Assert.Equal("20", page.gemsTxt.text);
        Assert.Equal("20", strength.priceText.text);
        Assert.Equal(0.5f, strength.barElement.fillAmount);

        // PlayEvent loads GamePlay within one frame.
        page.SendMessage("PlayEvent");
        Engine.Frame();
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ComboBarDrainsFasterAtAHigherComboTimeLevel()
    {
        // Level 0 drains about 5 to 15 percent in half a second and level 3 about 25 to 40
        // percent, and the fast bar is empty after 3.5 s.
        PlayerPrefs.SetInt("Combo1TimeLevel", 0);
        PlayerPrefs.SetInt("Combo2TimeLevel", 3);
        ComboFillByTime slow = null, fast = null;
        Engine.Load(() =>
        {
            slow = Make<ComboFillByTime>("Combo1");
            slow.theFillImage = Make<Image>("fill1"); slow.prefString = "Combo1TimeLevel";
            fast = Make<ComboFillByTime>("Combo2");
            fast.theFillImage = Make<Image>("fill2"); fast.prefString = "Combo2TimeLevel";
        });
        Engine.Run(0.5f);
        Assert.InRange(slow.theFillImage.fillAmount, 0.85f, 0.95f);
        Assert.InRange(fast.theFillImage.fillAmount, 0.6f, 0.75f);
        Engine.Run(3f);
        Assert.Equal(0f, fast.theFillImage.fillAmount);
    }
}
