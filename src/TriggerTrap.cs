/*
 * When an enemy enters the trigger, it damages each enemy within the trap's explosionRadius by the
 * trap's damages value and destroys the trap.
 */
using UnityEngine;

public class TriggerTrap : MonoBehaviour
{
    public NormalTrap trapBougnoux;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<EnnemyScript>())
        {
            ExplosionTrap();
        }
    }

    private void ExplosionTrap()
    {
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, trapBougnoux.explosionRadius);
        foreach (var hitCollider in hitColliders)
        {
            if(hitCollider.gameObject.GetComponent<EnnemyScript>()!= null)
            {
                hitCollider.gameObject.GetComponent<EnnemyScript>().TakeDamage(trapBougnoux.damages);
                // Destroy waits for the end of the frame, so the loop still reaches every enemy in
                // range.
                Destroy(trapBougnoux.gameObject);
            }
                

        }
    }



}
