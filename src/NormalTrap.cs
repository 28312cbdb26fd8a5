/*
 * Trap effect. ActiveEffects plants the creature where it stands: it stops movement, removes the
 * rigidbody, enables the trigger sphere and takes the creature off the avatar's follower list.
 * When destroyed, it scatters five bougnouxTrapAPoil copies around its spot.
 */
using System.Collections.Generic;
using UnityEngine;

public class NormalTrap : BougnouxEffects
{
    public GameObject bougnouxTrapAPoil;
    public SphereCollider colliderTriggerTrap;

    public float explosionRadius = 4f;

    public void ActiveEffects()
    {
        canMove = false;
        canLookAtAvatar = false;
        Destroy(rb);
        colliderTriggerTrap.enabled = true;
        // Clearing isWithPlayer stops the inherited Update from adding it back to the list.
        isWithPlayer = false;
        if (MainScript.m_MainScript.bougnouxFollower.Contains(this.gameObject))
        {
            MainScript.m_MainScript.bougnouxFollower.Remove(this.gameObject);
        }
    }

    private void OnDestroy()
    {
        Instantiate(bougnouxTrapAPoil, transform.position + new Vector3(0.2f, 0, 0), Quaternion.identity);
        Instantiate(bougnouxTrapAPoil, transform.position + new Vector3(0.2f, 0, 0.3f), Quaternion.identity);
        Instantiate(bougnouxTrapAPoil, transform.position + new Vector3(-0.1f, 0, 0.2f), Quaternion.identity);
        Instantiate(bougnouxTrapAPoil, transform.position + new Vector3(-0.2f, 0, -0.3f), Quaternion.identity);
        Instantiate(bougnouxTrapAPoil, transform.position + new Vector3(0.2f, 0, -0.2f), Quaternion.identity); 
    }
}
