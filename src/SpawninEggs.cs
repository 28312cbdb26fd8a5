/*
 * Spawns an egg at this spot after a delay whenever no Egg-tagged collider lies within 0.5 units.
 * FixedUpdate rechecks the sphere every physics step, and timerStop keeps only one waitEgg
 * coroutine pending. An empty slot therefore gets one egg every time seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawninEggs : MonoBehaviour
{
    public GameObject slot;
    public float time;
    public bool slotFull;
    public bool timerStop;
    public GameObject newEgg;
    // Start is called before the first frame update
    void Start()
    {
        slotFull = false;
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, 0.5f);
    }

    void FixedUpdate()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, 0.5f);
        slotFull = false;
        foreach (Collider collider in colliders)
        {
            if(collider.gameObject.tag == "Egg")
            {
                slotFull = true;
            }
        }

        if (!slotFull && !timerStop)
        {
            StartCoroutine(waitEgg());
        }
            
    }

    IEnumerator waitEgg()
    {
        timerStop = true;
        yield return new WaitForSeconds(time);
        // The slot is not rechecked after the wait, so an egg placed there in the meantime does
        // not stop this spawn.
        Instantiate(newEgg, this.transform.position, this.transform.rotation);
        timerStop = false;
    }
}
