/*
 * Maps a 0–1 slider to a camera-size offset of 0–6 and shows the offset plus 3. The value is
 * stored only when OnSaveValue is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SizeCameraOption : MonoBehaviour
{
    
    public Slider sliderSize;
    public Text TextSize;

    float fillAmount;
    private float value = 2.0f, minSizeCam = 3.0f;


    void Awake ()
    {
        value = PlayerPrefs.GetFloat("SIZE_CAM_II", 2.0f);
        TextSize.text = "" + (value + minSizeCam);
        // For example, a stored 2.0 puts the slider at about 0.333 and shows 5.
        fillAmount = value / 6.0f;
        sliderSize.value = fillAmount;
    }

    public void ChangeValue()
    {
        value = sliderSize.value * 6.0f;
        value = (float)Math.Round(value, 2);
        TextSize.text = "" + (value + minSizeCam);
    }

    public void OnSaveValue()
    {
        PlayerPrefs.SetFloat("SIZE_CAM_II", value);
    }
}
