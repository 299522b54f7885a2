using UnityEngine;

public class PointSpawnScript : MonoBehaviour {

    public bool isRun;
    public bool isZombie;
}
