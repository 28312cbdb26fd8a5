/*
 * Makes a Light flicker in a repeating coroutine cycle. The light first holds its steady intensity
 * for a random time, then switches between zero and a random intensity four times, with a short
 * random pause at each step. It then holds the last value for timerLightOn, resets to intensity 2
 * and starts the next cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lightWindow : MonoBehaviour
{
    /// <summary>
    /// Time the last random intensity is held before the light snaps back to 2; with no initializer
    /// it defaults to 0.
    /// </summary>
    public float timerLightOn;

    /// <summary>
    /// Redrawn at the start of every cycle between timerLightOffMin and timerLightOffMax; during
    /// this wait the light stays at its steady intensity.
    /// </summary>
    public float timerLightOff = 2;
    public float timerLightOffMin = 1f;
    public float timerLightOffMax = 10f;

    float randLight = 1;
    /// <summary>
    /// Each "on" step picks an intensity between randLightMin and randLightMax, 0.5 to 3 by
    /// default.
    /// </summary>
    public float randLightMin = 0.5f;
    public float randLightMax = 3;

    /// <summary>
    /// Length of one flicker step, redrawn after every step; with the defaults each step lasts 0.05
    /// to 0.1 s, so the eight steps take about 0.4 to 0.8 s.
    /// </summary>
    public float randLightTime = 0.1f;
    public float randLightTimeMin = 0.05f;
    public float randLightTimeMax = 0.1f;

    // Use this for initialization
    void OnEnable()
    {
        // Each enable restarts the loop, which a disabled component keeps running.
        StopAllCoroutines();
        StartCoroutine(boopLight());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator boopLight()
    {
        timerLightOff = UnityEngine.Random.Range(timerLightOffMin, timerLightOffMax);
        yield return new WaitForSeconds(timerLightOff);

        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        // GetComponent runs at every step, so the GameObject needs a Light or these lines throw.
        GetComponent<Light>().intensity = 0;
        yield return new WaitForSeconds(randLightTime);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);

        GetComponent<Light>().intensity = randLight;
        yield return new WaitForSeconds(randLightTime);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);

        GetComponent<Light>().intensity = 0;
        yield return new WaitForSeconds(randLightTime);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);

        GetComponent<Light>().intensity = randLight;
        yield return new WaitForSeconds(randLightTime);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);

        GetComponent<Light>().intensity = 0;
        yield return new WaitForSeconds(randLightTime);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);

        GetComponent<Light>().intensity = randLight;
        yield return new WaitForSeconds(randLightTime);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);

        GetComponent<Light>().intensity = 0;
        yield return new WaitForSeconds(randLightTime);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);

        GetComponent<Light>().intensity = randLight;
        yield return new WaitForSeconds(randLightTime);
        randLightTime = UnityEngine.Random.Range(randLightTimeMin, randLightTimeMax);
        randLight = UnityEngine.Random.Range(randLightMin, randLightMax);

        yield return new WaitForSeconds(timerLightOn);
        // Fixed steady intensity for the next cycle's opening wait, whatever randLight was.
        GetComponent<Light>().intensity = 2;

        // The next cycle runs as a new coroutine and this one finishes right after, so only one
        // loop runs at a time.
        StartCoroutine(boopLight());
    }
}
