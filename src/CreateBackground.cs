/*
 * Spawns a pooled hexagon each time transSpawn has travelled another valueRange units along x from
 * its starting x. valueRange is half of Logic.xWidth minus rangeFix.
 */
using UnityEngine;

public class CreateBackground : MonoBehaviour {

    public Transform transSpawn;
    float CurrentX;

    float rangeSpawn = 2;
    float rangeX;
    public Transform transfromCamera;

    public CreateObjectPooling hexagon;
    private float valueRange;
    public float rangeFix;

    // Use this for initialization
    void Start()
    {
        rangeX = transSpawn.position.x;
        valueRange = Logic.xWidth / 2;
        // Example: xWidth 40 and rangeFix 5 give 15, so spawns happen at offsets beyond 15, 30, 45
        // and so on.
        valueRange -= rangeFix;
        rangeSpawn = valueRange; 
    }

    // Update is called once per frame
    void Update()
    {
        CurrentX = transSpawn.position.x - rangeX;
        if (CurrentX > rangeSpawn)
        {
            // At most one hexagon is spawned per frame.
            rangeSpawn += valueRange;
            CreateHexagon();
        }
    }

    void CreateHexagon()
    {
        hexagon._ChooseEffect(transSpawn.position);
    }
}
