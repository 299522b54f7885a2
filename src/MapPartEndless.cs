using UnityEngine;

// A part of the endless map, placed and started by AutoCreateMapEndless.
public class MapPartEndless : MonoBehaviour {

    public Transform[] spawnPoints;
    public SpawnStickman_EndlessMode spawnStickman;
    public float length = 80;
    bool check;

    void CreateSticmans()
    {
        spawnStickman.CreateStickman(spawnPoints);
    }

    void StartCheck()
    {
        check = true;
    }

    void Update()
    {
        // Once the camera is a part's length past it, the part turns off and waits to be reused.
        if (check && Camera.main.transform.position.x - transform.position.x > length)
        {
            check = false;
            gameObject.SetActive(false);
        }
    }
}
