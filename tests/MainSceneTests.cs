/*
 * Checks the main scene through what a player sees: each test builds a fresh scene from Load at
 * 1080x2160, taps buttons by name and compares the printed Screen text. xUnit makes a new instance
 * per test, and Dispose destroys the scene so the next test's Instance lookups find only its own
 * managers.
 */
using UnityEngine;
using Xunit;

public class MainSceneTests : System.IDisposable
{
    private GameObject m_Root = MainScene.Load("1080x2160");
    private StatsManager m_StatsManager = SingletonMB<StatsManager>.Instance;

    public void Dispose() => GameObject.Destroy(m_Root);

    private string screen => MainScene.Screen(m_Root);

    private bool Tap(string _Name) => MainScene.Tap(m_Root, _Name);

    [Fact]
    public void CameraKeepsTheWidth()
    {
        Assert.Contains("Camera: size 5.99625\n", screen);
    }

    [Fact]
    public void CurrencyButtonsPayWhileTheCurrencyLasts()
    {
        // Currency from 1000: x2 costs 200 (800, multiplier 2), Timewarp costs 100 and adds 25 × 4
        // × 2 = 200 (900), and minus 750 leaves 150, too little for x2 but enough for Timewarp.
        Tap("x2");
        Tap("Timewarp");
        m_StatsManager.AddCurrency(-750);
        Assert.Contains("Currency: 150\n", screen);
        Assert.Contains("x2: 200 (disabled)\n  Timewarp: 100\n", screen);
        // Tap passes over disabled buttons, so it reports nothing tapped.
        Assert.False(Tap("x2"));
    }

    [Fact]
    public void GemsShowsTheStorePriceAndPaysNothing()
    {
        // Load's PurchaseDelegate registers anew, which empties the stub's prices, so the text
        // starts blank until OpenStore supplies them.
        Assert.Contains("Gems: \n", screen);
        VoodooSauce.OpenStore(new Dictionary<string, string> { { "gems", "$0.99" } });
        Tap("Gems");
        // The stub's Purchase does nothing, so the currency is unchanged.
        Assert.Contains("Currency: 1000\n", screen);
        Assert.Contains("Gems: $0.99\n", screen);
    }

    [Fact]
    public void SkinShopSelectsAndBuysOnConfirmation()
    {
        Tap("Skins");
        Tap("Revolver");
        Tap("Rifle");
        Assert.Contains("Revolver\n        Selected\n      Shotgun (disabled)\n      Rifle\n        Price: 300", screen);
        Assert.Contains("Are you sure", screen);
        Tap("No");
        Assert.Equal(1000, m_StatsManager.currency);
        Tap("Rifle");
        Tap("Yes");
        // Confirming takes the Rifle's 300 from 1000.
        Assert.Contains("Currency: 700\n", screen);
        Assert.Contains("Rifle\n        Selected\n      Laser (disabled)", screen);
        Assert.DoesNotContain("Confirmation", screen);
    }

    [Fact]
    public void SkinUnlockedViewReturnsOrEquips()
    {
        SkinUnlockedView skinUnlockedView = SingletonMB<SkinUnlockedView>.Instance;
        // Index 1 of the buyable guns is the Laser.
        skinUnlockedView.Define(SingletonMB<GameManager>.Instance.buyableGuns[1]);
        skinUnlockedView.gameObject.SetActive(true);
        Assert.Contains("Preview\n      Laser", screen);
        Tap("Return");
        Assert.Contains("Reward", screen);
        skinUnlockedView.gameObject.SetActive(true);
        Tap("Equip");
        Assert.DoesNotContain("Preview", screen);
        Assert.Equal("Laser", m_StatsManager.selectedGun);
    }

    [Fact]
    public void ProgressionBarShowsTheGunAndThePercent()
    {
        ProgressionView progressionView = SingletonMB<ProgressionView>.Instance;
        Sprite sprite = new Sprite();
        progressionView.EnableProgressionBar(true, sprite);
        progressionView.SetProgressionPercent(0.456f);
        Assert.Contains("Percent: 46%", screen);
        Assert.Same(sprite, progressionView.m_GunImage.sprite);
        Assert.Equal(0.456f, progressionView.m_FillBar.fillAmount);
    }
}
