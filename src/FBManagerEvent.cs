using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FBManagerEvent : MonoBehaviour {

    public static FBManagerEvent Instance;

    void Awake()
    {
        Instance = this;
    }

    public void PostBuyUnlockLevel(int number, int price)
    {
        FB.LogAppEvent("BuyUnlockLevel", price, new Dictionary<string, object>() { { "number", number } });
    }

    public void PostBuyUnlockVehicle(int number, int price)
    {
        FB.LogAppEvent("BuyUnlockVehicle", price, new Dictionary<string, object>() { { "number", number } });
    }
}
