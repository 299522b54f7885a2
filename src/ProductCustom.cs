using UnityEngine;
using UnityEngine.UI;

public class ProductCustom : MonoBehaviour {

    public Text textName, textPrice;
    public Image image;
    string nameMode;
    int index;
    bool unlocked;
    ModeManager modeManager;
    Sprite sprite;

    public void setInfo(string _name, int price, int _index, ModeManager _modeManager, Sprite _sprite, Sprite lockSprite)
    {
        nameMode = _name;
        index = _index;
        modeManager = _modeManager;
        sprite = _sprite;
        textName.text = _name;
        textPrice.text = "" + price;
        unlocked = price == 0 || PlayerPrefs.GetInt("UNLOCK_" + _name) == 1;
        image.sprite = unlocked ? sprite : lockSprite;
    }

    public void UnlockButton()
    {
        PlayerPrefs.SetInt("UNLOCK_" + nameMode, 1);
        unlocked = true;
        image.sprite = sprite;
    }

    public void OnClick()
    {
        if (!unlocked)
            modeManager.OnUnlockMode(index);
        else
            modeManager.OnClickMode(index);
    }
}
