/*
 * Spawns a copy of the assigned prefab at this object's position and rotation each time the left
 * mouse button is released.
 */
using UnityEngine;

/// <summary>
/// SpawnerのGameObject、または、それ以下部品のGameObjctに貼り付けられたものとする。
/// </summary>
[AddComponentMenu("NestedPrefabSample/NestedPrefabSampleSpawner")]
public class NestedPrefabSampleSpawner : MonoBehaviour
{
    public GameObject prefabToSpawn;

    void Update()
    {
        if( Input.GetMouseButtonUp( 0 ) )
        {
            HierarchicalPrefabUtility.Instantiate( prefabToSpawn, this.transform.position, this.transform.rotation );
        }
    }
}
