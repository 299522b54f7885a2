using UnityEngine;
using UnityEngine.UI;

public class ProductScript : MonoBehaviour {

    public Text textName, textPrice;
    public GameObject lockIcon, currentIcon;
    string nameVehicle;
    int index;
    bool unlocked;
    ShopVehiclesManager shop;

    public void setInfo(string _name, int price, int _index, ShopVehiclesManager _shop)
    {
        nameVehicle = _name;
        index = _index;
        shop = _shop;
        textName.text = _name;
        textPrice.text = "" + price;
        unlocked = price == 0 || PlayerPrefs.GetInt("UNLOCK_" + _name) == 1;
        lockIcon.SetActive(!unlocked);
    }

    public void DisableCurrent()
    {
        currentIcon.SetActive(false);
    }

    public void ActiveSkinStart()
    {
        currentIcon.SetActive(true);
    }

    public void UnlockButton()
    {
        PlayerPrefs.SetInt("UNLOCK_" + nameVehicle, 1);
        unlocked = true;
        lockIcon.SetActive(false);
    }

    public void OnClick()
    {
        if (!unlocked)
        {
            shop.BuyProduct(index);
            return;
        }
        ActiveSkinStart();
        shop.ActiveProduct(index);
    }
}
