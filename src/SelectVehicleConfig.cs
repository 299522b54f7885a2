/*
 * Serializable data for one selectable item: display name, price and runtime unlock flag.
 */
using UnityEngine;

[System.Serializable]
public class SelectVehicleConfig {
    public string nameVehicle;
    public int price;

    [HideInInspector]
    public bool unlocked;
}
