/*
 * Hatches an egg on a timer. Start launches a coroutine that waits timeBeforeEclosion seconds,
 * turns on the smoke object, waits 0.2 s more, then calls Birth. Birth spawns the neutral bougnoux
 * prefab kept on MainScript's BougnouxStateStock and the destroyed egg model at the egg's pose,
 * then removes the egg at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BougnouxEggs : MonoBehaviour
{

    public GameObject Smoke;
    public GameObject destroyedVersion;
    public GameObject normalVersion;

    public float timeBeforeEclosion = 60f;
    
    private void Start()
    {
        StartCoroutine(TimeBeforeEclosion());

    }

    public void Birth()
    {
        Instantiate(MainScript.m_MainScript.GetComponent<BougnouxStateStock>().bougnouxNeutral,transform.position, Quaternion.identity);
        Instantiate(destroyedVersion, transform.position, transform.rotation);
        DestroyImmediate(gameObject,true);

    }

    public void SmokeAction()
    {
        Smoke.SetActive(true);
    }

    IEnumerator TimeBeforeEclosion()
    {
        yield return new WaitForSeconds(timeBeforeEclosion);
        SmokeAction();
        yield return new WaitForSeconds(0.2f);
        
        Birth();
    }
}
