/*
 * Gives its object a trigger-enter handler with an empty body, so entering the trigger has no
 * effect.
 */
using UnityEngine;

public class BougnouxBleuAPoil : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        
    }
}
