/*
 * Spawns enemy waves from inspector data and decides when a night's fighting is over. WaveBegin
 * walks one wave's bursts and their enemy entries through a chain of coroutines: each one waits,
 * spawns a single enemy at its spawner and records it in ennemyList. When the bursts run out,
 * EndWave advances the wave index and raises lastEnnemySpawned. FixedUpdate then waits, in night
 * mode, for the list to empty, and either returns to day after two seconds or calls Victory once
 * every wave is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveManager : MonoBehaviour
{

    /// <summary>
    /// Index into waves read by WaveBegin; only EndWave advances it.
    /// </summary>
    int actualWaveInt;

    [HideInInspector]
    public List<GameObject> ennemyList = new List<GameObject>();
    [HideInInspector]
    public bool lastEnnemySpawned;


    public Wave[] waves;


    private Wave actualWave;
    private Wave.Burst actualBurst;
    

    private bool blockRoutine;

    private bool canPassDayMode = true;

    private void FixedUpdate()
    {
        if (ennemyList.Count <= 0 && lastEnnemySpawned && MainScript.m_MainScript.isInNightMode)
        {
            // After the last wave actualWaveInt equals waves.Length: the victory menu shows and day
            // does not return.
            if (actualWaveInt < (waves.Length)) // test si toute les waves sont passée pour eviter un out of range
            {
                // FixedUpdate keeps firing while the condition holds, so this flag stops a second
                // return-to-day coroutine from starting during the two-second wait.
                if (canPassDayMode)
                {
                    StartCoroutine(waitReturnInDayMode());
                }
            }
            else
            {
                MainScript.m_MainScript.Victory();
            }
        }
    }

    public void WaveBegin()
    {

        // Each wave needs at least one burst, and each burst at least one enemy entry, because
        // index 0 is read with no check.
        actualWave = waves[actualWaveInt];
        actualWave.actualBurstInt = 0;

        lastEnnemySpawned = false;
        actualBurst = actualWave.bursts[actualWave.actualBurstInt];
        BurstBegin();
    }

    public void BurstBegin()
    {
        actualBurst.actualEnnemyInt = 0;

        if (actualWave.actualBurstInt < (actualWave.bursts.Length))
        {
            // The first entry's delay is waited before that entry spawns, so each
            // delayBeforeNextEnnemySpawn works as the gap before its own enemy.
            StartCoroutine(waitSpawnNextEnnemy(actualBurst.ennemies[actualBurst.actualEnnemyInt].delayBeforeNextEnnemySpawn));

        } else
        {
            EndWave();
        }
       
    }

    IEnumerator waitSpawnNextEnnemy(float delay)
    {
        yield return new WaitForSeconds(delay);
        GameObject ennemy = Instantiate(actualBurst.ennemies[actualBurst.actualEnnemyInt].ennemy, actualBurst.ennemies[actualBurst.actualEnnemyInt].spawner.transform.position, Quaternion.identity);
        ennemyList.Add(ennemy);

        if (actualBurst.actualEnnemyInt < (actualBurst.ennemies.Length - 1) )
        {
            actualBurst.actualEnnemyInt++;
            StartCoroutine(waitSpawnNextEnnemy(actualBurst.ennemies[actualBurst.actualEnnemyInt].delayBeforeNextEnnemySpawn));

        } else if(actualBurst.actualEnnemyInt >= (actualBurst.ennemies.Length - 1)) 
        {

            // Example: with bursts of 2 and 1 enemies, entries 0 and 1 spawn, the burst index
            // moves to 1, that burst's entry 0 spawns, then the index reaches 2 = bursts.Length
            // and BurstBegin calls EndWave.
            actualWave.actualBurstInt++;
            if (actualWave.actualBurstInt < actualWave.bursts.Length)
            {
                // Past the last burst, actualBurst stays unchanged; BurstBegin only resets its
                // counter and then ends the wave.
                actualBurst = actualWave.bursts[actualWave.actualBurstInt];
            }

            BurstBegin();

        }
     }

    private void EndWave()
    {

            actualWaveInt++;

            lastEnnemySpawned = true;
    }

    [Serializable]
    public class Wave
    {

        [HideInInspector]
        public int actualBurstInt;


        public Burst[] bursts;

        [Serializable]
        public class Burst
        {


            [HideInInspector]
            public int actualEnnemyInt;

            public EnnemyParameter[] ennemies;

            [Serializable]
            public class EnnemyParameter
            {
                public GameObject ennemy;
                public float delayBeforeNextEnnemySpawn;
                public Spawner spawner;
            }
        }
    }

    IEnumerator waitReturnInDayMode()
    {
        canPassDayMode = false;
        yield return new WaitForSeconds(2f);
        MainScript.m_MainScript.enterInDayMode();
        canPassDayMode = true;
    }
}
