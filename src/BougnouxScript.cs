/*
 * Drives a creature that trails the avatar and can be set off by the player. Start picks a random
 * offset and creates a follow node parented to the avatar. While isWithPlayer is set, Update walks
 * toward that node, registers the object in MainScript's bougnouxFollower list and, on a right
 * click that hits this object, sends ActiveEffects once to the effect subclass attached. Hovering
 * spawns a day or night highlight, and OnDestroy removes the node and the list entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class BougnouxScript : MonoBehaviour
{ [HideInInspector] public Rigidbody rb;
    public float speed = 20f;
    private GameObject target;
    private GameObject originFollowNode;
    /// <summary>
    /// Half-width of the random offset range on each axis, before Start pushes small values
    /// outward.
    /// </summary>
    public float rangeFollowNode=2f;

    public bool isWithPlayer;

    public int damages = 25;
    public int damagesToAddOnEvolution = 25;

    /// <summary>
    /// Covers every layer except 11, so raycasts pass through objects on layer 11.
    /// </summary>
    private int layerMaskHit = ~(1 << 11);


    private bool isMoving;
    private Animator AnimRouladeTrap;
    /// <summary>
    /// Set on the first right click that hits this object and not cleared here, so Update sends
    /// ActiveEffects at most once.
    /// </summary>
    private bool isAttacking;

    private bool isHighlighted;
    private GameObject fxHighlighted;

    [HideInInspector] public bool canMove = true;
    [HideInInspector] public bool canLookAtAvatar = true;
    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        if(GetComponent<NormalTrap>() != null)
        {
            AnimRouladeTrap = gameObject.GetComponentInChildren<Animator>();
        }

        // The offsets start in [-rangeFollowNode, rangeFollowNode]. The checks below push any
        // value within 1 of zero out by 2, so with the default 2 the size ends between 1 and 3:
        // 0.4 becomes 2.4, -0.5 becomes -2.5, and 1.5 stays.
        float offsetX = Random.Range(-rangeFollowNode, rangeFollowNode);
        
        float offsetZ = Random.Range(-rangeFollowNode, rangeFollowNode);


        if (offsetX > 0 && offsetX < 1)
        {
            offsetX += 2;
        }

        else if (offsetX <= 0 && offsetX > -1)
        {
            offsetX -= 2;
        }




        if (offsetZ > 0 && offsetZ < 1)
        {
            offsetZ += 2;
        }

        else if (offsetZ <= 0 && offsetZ > -1)
        {
            offsetZ -= 2;
        }
        // The follow node is parented to the avatar so it moves with it.
        originFollowNode = new GameObject();
        // The node takes the avatar's x and z plus the offsets but this creature's own y, so
        // distance and LookAt work on its level.
        originFollowNode.transform.position = new Vector3(MainScript.m_MainScript.avatar.transform.position.x + offsetX, transform.position.y, MainScript.m_MainScript.avatar.transform.position.z + offsetZ);
        originFollowNode.transform.SetParent(MainScript.m_MainScript.avatar.transform);

    }



    void OnMouseOver()
    {
        // The flag keeps it to one effect per hover, since OnMouseOver fires every frame the
        // cursor stays on the collider.
        if (!isHighlighted)
        {
            isHighlighted = true;
            if (MainScript.m_MainScript.isInNightMode)
            {
                fxHighlighted = Instantiate(MainScript.m_MainScript.fxHighlightObjectNight, transform.position, Quaternion.identity);
                Debug.Log("yo");
            }
            else
            {
                fxHighlighted = Instantiate(MainScript.m_MainScript.fxHighlightObjectDay, transform.position, Quaternion.identity);
            }
        }
    }

    private void OnMouseExit()
    {
        Destroy(fxHighlighted);
        isHighlighted = false;
    }





    private void Update()
    {
        
        if (isWithPlayer)
        {

           
            // Within 1 unit of the node it stands still; otherwise it steps forward and turns
            // toward the node, each gated by its own flag.
            if(Vector3.Distance(transform.position,originFollowNode.transform.position) > 1)
            {
                if (canMove)
                {
                    rb.MovePosition(transform.position + transform.forward * speed * Time.deltaTime);
                }

                if (canLookAtAvatar)
                {
                    transform.LookAt(new Vector3(originFollowNode.transform.position.x, transform.position.y, originFollowNode.transform.position.z));
                }
                
            }
            
            if (!MainScript.m_MainScript.bougnouxFollower.Contains(this.gameObject))
            {
                MainScript.m_MainScript.bougnouxFollower.Add(this.gameObject);
            }

            if (Input.GetMouseButtonDown(1))
            {
               
                RaycastHit hit;
                // The mouse position becomes a Vector3 with z 0, and the ray runs from that point
                // along the camera's forward.
                if (Physics.Raycast(MainScript.m_MainScript.camera.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y)), MainScript.m_MainScript.camera.transform.forward, out hit, Mathf.Infinity, layerMaskHit))
                {
                    if (hit.transform.gameObject == this.gameObject && isAttacking == false)
                    {
                        
                        isAttacking = true;
                        // Reaches the ActiveEffects of whichever effect component is on this
                        // object; with no receiver nothing happens and no error is raised.
                        hit.transform.gameObject.SendMessage("ActiveEffects", SendMessageOptions.DontRequireReceiver);

                    }

                }
            }

            
        }

        // rb can be gone because NormalTrap destroys it; in Unity a destroyed component compares
        // equal to null.
        if(rb != null)
        {
            if(rb.velocity.magnitude > 0)
            {
                if (isMoving == false)
                {
                    isMoving = true;
                    if (GetComponent<NormalTrap>() != null)
                    {
                        AnimRouladeTrap.SetBool("Moving", true);
                    }
                }
            }

            else
            {
                if (isMoving == true)
                {
                    isMoving=false;
                    if (GetComponent<NormalTrap>() != null)
                    {
                        AnimRouladeTrap.SetBool("Moving", false);
                    }
                }
            }
        }
        
    }

    private void OnDestroy()
    {
        Destroy(originFollowNode);
        if (MainScript.m_MainScript.bougnouxFollower.Contains(this.gameObject))
        {
            MainScript.m_MainScript.bougnouxFollower.Remove(this.gameObject);
        }
    }



}
