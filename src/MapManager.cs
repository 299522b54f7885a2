using UnityEngine;

public class MapManager : MonoBehaviour
{

    //NOTE : Just public, re khoi vao inspect de xu ly
    public int indexMap; //The index to login previous scene
    public GameObject FlameNight; //The effectNight map >= 8

    private GameObject CurrentMap; //The current map to instantiate the map in the scene from MAPS foder
    private string NamePrefix_MAP = "Maps/MAP";

    [SerializeField] private bool TEST;

    private void Awake()
    {
        // TEST keeps the inspector value of indexMap and loads no map.
        if (TEST)
            return;
        indexMap = Logic.mapIndex;

        // Maps from index 8 on show the night flame effect.
        if (indexMap >= 8)
        {
            FlameNight.SetActive(true);
        }
        else
        {
            FlameNight.SetActive(false);
        }
        // Resource names are one-based: index 0 loads "Maps/MAP1".
        CurrentMap = HierarchicalPrefabUtility.Instantiate(Resources.Load<GameObject>(NamePrefix_MAP + (indexMap + 1)), Vector3.zero, Quaternion.identity);
    }
}
