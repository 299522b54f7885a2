/*
 * Spawns one stickman at each spawn point from the prefab with the same index, and gives each a
 * layer name cycling from STICKMAN1 to STICKMAN6.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnStickman_EndlessMode : MonoBehaviour
{
    public GameObject[] stickmanPrefs;
    List<GameObject> listStickman;

    public void CreateStickman(Transform[] posSpawn)
    {
        int indexLayer = 0;

        for (int a = 0; a < posSpawn.Length; a++)
        {
            GameObject currentStickman = HierarchicalPrefabUtility.Instantiate(stickmanPrefs[a], posSpawn[a].position, Quaternion.identity);

            // Spawns 1 to 6 get layers 1 to 6, and the seventh wraps back to 1. stickmanPrefs must
            // be at least as long as posSpawn.
            if (indexLayer < 6)
                indexLayer += 1;
            else
                indexLayer = 1;
            currentStickman.GetComponent<FileSetup>()._Layer = "STICKMAN" + indexLayer;
            
        }
    }

    int indexSpawn()
    {
        return Random.Range(1, 15) - 1;
    }
}
