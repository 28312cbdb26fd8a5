/*
 * Refills one berry slot on a random timer. In each physics step it marks the slot full if a
 * Berry-tagged collider lies within 0.5 units. When the slot is empty and no timer runs,
 * PrepareSpawn starts a wait of a random delay from the bush's range. When the wait ends,
 * SpawnBerry picks one of three prefabs, places it and adds it to MainScript's actualBerrys list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class berrySpawn : MonoBehaviour
{
    public BerryBush bushObject;

    public bool slotFull;
    /// <summary>
    /// True while a timer coroutine is pending, which keeps FixedUpdate from stacking timers.
    /// </summary>
    public bool timerStop;
    private float spawnDelay;

    private GameObject berryToInstantiate;

    /// <summary>
    /// Start arms the first timer even when a berry already fills the slot; SpawnBerry then adds
    /// none.
    /// </summary>
    private void Start()
    {
        PrepareSpawn();
        GetComponent<MeshRenderer>().enabled = false;
    }

    private void FixedUpdate()
    {
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 0.5f);

        // Reset each step, so a berry taken away frees the slot.
        slotFull = false;

        foreach (var hitCollider in hitColliders)
        {
            if (hitCollider.gameObject.tag == "Berry")
            {
                slotFull = true;
            }
        }


        if(!slotFull && !timerStop)
        {
            PrepareSpawn();
        }

        Debug.Log(slotFull);
        
    }




    public void SpawnBerry()
    {
        timerStop = false;
        // A berry still in the slot keeps it; the next empty step starts a new timer.
        if (slotFull)
        {
            return;
        }
        // The int overload excludes 4, so each value from 1 to 3 picks one prefab with equal
        // chance.
        int randomTypedBerry = Random.Range(1, 4);
        if(randomTypedBerry == 1)
        {
            berryToInstantiate = bushObject.bombBerryPrefab;
        }

        else if(randomTypedBerry == 2)
        {
            berryToInstantiate = bushObject.trapBerryPrefab;
        }

        else if(randomTypedBerry == 3)
        {
            berryToInstantiate = bushObject.healBerryPrefab;
        }

        GameObject newBerry = Instantiate(berryToInstantiate, transform.position, Quaternion.identity);
        MainScript.m_MainScript.actualBerrys.Add(newBerry);
    }


    IEnumerator waitSpawnBerry(float spawnTime)
    {
        yield return new WaitForSeconds(spawnTime);
        SpawnBerry();
    }

    public void PrepareSpawn()
    {

        timerStop =true;
        spawnDelay = Random.Range(bushObject.minSpawnDelay, bushObject.maxSpawnDelay);
        StartCoroutine(waitSpawnBerry(spawnDelay));
    }
}
