/*
 * Builds the mode-selection list, charges coins to unlock a mode, and records the chosen mode
 * before loading the level scene. Each content child is set up from the same index in MODENAMES
 * and PRICES.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModeManager : MonoBehaviour
{
    //NOTE : Just public, re khoi vao inspect de xu ly
    public string[] MODENAMES;
    public int[] PRICES;

    [Header("================================")]
    //All button in List Levels
    public Transform content;
    //Store buttonProduct level
    private ProductCustom[] btnsMode;

    private string pathPrefix = "SelectMode/Level_Mode_Mode";

    void Awake()
    {
        if(btnsMode == null)
        {
            btnsMode = new ProductCustom[content.childCount];
        }
        // Both arrays need at least content.childCount entries; child i loads sprites with suffix
        // i+1, so the first child uses Level_Mode_Mode1 and Level_Mode_Mode1_Lock.
        for (int i = 0; i < content.childCount; i++)
        {
            btnsMode[i] = content.GetChild(i).GetComponent<ProductCustom>();
            btnsMode[i].setInfo(MODENAMES[i], PRICES[i], i, this, Resources.Load<Sprite>(pathPrefix + (i + 1)), Resources.Load<Sprite>(pathPrefix + (i + 1) + "_Lock"));
        }
    }

    public void OnUnlockMode(int indexMode)
    {
        // A short balance stops here, before any event is posted or coins are taken.
        if (CoinManager.Instance.CheckBeforeBuy(PRICES[indexMode]) == false)
        {
            CoinManager.Instance.showNotEnoughCoin();
            return;
        }
        FBManagerEvent.Instance.PostBuyUnlockLevel(indexMode + 1, PRICES[indexMode]);
        //tru tien de hop ly
        CoinManager.Instance.MinnusCoin(PRICES[indexMode]);
        btnsMode[indexMode].UnlockButton();

    }

    public void OnClickMode(int indexMode)
    {
        SoundAndMusicPower.Instance.StopBgMusic();
        Logic.INTRO = false;
        //Set index to currentLevel
        Logic.mapIndex = indexMode;
        CoinManager.Instance.LoadLevels(2);
    }
}
