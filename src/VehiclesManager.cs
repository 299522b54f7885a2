using UnityEngine;

public class VehiclesManager : MonoBehaviour {

    public GameObject[] vehicles;
    public TriggerCamera triggerCamera;
    [HideInInspector]
    public GameObject current;

    // The new vehicle takes the old one's place, or this object's at the start.
    public void _CreateVehicle()
    {
        Vector3 pos = transform.position;
        if (current != null)
        {
            pos = current.transform.position;
            triggerCamera.removeTarget(current.transform);
            Destroy(current);
        }
        current = Instantiate(vehicles[Logic.VehicleIndex], pos, Quaternion.identity);
        triggerCamera.addNewTarget(current.transform);
    }
}
