using UnityEngine;

public class AnimatorPopUpScript : MonoBehaviour {

    // show(false) closes the popup, as hide does.
    public void show(bool open = true)
    {
        gameObject.SetActive(open);
    }

    public void hide()
    {
        show(false);
    }
}
