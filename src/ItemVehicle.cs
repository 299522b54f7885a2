using UnityEngine;

public class ItemVehicle : MonoBehaviour {

    string nameVehicle;

    public bool SetInfo(string _name, int price)
    {
        nameVehicle = _name;
        return price == 0 || PlayerPrefs.GetInt("UNLOCK_" + _name) == 1;
    }

    public void UnlockItem()
    {
        PlayerPrefs.SetInt("UNLOCK_" + nameVehicle, 1);
    }

    public void ShowVehicle()
    {
        gameObject.SetActive(true);
    }

    public void HideVehicle_Next()
    {
        gameObject.SetActive(false);
    }

    public void HideVehicle_Pre()
    {
        gameObject.SetActive(false);
    }
}
