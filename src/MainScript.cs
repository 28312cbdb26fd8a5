/*
 * Holds scene-wide references and state that other scripts reach through the static m_MainScript,
 * which Awake sets. It switches the scene between day and night by toggling the day and night
 * object groups, lights, farm material and music. Entering night also starts a wave through
 * WaveManager. The G key toggles between the two modes, and a coroutine clears destroyed creatures
 * from bougnouxFollower every ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainScript : MonoBehaviour
{
    public static MainScript m_MainScript;

    public GameObject avatar;
    public GameObject meshAvatar;
    public Camera camera;

    public Transform avatarHoldObjectPosition;

    public GameObject directionalLight; 

    public AudioSource soundDay;
    public AudioSource soundNight;

   [HideInInspector()] public bool isInNightMode = false;

    /// <summary>
    /// Creatures currently following the player. Other scripts add and remove entries, and
    /// destroyed creatures stay listed as null until debugFollow removes them.
    /// </summary>
    [HideInInspector] public List<GameObject> bougnouxFollower;
    [HideInInspector] public List<GameObject> actualBerrys;

    public WaveManager waveManager;

    public GameObject obj_night;
    public GameObject obj_day;
    public Material nightFarmMaterial;
    public Material dayFarmMaterial;
    public GameObject farmMesh;

    public GameObject lightDay;
    public GameObject lightNight;

    public GameObject fxHighlightObjectDay;
    public GameObject fxHighlightObjectNight;

    public GameObject fxHealBougnoux;

    public GameObject victoryMenu;
    public GameObject defeatMenu;

    void Awake()
    {
        m_MainScript = this;
    }

    private void Start()
    {
        enterInDayMode();
        StartCoroutine(debugFollow());
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.G))
        {
            if (isInNightMode)
            {
                enterInDayMode();
            }
            else
            {
                enterInNightMode();
            }
        }
    }

    public void enterInNightMode()
    {
        obj_day.SetActive(false);
        obj_night.SetActive(true);
        isInNightMode = true;
        farmMesh.GetComponent<MeshRenderer>().material = nightFarmMaterial;
        soundDay.Stop();
        soundNight.Play();
        lightDay.SetActive(false);
        lightNight.SetActive(true);
        // Every entry into night starts a wave, including one made with the G key.
        waveManager.WaveBegin();
    }

    public void enterInDayMode()
    {
        obj_day.SetActive(true);
        obj_night.SetActive(false);
        isInNightMode = false;
        soundDay.Play();
        soundNight.Stop();
        lightDay.SetActive(true);
        lightNight.SetActive(false);
        farmMesh.GetComponent<MeshRenderer>().material = dayFarmMaterial;
    }


    public void Victory()
    {
        victoryMenu.gameObject.SetActive(true);
    }

    IEnumerator debugFollow()
    {
        // Iterates over a copy because entries are removed from the live list during the loop.
        // Unity's overloaded == makes destroyed objects compare equal to null.
        foreach (GameObject obj in m_MainScript.bougnouxFollower.ToArray())
        {
            if(obj == null)

            {
                bougnouxFollower.Remove(obj);
            }
        }
        yield return new WaitForSeconds(10f);
        // Starting a new coroutine after the wait repeats the sweep every ten seconds.
        StartCoroutine(debugFollow());
    }

}
