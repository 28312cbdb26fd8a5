/*
 * Bomb effect started through ActiveEffects. It picks the nearest enemy within aggroRange, stops
 * following the avatar, and either runs at that enemy or walks straight ahead. It explodes on
 * reaching the enemy or after a 3 s fuse, whichever comes first, damaging each enemy collider
 * within explosionRadius and destroying itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NormalBomb : BougnouxEffects
{
    private Transform targetBomb;
    public float aggroRange;
    private float shortestDistance;
    private GameObject shortestEnnemy;
    public float explosionRadius;
    private bool isAttackingBomb;

    public GameObject explosionBougnouxFx;

    private int ennemyCount;

    private bool notarget;

    public void ActiveEffects()
    {
        ennemyCount = 0;

        // Any collider carrying EnnemyScript counts; on a tie the first one found stays, since the
        // test is strictly less than.
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, aggroRange);
        foreach (var hitCollider in hitColliders)
        {
            if (hitCollider.GetComponent<EnnemyScript>() != null)
            {
                ennemyCount += 1;
                float distance = Vector3.Distance(transform.position, hitCollider.gameObject.transform.position);

                if (shortestEnnemy == null || distance < shortestDistance)
                {
                    shortestDistance = distance;
                    shortestEnnemy = hitCollider.gameObject;
                }
            }

        }
        if (ennemyCount > 0)
        {
            
            targetBomb = shortestEnnemy.transform;
            // The fuse runs in both branches, so the bomb explodes within 3 s even if it never
            // reaches a target.
            StartCoroutine(debugTimeBeforeExplosion());


        }
        else
        {
            notarget = true;
            StartCoroutine(debugTimeBeforeExplosion());
        }

        // Clearing these stops the inherited follow movement, so FixedUpdate alone steers the
        // bomb.
        canMove = false;
        canLookAtAvatar = false;
        isAttackingBomb = true;

    }

    /// <summary>
    /// In the editor, red shows the blast radius and blue the aggro radius.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, explosionRadius);
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, aggroRange);
    }

    private void FixedUpdate()
    {
        if (isAttackingBomb && !notarget && targetBomb != null)
        {
            
            // Movement stops at 1.7 but the explosion fires below 1.9, so a bomb that stops has
            // already exploded: at 1.8 it steps once more and explodes in the same step.
            if (Vector3.Distance(transform.position, targetBomb.transform.position) > 1.7f)
            {
                rb.MovePosition(transform.position + transform.forward * speed * Time.deltaTime);
                transform.LookAt(new Vector3(targetBomb.transform.position.x, transform.position.y, targetBomb.transform.position.z));
            }

            if (Vector3.Distance(transform.position, targetBomb.transform.position) < 1.9f)
            {
                explosion();
            }
        }

        // With no target, or once its target is destroyed, it walks straight ahead.
        else if(isAttackingBomb)
        {
            rb.MovePosition(transform.position + transform.forward * speed * Time.deltaTime);
            transform.LookAt(transform.position + transform.forward);
        }

        
    }

    private void explosion()
    {
        // Destroy waits for the end of the frame, so a later physics step or the fuse could call
        // this again before then; the bomb explodes once.
        if (!isAttackingBomb)
        {
            return;
        }
        isAttackingBomb = false;
        Instantiate(explosionBougnouxFx, transform.position, Quaternion.identity);

            Collider[] hitColliders = Physics.OverlapSphere(transform.position, explosionRadius);
            foreach (var hitCollider in hitColliders)
            {
                // Damage goes per collider, so an enemy object with two colliders in range takes
                // it twice.
                if (hitCollider.gameObject.GetComponent<EnnemyScript>() != null)
                {
                    hitCollider.gameObject.GetComponent<EnnemyScript>().TakeDamage(damages);
                }

            }

            Destroy(this.gameObject);
        

    }


    /// <summary>
    /// Fuse: after 3 s the bomb explodes wherever it is, unless it has already exploded.
    /// </summary>
    IEnumerator debugTimeBeforeExplosion()
    {
        yield return new WaitForSeconds(3f);
        explosion();
        
    }
}
