/*
 * Holds the three berry prefabs and the random delay range, in seconds, that berrySpawn reads.
 */
using UnityEngine;

public class BerryBush : MonoBehaviour
{
    public GameObject bombBerryPrefab;
    public GameObject trapBerryPrefab;
    public GameObject healBerryPrefab;

    public float minSpawnDelay=15f;
    public float maxSpawnDelay=60f;


}
