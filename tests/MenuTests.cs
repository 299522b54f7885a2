/*
 * Tests for the menu and the shop. Each test builds a menu or level scene, steps the engine once
 * so the scene reads the saved coins, then calls the UI click handlers directly. It checks saved
 * coins and unlocks, logged purchase events, Time.timeScale and which objects are active.
 * Engine.Run lets delayed panels open or close between the checks.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Coins must be saved before the build and the first Step, because the scene reads them then.
    /// Returns the mode entries under the ModeManager's content.
    /// </summary>
    static ProductCustom[] Menu(int coins)
    {
        PlayerPrefs.SetInt("COINS", coins);
        Scenes.BuildMenu();
        Engine.Step();
        return Find<ModeManager>().content.GetComponentsInChildren<ProductCustom>();
    }

    [Fact]
    public void LockedModeIsBoughtAndAnOpenModeStartsTheLevel()
    {
        var art = new Sprite();
        // The art is registered before the build, so the locked mode starts with no sprite and
        // only gets this one once it is bought.
        Resources.Register("SelectMode/Level_Mode_Mode2", art);
        var modes = Menu(100);
        Assert.Equal(new[] { "Desert", "Night" }, modes.Select(m => m.textName.text));
        Assert.Equal("200", modes[1].textPrice.text);
        Assert.Null(modes[1].image.sprite);
        modes[1].OnClick();
        Assert.True(Find<CoinManager>().notEnoughCoin.gameObject.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("COINS"));
        Assert.Empty(FB.events);
        // A click with too few coins changes nothing and logs no event. Raising the coins to 500
        // and clicking again pays 200, leaving 300.
        PlayerPrefs.SetInt("COINS", 500);
        modes[1].OnClick();
        Assert.Equal(300, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(("BuyUnlockLevel", 200f), (FB.events[0].name, FB.events[0].valueToSum));
        Assert.Equal(2, FB.events[0].parameters["number"]);
        Assert.Same(art, modes[1].image.sprite);
        // The buying click only unlocks. It takes a further click on the now-open mode to start
        // it: the second mode sets mapIndex 1 and asks for scene 2, the same number its purchase
        // event carried.
        Assert.Equal(-1, SceneManager.requestedScene);
        modes[1].OnClick();
        Assert.Equal(1, Logic.mapIndex);
        Assert.Equal(2, SceneManager.requestedScene);
        Assert.False(Find<SoundAndMusicPower>().bgMusic.isPlaying);
    }

    [Fact]
    public void ShopPausesBuysAndSwitchesTheVehicle()
    {
        PlayerPrefs.SetInt("COINS", 100);
        Scenes.BuildLevel();
        Engine.Step();
        var shop = Find<ShopVehiclesManager>();
        var game = Find<GameControl>();
        var coins = Find<CoinManager>();
        var buttons = shop.btnsVehicle;
        Assert.True(buttons[0].currentIcon.activeSelf);
        Assert.False(buttons[1].currentIcon.activeSelf);
        Assert.True(buttons[1].lockIcon.activeSelf);
        shop.ShowShopUI();
        Assert.False(game.buttonsUI.activeSelf || game.buttonsControl.activeSelf);
        // Time stops at once, but the shop and coin HUD appear only after some running.
        Assert.Equal(0, Time.timeScale);
        Engine.Run(0.3f);
        Assert.True(shop.shopUI.gameObject.activeSelf && coins.coinHUD.activeSelf);
        buttons[1].OnClick();
        Assert.True(coins.notEnoughCoin.gameObject.activeSelf);
        Assert.True(buttons[1].lockIcon.activeSelf);
        PlayerPrefs.SetInt("COINS", 500);
        buttons[1].OnClick();
        Assert.Equal(200, PlayerPrefs.GetInt("COINS"));
        Assert.False(buttons[1].lockIcon.activeSelf);
        // The purchase already sets the vehicle index. The vehicle itself is replaced only by the
        // next click on the owned button, followed by a Step.
        Assert.Equal(1, Logic.VehicleIndex);
        Assert.Equal(("BuyUnlockVehicle", 300f), (FB.events.Single().name, FB.events.Single().valueToSum));
        buttons[1].OnClick();
        Engine.Step();
        Assert.StartsWith("Tank", Find<VehiclesManager>().current.name);
        Assert.Equal(1, Count<BazookaScript>());
        Assert.True(buttons[1].currentIcon.activeSelf);
        Assert.False(buttons[0].currentIcon.activeSelf);
        Assert.False(shop.shopUI.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.3f);
        Assert.True(game.buttonsUI.activeSelf && game.buttonsControl.activeSelf);
        Logic.PAUSE();
        new GameObject("Continue").AddComponent<ButtonCC>().OnClick();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SelectListStepsWithoutWrappingAndGoesBack()
    {
        Menu(0);
        var select = Object.FindObjectsOfType<SelectVehicle>()[0];
        select.ShowSelectVehicle();
        Engine.Run(0.4f);
        var list = Find<SelectVehicleInterface>();
        var buy = Get<GameObject>(select, "btnBuy");
        Assert.True(list.listVehicles[0].gameObject.activeSelf && list.listStatus[0].On.activeSelf);
        Assert.False(buy.activeSelf);
        list.OnClickPreview();
        // The old vehicle hides at once, and the next one shows after 0.25 s. Its buy button is
        // visible because that vehicle is still locked.
        list.OnClickNext();
        Assert.False(list.listVehicles[0].gameObject.activeSelf || list.listStatus[0].On.activeSelf);
        Engine.Run(0.25f);
        Assert.True(list.listVehicles[1].gameObject.activeSelf && list.listStatus[1].On.activeSelf);
        Assert.True(buy.activeSelf);
        list.OnClickNext();
        Engine.Run(0.25f);
        // A third Next from index 0 leaves the list at 2 instead of wrapping back to 0.
        list.OnClickNext();
        Engine.Run(0.25f);
        Assert.Equal(2, list.currentIdVehicle);
        list.OnClickBack(false);
        Assert.False(Get<GameObject>(select, "rectButtonMenu").activeSelf || list.isActiveAndEnabled);
        select.ShowSelectVehicle();
        // Reopening reuses the existing list rather than building a second one.
        Assert.Equal(1, Count<SelectVehicleInterface>());
        list.OnClickBack(true);
        Assert.True(Get<GameObject>(select, "rectButtonMenu").activeSelf);
        Assert.False(Get<GameObject>(select, "rectStore").activeSelf);
    }

    [Fact]
    public void RequestYesBuysForTheListOnScreenAndTheChoiceIsKept()
    {
        Menu(150);
        var selects = Object.FindObjectsOfType<SelectVehicle>();
        // The second selector is opened and closed first, so the purchase must go to the first
        // selector's list, whose buy button is checked.
        selects[1].ShowSelectVehicle();
        selects[1].HideSelctVehicle(false);
        selects[0].ShowSelectVehicle();
        Engine.Run(0.4f);
        var list = Find<SelectVehicleInterface>();
        list.OnClickNext();
        Engine.Run(0.25f);
        selects[0].ShowRequestBuy();
        var yes = Find<RequestBuyYes>();
        yes.OnClick();
        // The vehicle at index 1 costs 100, so 150 coins leave 50. At index 2 the remaining 50 are
        // too few, and the buy button stays shown.
        Assert.Equal(50, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(1, PlayerPrefs.GetInt("UNLOCK_Tank"));
        Assert.False(Get<GameObject>(selects[0], "btnBuy").activeSelf);
        Assert.Equal(("BuyUnlockVehicle", 100f), (FB.events.Single().name, FB.events.Single().valueToSum));
        list.OnClickNext();
        Engine.Run(0.25f);
        selects[0].ShowRequestBuy();
        yes.OnClick();
        Assert.True(Find<CoinManager>().notEnoughCoin.gameObject.activeSelf);
        Assert.True(Get<GameObject>(selects[0], "btnBuy").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("UI/SelectVehicle"));

        // Unlike the constructor, this reset is not followed by PlayerPrefs.DeleteAll, so the
        // rebuilt menu starts from the values saved above. It reopens at index 1, not at the saved
        // 2.
        Engine.Reset();
        Menu(0);
        Object.FindObjectsOfType<SelectVehicle>()[0].ShowSelectVehicle();
        Assert.Equal(1, Find<SelectVehicleInterface>().currentIdVehicle);
    }

    [Fact]
    public void WatchVideoPanelPausesAndRestores()
    {
        Menu(0);
        var watch = Find<WatchVideoUnityADS>();
        var coins = Find<CoinManager>();
        var options = StartManager.Instance.buttonsOptions;
        watch.showPanelWatchVideo();
        Assert.True(watch.panelWatch.gameObject.activeSelf && coins.coinHUD.activeSelf && Logic.isPause);
        Assert.Equal(0, Time.timeScale);
        Assert.False(options.activeSelf);
        watch.HidePanelWatchVideo();
        Assert.False(watch.panelWatch.gameObject.activeSelf || coins.coinHUD.activeSelf || Logic.isPause);
        Assert.Equal(1, Time.timeScale);
        Assert.True(options.activeSelf);

        // With no StartManager instance, the options step is skipped, and pause, timeScale and
        // panels are still restored.
        StartManager.Instance = null;
        watch.showPanelWatchVideo();
        watch.HidePanelWatchVideo();
        Assert.False(watch.panelWatch.gameObject.activeSelf || coins.coinHUD.activeSelf || Logic.isPause);
        Assert.Equal(1, Time.timeScale);
    }
}
