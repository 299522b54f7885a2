/*
 * Switches the screen between the main menu buttons and a vehicle store panel, and creates popup
 * prefabs from Resources on first use, keeping them for later calls. ShowSelectVehicle and
 * ShowRequestBuy each instantiate their popup once, parent it under the canvas, stretch it to
 * fill, then play its show animation. HideSelctVehicle reverses the panel swap and hides the first
 * popup, so ShowSelectVehicle must have run before it. EnableBuy toggles the buy button and the
 * store panel in opposite directions.
 */
using UnityEngine;
using UnityEngine.UI;
using NorroTec;
using UnityEngine.SceneManagement;

public class SelectVehicle : MonoBehaviour
{
    [SerializeField]
    GameObject rectButtonMenu, rectStore, btnBuy;

    [SerializeField]
    AnimatorPopUpScript ui, reqestBuy;

    [SerializeField]
    RectTransform rectCanvas;

    [SerializeField]
    string path;

    public void ShowSelectVehicle()
    {
        rectButtonMenu.SetActive(false);
        rectStore.SetActive(true);

        if (ui == null)
        {
            var goui = Instantiate(Resources.Load<GameObject>(path));
            var rectgoUi = goui.GetComponent<RectTransform>();
            rectgoUi.SetParent(rectCanvas);
            // Zeroing both offsets makes the popup fill its parent's anchored area. Scale is reset
            // because SetParent keeps world scale by default, which can leave a canvas-scaled
            // local scale.
            rectgoUi.offsetMin = rectgoUi.offsetMax = Vector2.zero;
            rectgoUi.localScale = new Vector3(1, 1, 1);
            ui = goui.GetComponent<AnimatorPopUpScript>();
        }
        ui.show(true);
    }

    public void HideSelctVehicle(bool toMenu)
    {
        if(toMenu)
            rectButtonMenu.SetActive(true);

        rectStore.SetActive(false);
        ui.hide();
    }

    public void EnableBuy(bool enable)
    {
        // The two objects are kept opposite: true shows the buy button and hides the store panel.
        rectStore.SetActive(!enable);
        btnBuy.SetActive(enable);
    }

    public void ShowRequestBuy()
    {
        if (reqestBuy == null)
        {
            reqestBuy = Instantiate(Resources.Load<GameObject>("UI/RequestBuy")).GetComponent<AnimatorPopUpScript>();
            var rectgoUi = reqestBuy.GetComponent<RectTransform>();
            rectgoUi.SetParent(rectCanvas);
            rectgoUi.offsetMin = rectgoUi.offsetMax = Vector2.zero;
            rectgoUi.localScale = new Vector3(1, 1, 1);
        }

        reqestBuy.show(true);
    }

}
