using NorroTec;
using UnityEngine;

// The Yes button of the "UI/RequestBuy" popup.
public class RequestBuyYes : MonoBehaviour {

    public AnimatorPopUpScript popup;

    public void OnClick()
    {
        popup.hide();
        EventDispatcher.Instance.PostEvent(EventID.OnClickYes);
    }
}
