/*
 * Moves a cloud along its negative local X through its Rigidbody each physics step, destroys it at
 * the end trigger, and keeps its material matched to day or night.
 */
using System;
using UnityEngine;

public class cloudMove : MonoBehaviour
{

   private Rigidbody rb;
   public cloudGene cloudGeneScr;


    public float speed = 5;

    // Use this for initialization
    void Start()
    {

        // The inspector speed is replaced by a random value from 0.5 to 2 units per second.
        speed = UnityEngine.Random.Range(0.5f, 2f);
        rb = GetComponent<Rigidbody>();
    }

    private void FixedUpdate()
    {

        // Time.deltaTime inside FixedUpdate gives the fixed step, so the cloud moves speed units
        // per second.
        rb.MovePosition(transform.position - transform.right  * speed * Time.deltaTime);
        changeMaterial();
    }

     void OnTriggerEnter(Collider other)
     {
        if (other.tag == "TriggerEnd")
        {
            Destroy(gameObject);
        }
     }

    public void changeMaterial()
    {
        if (!MainScript.m_MainScript.isInNightMode)// jour
        {
            // Clouds with no cloudGeneScr keep their current material.
            if (cloudGeneScr != null )
            {
                GetComponent<MeshRenderer>().material = cloudGeneScr.cloudDay;
            }
                
        } else // nuit
        {
            if (cloudGeneScr != null)
            {
                GetComponent<MeshRenderer>().material = cloudGeneScr.cloudNight;

            }
        }
    }
}
