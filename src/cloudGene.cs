/*
 * Spawns cloud prefabs at the start trigger in an endless coroutine loop, each with a random depth
 * offset and size. Each cloud gets a reference to this component so that it can read the day and
 * night materials.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cloudGene : MonoBehaviour
{

    public GameObject triggerStart;
    public GameObject triggerEnd;

    public Material cloudNight;
    public Material cloudDay;

    public GameObject nuage_pref;
    public float timerSpawn = 2f;
    public float SpawnRangeMin = 2f;
    public float SpawnRangeMax = 5f;
    public float SizeMinX = 5f;
    public float SizeMaxX = 50f;
    public float SizeMinZ = 5f;
    public float SizeMaxZ = 15f;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(waitCloud());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator waitCloud()
    {

        yield return new WaitForSeconds(timerSpawn);
        // The first wait uses the inspector timerSpawn; every later wait is a new random value
        // between SpawnRangeMin and SpawnRangeMax.
        timerSpawn = UnityEngine.Random.Range(SpawnRangeMin, SpawnRangeMax);
        GameObject newcloud = Instantiate(nuage_pref, triggerStart.transform.position, Quaternion.identity);
        // Z is shifted by up to the trigger box's local size.z either way: for example, size.z 4
        // gives an offset in [-4, 4].
        newcloud.transform.position = new Vector3(triggerStart.transform.position.x, triggerStart.transform.position.y,newcloud.transform.position.z + UnityEngine.Random.Range(-(triggerStart.gameObject.GetComponent<BoxCollider>().size.z), (triggerStart.gameObject.GetComponent<BoxCollider>().size.z)));       
        // The random X and Z are added to the prefab's scale, and Y doubles because the current y
        // is added to itself.
        newcloud.transform.localScale = newcloud.transform.localScale + new Vector3(UnityEngine.Random.Range(SizeMinX, SizeMaxX), newcloud.transform.localScale.y, UnityEngine.Random.Range(SizeMinZ, SizeMaxZ));
        newcloud.GetComponent<cloudMove>().cloudGeneScr = gameObject.GetComponent<cloudGene>();
        StartCoroutine(waitCloud());
    }
}
