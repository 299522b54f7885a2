/*
 * Lets the player page through items shown one at a time and buy the current one with coins. Awake
 * fills each item from the config at the same index and records its unlock state. It then restores
 * the saved selection from PlayerPrefs, falling back to the last unlocked index, and a coroutine
 * shows that item after a short real-time delay. Next and previous hide the current item, step the
 * index and show the new one through a coroutine, while the processing flag blocks clicks until it
 * ends. Purchases run when the global OnClickYes event fires, and the selection is saved again on
 * destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NorroTec;
using UnityEngine;

public class SelectVehicleInterface : MonoBehaviour
{

    /// <summary>
    /// Only chooses which analytics event a successful purchase posts.
    /// </summary>
    [SerializeField]
    bool isVehicle;

    [SerializeField]
    SelectVehicle selectVehicle;
    /// <summary>
    /// These three lists are read in parallel by the same index, so each needs at least as many
    /// entries as listVehicles.
    /// </summary>
    public List<ItemVehicle> listVehicles;
    public List<SelectVehicleConfig> selectVehicleConfigs;
    public List<StatusOnOff> listStatus;

    public int currentIdVehicle;
    /// <summary>
    /// True while a show coroutine runs; next and previous clicks are ignored until it clears.
    /// </summary>
    bool processing;
    int count;

    [SerializeField]
    string idSelect;

    Action<object> _OnClickYes;

    /// <summary>
    /// Last index whose item reported unlocked in Awake; it stays 0 if none did.
    /// </summary>
    int idIndexMax;

    void OnClickYes()
    {
        // Every registered instance receives the event, so inactive ones skip the purchase.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (CoinManager.Instance.CheckBeforeBuy(selectVehicleConfigs[currentIdVehicle].price))
        {
            listVehicles[currentIdVehicle].UnlockItem();
            selectVehicle.EnableBuy(false);
            CoinManager.Instance.MinnusCoin(selectVehicleConfigs[currentIdVehicle].price);
            selectVehicleConfigs[currentIdVehicle].unlocked = true;
            if (isVehicle)
            {
                // The event receives a 1-based position, e.g. index 2 posts 3.
                FBManagerEvent.Instance.PostBuyUnlockVehicle(currentIdVehicle + 1, selectVehicleConfigs[currentIdVehicle].price);
            }
            else
            {
                FBManagerEvent.Instance.PostBuyUnlockLevel(currentIdVehicle + 1, selectVehicleConfigs[currentIdVehicle].price);
            }
        }
        else
        {
            CoinManager.Instance.showNotEnoughCoin();
            selectVehicle.EnableBuy(true);
        }
    }

    private void Start()
    {
        _OnClickYes = (param) => { OnClickYes(); };
        EventDispatcher.Instance.RegisterListener(EventID.OnClickYes, _OnClickYes);
    }

    void OnEnable()
    {
        // Awake runs before OnEnable, so the first call already sees the restored selection.
        selectVehicle.EnableBuy((!selectVehicleConfigs[currentIdVehicle].unlocked));
    }

    void Awake()
    {
        count = listVehicles.Count;

        for (int i = 0; i < count; i++)
        {
            var unlocked = listVehicles[i].SetInfo(selectVehicleConfigs[i].nameVehicle, selectVehicleConfigs[i].price);
            selectVehicleConfigs[i].unlocked = unlocked;
            if (unlocked)
            {
                idIndexMax = i;
            }
            listStatus[i]._SetStatus(false);
        }
        processing = true;
        currentIdVehicle = PlayerPrefs.GetInt(idSelect, 0);
        // A saved index pointing at a locked item, e.g. saved 4 with only 0 to 2 unlocked, becomes
        // 2.
        if (!selectVehicleConfigs[currentIdVehicle].unlocked)
        {
            currentIdVehicle = idIndexMax;
        }
        StartCoroutine(delayShowVehicleNormal());
    }

    IEnumerator delayShowVehicleNormal()
    {
        // Real-time waits are unaffected by Time.timeScale, so this still runs while the game is
        // paused.
        yield return new WaitForSecondsRealtime(0.25f);
        listVehicles[currentIdVehicle].ShowVehicle();
        PlayerPrefs.SetInt(idSelect, currentIdVehicle);
        selectVehicle.EnableBuy((!selectVehicleConfigs[currentIdVehicle].unlocked));
        listStatus[currentIdVehicle]._SetStatus(true);
        yield return new WaitForSecondsRealtime(0.1f);
        processing = false;
    }

    IEnumerator delayShowVehicle()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        listVehicles[currentIdVehicle].ShowVehicle();
        PlayerPrefs.SetInt(idSelect, currentIdVehicle);
        selectVehicle.EnableBuy((!selectVehicleConfigs[currentIdVehicle].unlocked));
        listStatus[currentIdVehicle]._SetStatus(true);
        yield return new WaitForSecondsRealtime(0.1f);
        processing = false;
    }

    public void OnClickNext()
    {
        // Stops at the last item instead of wrapping.
        if (currentIdVehicle == count - 1)
        {
            return;
        }
        if (processing)
        {
            return;
        }
        processing = true;
        listVehicles[currentIdVehicle].HideVehicle_Next();
        listStatus[currentIdVehicle]._SetStatus(false);
        currentIdVehicle++;
        if (currentIdVehicle >= count)
        {
            currentIdVehicle = 0;
        }
        StartCoroutine(delayShowVehicle());
    }

    public void OnClickPreview()
    {
        // Stops at the first item.
        if (currentIdVehicle == 0)
        {
            return;
        }
        if (processing)
        {
            return;
        }
        processing = true;
        listVehicles[currentIdVehicle].HideVehicle_Pre();
        listStatus[currentIdVehicle]._SetStatus(false);
        currentIdVehicle--;
        StartCoroutine(delayShowVehicle());
    }

    public void OnClickBack(bool toMenu)
    {
        selectVehicle.HideSelctVehicle(toMenu);
    }

    public void OnDestroy()
    {
        PlayerPrefs.SetInt(idSelect, currentIdVehicle);
        PlayerPrefs.Save();
        EventDispatcher.Instance.RemoveListener(EventID.OnClickYes, _OnClickYes);
    }
}
