/*
 * Shows exactly one of the On and Off objects.
 */
using UnityEngine;
using UnityEngine.UI;


public class StatusOnOff : MonoBehaviour {
    public GameObject On;
    public GameObject Off;
    
    public void _SetStatus(bool on){
        On.SetActive(on);
        
        Off.SetActive(!on);
    }
}
