/*
 * Sets up the shop's vehicle buttons, handles buying and choosing vehicles, and opens or closes
 * the shop panel. Awake fills each button with its name, price and index, and Start marks the
 * saved vehicle as current before building it. Buying spends coins, unlocks the button and saves
 * the index. Choosing deselects the other buttons, rebuilds the vehicle and closes the shop.
 * Showing the shop pauses the game and hiding it unpauses, with game buttons restored after a
 * short real-time delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShopVehiclesManager : MonoBehaviour
{
    public AnimatorPopUpScript shopUI;
    public GameControl gameControl;
    public GameObject content;
    public string[] NAMES;
    public int[] _PRICES;
    [HideInInspector]
    public ProductScript[] btnsVehicle;
    public VehiclesManager vehiclesManager;

    void Awake ()
    {
        // The position in this array is the product index, so NAMES and _PRICES need at least as
        // many entries, in the same child order.
        btnsVehicle = content.GetComponentsInChildren<ProductScript>();
        for (int a = 0; a < btnsVehicle.Length; a++)
        {
            btnsVehicle[a].setInfo(NAMES[a], _PRICES[a], a, this);
        }
    }

    private void Start()
    {
        // Start runs after every Awake, so each button already has its info here.
        int indexVehicle = Logic.VehicleIndex;
        for (int a = 0; a < btnsVehicle.Length; a++)
        {
            if (a != indexVehicle)
                btnsVehicle[a].DisableCurrent();
            else
                btnsVehicle[a].ActiveSkinStart();
        }

        vehiclesManager._CreateVehicle();
    }

    public void BuyProduct(int indexProduct)
    {

        if (!CoinManager.Instance.CheckBeforeBuy(_PRICES[indexProduct]))
        {
            CoinManager.Instance.showNotEnoughCoin();
            return;
        }

      

        // The event gets a 1-based number, so product 0 is sent as 1.
        FBManagerEvent.Instance.PostBuyUnlockVehicle(indexProduct + 1, _PRICES[indexProduct]);

        CoinManager.Instance.MinnusCoin(_PRICES[indexProduct]);
        btnsVehicle[indexProduct].UnlockButton();

        // Buying saves the index but does not rebuild the vehicle; only Start and ActiveProduct
        // call _CreateVehicle.
        Logic.VehicleIndex = indexProduct;
    }

    public void ActiveProduct(int indexProduct)
    {
        for (int a = 0; a < btnsVehicle.Length; a++)
        {
            if (a != indexProduct)
                btnsVehicle[a].DisableCurrent();
        }
        // The saved index is set before _CreateVehicle is called.
        Logic.VehicleIndex = indexProduct;
        vehiclesManager._CreateVehicle();

        HideShopUI();
    }



    #region SHOW-HIDE SHOP
    public void ShowShopUI()
    {
        gameControl.HideButtonsUI();
        gameControl.HideButtonsControl();
        StartCoroutine(delayShowShopUI());
        Logic.PAUSE();
    }

    public void HideShopUI()
    {
        shopUI.hide();
        CoinManager.Instance.HideCoinHUD(false);
        StartCoroutine(delayHideShopUI());
        Logic.UNPAUSE();
    }

    IEnumerator delayShowShopUI()
    {
        // The panel is turned on at the end of the frame, and the coin HUD follows 0.25 s later in
        // real time, so a zero Time.timeScale does not stall it.
        yield return new WaitForEndOfFrame();
        shopUI.gameObject.SetActive(true);
        shopUI.show(true);
        yield return new WaitForSecondsRealtime(0.25f);
        CoinManager.Instance.ShowCoinHUD();
    }

    IEnumerator delayHideShopUI()
    {
        // The game buttons come back 0.25 s of real time after hiding starts.
        yield return new WaitForSecondsRealtime(0.25f);
        gameControl.ShowButtonsUI();
        gameControl.ShowButtonsControl();
    }
    #endregion
}
