/*
 * Replaces each child of the object tagged "SpawnPoints" with a spawned stickman at the same
 * position. Points whose PointSpawnScript is not marked as run get a random prefab loaded from
 * Resources, using a name from the comma-separated list. Run points use stickmanRun entry 0, or
 * entry 1 when marked zombie. Each stickman is named by its point index and given a layer name
 * that cycles from STICKMAN1 to STICKMAN6.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SpawnStickmanManager : MonoBehaviour
{
    public GameObject[] stickmanRun;
    [SerializeField]
    string stickmanNames = string.Empty;
    string pathPrefix = "StickmanNormal/";
    Transform spawnParent;
    Transform[] spawnPoints;
    string[] strs;
    int countLayer = 1;

    void Awake()
    {
        // Names are not trimmed, so spaces after commas become part of the resource path.
        strs = stickmanNames.Split(',');
    }

    void Start()
    {
        spawnParent = GameObject.FindGameObjectWithTag("SpawnPoints").transform;
        var s = spawnParent.childCount;
        spawnPoints = new Transform[s];
        countLayer = 0;

        for (int i = 0; i < s; i++)
        {
            spawnPoints[i] = spawnParent.GetChild(i);
            var pos = spawnPoints[i].position;
            var pss = spawnPoints[i].GetComponent<PointSpawnScript>();
            if (!pss.isRun)
            {
                Destroy(spawnPoints[i].gameObject);
                spawnPoints[i] = CreateStickman(i, Resources.Load<GameObject>(pathPrefix + strs[randomIndex(strs.Length)]), pos);
            }
            else
            {
                Destroy(spawnPoints[i].gameObject);
                int rdZombie = pss.isZombie ? 1 : 0;
                spawnPoints[i] = CreateStickman(i, stickmanRun[rdZombie], pos);
            }
        }
    }

    int randomIndex(int max)
    {
        // Integer Range excludes its upper bound, so this yields 0 to max-1, e.g. max 3 gives 0, 1
        // or 2.
        return UnityEngine.Random.Range(1, max + 1) - 1;
    }

    Transform CreateStickman(int index, GameObject go, Vector3 position)
    {
        var stickman = HierarchicalPrefabUtility.Instantiate(go, position, Quaternion.identity);
        stickman.name = "Stickman_" + index;

        // Start resets the counter to 0, so the first stickman gets layer 1, the sixth gets 6 and
        // the seventh wraps back to 1.
        if (countLayer < 6)
        {
            countLayer++;
        }
        else
        {
            countLayer = 1;
        }

        stickman.GetComponent<FileSetup>()._Layer = "STICKMAN" + countLayer;

        return stickman.transform;
    }
}
