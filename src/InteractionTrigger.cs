/*
 * Lets the player pick up a berry within reach and feed it to a following creature by clicking,
 * and highlights the creature under the cursor. Trigger callbacks keep berrysInTrigger and
 * isInFarmDoorTrigger up to date. Update casts a ray from the cursor each frame and, on a left
 * click, sends the hit to TakeBerry, BerryEaten or the night-mode switch on the MainScript
 * singleton. At most one berry is held: TakeBerry sets berryHold and isHoldingObject, and
 * BerryEaten clears both, either by consuming the berry or by discarding it through wrongBerry.
 */
using System.Collections.Generic;
using UnityEngine;

public class InteractionTrigger : MonoBehaviour
{
    /// <summary>
    /// True from TakeBerry until BerryEaten accepts or rejects the berry. While it is set, no new
    /// berries are recorded as in reach and clicks on berries do nothing.
    /// </summary>
    bool isHoldingObject;
    GameObject berryHold = null;
    BougnouxStateStock bougnouxStateStock;

    private List<GameObject> berrysInTrigger = new List<GameObject>();

    /// <summary>
    /// Every layer except layer 11, so the cursor raycast passes through objects on that layer.
    /// </summary>
    private int layerMaskHit = ~(1 << 11);

    bool isInFarmDoorTrigger;
    /// <summary>
    /// isHighlighted, highlightedBougnoux and fxHighlighted together track the single hover effect
    /// that Update keeps alive.
    /// </summary>
    bool isHighlighted;
    Transform highlightedBougnoux;
    GameObject fxHighlighted;
    /// <summary>
    /// Shown while the player stands in a farm door trigger and hidden again when the player leaves
    /// it.
    /// </summary>
    public GameObject UIFarmPrefab;


    // Start is called before the first frame update
    void Start()
    {
        // Relies on MainScript.m_MainScript already being set, which MainScript's Awake does
        // before any Start runs.
        bougnouxStateStock = MainScript.m_MainScript.gameObject.GetComponent<BougnouxStateStock>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<berry>() != null)
        {
            if (!other.gameObject.GetComponent<berry>().isHold && !isHoldingObject)
            {
                // A berry that enters while another is held is skipped here; OnTriggerStay adds it
                // once the hands are free, if it is still in range.
                berrysInTrigger.Add(other.gameObject);
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.GetComponent<berry>() != null)
        {
            // This runs every physics step for every overlapping collider, so the Contains check
            // keeps each berry listed only once.
            if (!other.gameObject.GetComponent<berry>().isHold && !isHoldingObject && !berrysInTrigger.Contains(other.gameObject))
            {
                berrysInTrigger.Add(other.gameObject);
            }
        }

         if (other.gameObject.GetComponent<farmDoor>() != null)
         {
             // The flag makes the UI activate once per stay rather than on every step.
             if (!isInFarmDoorTrigger)
             {
                 isInFarmDoorTrigger = true;
                 UIFarmPrefab.SetActive(true);
             }
         }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponent<berry>() != null)
        {
            if (berrysInTrigger.Contains(other.gameObject))
            {
                berrysInTrigger.Remove(other.gameObject);
            }
        }

        // Only leaving a farm door closes the UI; leaving any other collider leaves it as it is.
        if (isInFarmDoorTrigger == true && other.gameObject.GetComponent<farmDoor>() != null)
        {
            isInFarmDoorTrigger = false;
            UIFarmPrefab.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
       RaycastHit hit;
       // Casts along the camera's forward axis from the point ScreenToWorldPoint returns for the
       // cursor at depth zero. With an orthographic camera, that origin follows the cursor across
       // the view.
       Ray ray = new Ray(MainScript.m_MainScript.camera.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y)), MainScript.m_MainScript.camera.transform.forward);
       
       if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMaskHit))
       {
           // The three click checks below are independent, so a single click can satisfy more than
           // one of them.
           if (Input.GetMouseButtonDown(0))
           {
               // A berry can only be taken if the triggers list it as in reach and the hands are
               // empty.
               if(hit.transform.gameObject.GetComponent<berry>() != null && !isHoldingObject && berrysInTrigger.Contains(hit.transform.gameObject))
               {
                     TakeBerry(hit.transform.gameObject);
               }
               // Feeding only works on creatures already in MainScript's follower list, and only
               // while a berry is held.
               if (hit.transform.gameObject.GetComponent<BougnouxScript>() != null && MainScript.m_MainScript.bougnouxFollower.Contains(hit.transform.gameObject) && isHoldingObject)
               {
                   BerryEaten(hit.transform.gameObject);
               }

                if (hit.transform.gameObject.GetComponent<farmDoor>() != null)
                {
                    // Clicking the farm door starts the night only from inside its trigger;
                    // clicking it from farther away does nothing.
                    if (isInFarmDoorTrigger)
                    {
                        MainScript.m_MainScript.enterInNightMode();
                    }
                    
                }

            }

            // isHighlighted keeps one effect per hovered creature instead of spawning one every
            // frame; moving onto another creature moves it there. The day or night prefab is
            // chosen when the hover starts.
            if (hit.transform.gameObject.GetComponent<BougnouxScript>())
            {
                if (!isHighlighted || highlightedBougnoux != hit.transform)
                {
                    Destroy(fxHighlighted);
                    highlightedBougnoux = hit.transform;
                    isHighlighted = true;
                    if (MainScript.m_MainScript.isInNightMode)
                    {
                        fxHighlighted = Instantiate(MainScript.m_MainScript.fxHighlightObjectNight,hit.transform.position,Quaternion.identity);
                        
                    }
                    else
                    {
                        fxHighlighted = Instantiate(MainScript.m_MainScript.fxHighlightObjectDay,hit.transform.position,Quaternion.identity);
                    }
                }
            }
            else
            {
                // Hovering anything that is not a creature removes the effect, so the next
                // creature hovered gets a fresh one.
                Destroy(fxHighlighted);
                isHighlighted = false;
            }



       }
       else
       {
           // If the ray hits nothing at all, the effect is removed the same way.
           Destroy(fxHighlighted);
           isHighlighted = false;
       }

    }




    void TakeBerry(GameObject berry)
    {
        // Parents the berry to the avatar's hold point at zero local offset so it moves with the
        // avatar. Setting isHold stops the trigger callbacks from listing it again.
        berry.transform.SetParent(MainScript.m_MainScript.avatarHoldObjectPosition);
        berry.transform.localPosition = Vector3.zero;
        berry.GetComponent<global::berry>().isHold = true;
        berryHold = berry;
        isHoldingObject = true;
    }

    void BerryEaten(GameObject bougnoux)
    {
        // Each specialised creature accepts only its matching berry type, a neutral one accepts
        // any berry, and an ultimate one refuses every berry. A refused berry is destroyed through
        // wrongBerry. If the creature has none of these components, nothing changes and the berry
        // stays in hand.
        bool berryAccepted = false;

        if (bougnoux.GetComponent<NormalBomb>())
        {
            if (berryHold.GetComponent<berryBomb>())
            {
                berryAccepted = true;
            }
            else
            {
                wrongBerry();
            }
        }
        else if (bougnoux.GetComponent<NormalHeal>())
        {
            if (berryHold.GetComponent<berryHeal>())
            {
                berryAccepted = true;
            }
            else
            {
                wrongBerry();
            }
        }
        else if (bougnoux.GetComponent<NormalTrap>())
        {
            if (berryHold.GetComponent<berryTrap>())
            {
                berryAccepted = true;
            }
            else
            {
                wrongBerry();
            }
        }
        else if(bougnoux.GetComponent<BougnouxNeutral>())
        {
            berryAccepted = true;
        }
        else if(bougnoux.GetComponent<BougnouxUltimate>())
        {
            wrongBerry();
        }


        if (berryAccepted)
        {
            isHoldingObject = false;
            // The held berry may still be listed from before it was picked up, so it is removed
            // before being destroyed.
            berrysInTrigger.Remove(berryHold);



            // A neutral creature is replaced at its position by a new bomb, trap or heal creature,
            // chosen by the berry type, and the new one takes its place in the follower list. A
            // berry of none of those types is still consumed, with no replacement.
            if (bougnoux.GetComponent<BougnouxNeutral>())
            {
                if (berryHold.GetComponent<berryBomb>())
                {
                    GameObject newBomb = Instantiate(bougnouxStateStock.bougnouxBomb, bougnoux.transform.position, Quaternion.identity);
                    if (!MainScript.m_MainScript.bougnouxFollower.Contains(newBomb))
                    {
                        MainScript.m_MainScript.bougnouxFollower.Add(newBomb);
                    }
                    if (MainScript.m_MainScript.bougnouxFollower.Contains(bougnoux))
                    {
                        MainScript.m_MainScript.bougnouxFollower.Remove(bougnoux);
                    }

                    Destroy(bougnoux);
                }
                else if (berryHold.GetComponent<berryTrap>())
                {
                    GameObject newTrap = Instantiate(bougnouxStateStock.bougnouxTrap, bougnoux.transform.position, Quaternion.identity);
                    if (!MainScript.m_MainScript.bougnouxFollower.Contains(newTrap))
                    {
                        MainScript.m_MainScript.bougnouxFollower.Add(newTrap);
                    }
                    if (MainScript.m_MainScript.bougnouxFollower.Contains(bougnoux))
                    {
                        MainScript.m_MainScript.bougnouxFollower.Remove(bougnoux);
                    }

                    Destroy(bougnoux);
                }
                else if (berryHold.GetComponent<berryHeal>())
                {
                    GameObject newHeal = Instantiate(bougnouxStateStock.bougnouxHeal, bougnoux.transform.position, Quaternion.identity);
                    if (!MainScript.m_MainScript.bougnouxFollower.Contains(newHeal))
                    {
                        MainScript.m_MainScript.bougnouxFollower.Add(newHeal);
                    }
                    if (MainScript.m_MainScript.bougnouxFollower.Contains(bougnoux))
                    {
                        MainScript.m_MainScript.bougnouxFollower.Remove(bougnoux);
                    }
                    Destroy(bougnoux);
                }

                
            }
            else if (bougnoux.GetComponent<BougnouxEffects>())
            {
                // Reached when a non-neutral creature that carries BougnouxEffects accepts a
                // berry.
                BougnouxGrow(bougnoux);
            }


            // Clearing berryHold after destroying the berry leaves the state ready for the next
            // TakeBerry.
            Destroy(berryHold.gameObject);
            berryHold = null;

        }
    }

    void BougnouxGrow(GameObject bougnoux)
    {
        // Each accepted berry scales the creature by 1.1 and adds damagesToAddOnEvolution to
        // damages, until actualGrowth reaches maxGrowthUntilUltimate. With a maximum of 3, growth
        // happens at counts 0, 1 and 2, leaving the scale about 1.331 times the start. Berries fed
        // after that are still consumed but have no effect.
        if (bougnoux.GetComponent<BougnouxEffects>().actualGrowth < bougnoux.GetComponent<BougnouxEffects>().maxGrowthUntilUltimate)
        {
            bougnoux.transform.localScale *= 1.1f;
            bougnoux.GetComponent<BougnouxEffects>().actualGrowth += 1;
            bougnoux.GetComponent<BougnouxEffects>().damages += bougnoux.GetComponent<BougnouxEffects>().damagesToAddOnEvolution;
        }
    }

    void wrongBerry()
    {
        // Discards the held berry rather than dropping it: the berry is destroyed and the hands
        // freed, as on acceptance, but the creature is left unchanged.
        isHoldingObject = false;
        berrysInTrigger.Remove(berryHold);
        Destroy(berryHold.gameObject);
        berryHold = null;
    }
}
