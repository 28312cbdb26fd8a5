/*
 * Deals the enemy's damage to the avatar while the avatar stays in this trigger, at most once per
 * cooldownAttackTime. After each hit the enemy is frozen until the cooldown coroutine restores
 * canHit and canMove.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnnemyCaCAttackTrigger : MonoBehaviour
{
    private int damages;
    public EnnemyCaC ennemyCaC;

    private bool canHit = true;

    public float cooldownAttackTime = 1.3f;

    private void Start()
    {
        // Damage is read once at Start, so later changes to ennemyCaC.damages are not seen.
        damages = ennemyCaC.damages;
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.GetComponent<CharacterController>() && canHit)
        {
            PlayerHit(other.gameObject);
        }
    }

    IEnumerator cooldownAttack()
    {
        yield return new WaitForSeconds(cooldownAttackTime);
        canHit = true;
        ennemyCaC.canMove = true;
    }

    private void PlayerHit(GameObject avatar)
    {
        avatar.GetComponent<CharacterController>().changeLifePoint(-damages);
        canHit=false;
        ennemyCaC.canMove = false;

        StartCoroutine(cooldownAttack());

        
    }
}
