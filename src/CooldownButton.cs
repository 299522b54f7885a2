/*
 * Shows a radial cooldown on a button. A click, or the "Jump2" input, disables the button and
 * fills imgFill. The fill then drains over timeCD seconds, and the button is re-enabled when the
 * time runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public class CooldownButton : MonoBehaviour {

    public Image imgFill;
    public SimpleButton btn;

    private bool clicked;
    private float timer;
    public float timeCD;

    public void OnClick()
    {
        // Clicks during an active cooldown are ignored.
        if (clicked)
            return;
        clicked = true;
        btn.enabled = false;
        imgFill.fillAmount = 1;
        timer = timeCD;
        imgFill.enabled = true;
    }

	void Update () {
        if (CnInputManager.GetButtonDown("Jump2"))
        {
            OnClick();
        }
        if (clicked == false)
            return;
        timer -= Time.deltaTime;
        // Fraction of cooldown left, e.g. timeCD 2 and timer 1 gives a fill of 0.5.
        float remainVal = timer / timeCD;
        imgFill.fillAmount = remainVal;
        if (timer <= 0)
        {
            clicked = false;
            ResetButton();
        }
	}

    public void ResetButton()
    {
        imgFill.enabled = false;
        btn.enabled = true;
    }
}
