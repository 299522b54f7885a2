using System.Collections.Generic;
using UnityEngine;

public class CreateObjectPooling : MonoBehaviour {

    public GameObject prefab;
    List<GameObject> pool = new List<GameObject>();

    // An object that turned itself off is free again.
    public void _ChooseEffect(Vector3 pos)
    {
        var o = pool.Find(item => !item.activeSelf);
        if (o == null)
        {
            pool.Add(Instantiate(prefab, pos, Quaternion.identity));
            return;
        }
        o.transform.position = pos;
        o.SetActive(true);
    }
}
