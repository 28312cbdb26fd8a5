/*
 * When an object with CharacterController enters the trigger, Splouch destroys the referenced
 * bougnouxBleuAPoil object.
 */
using UnityEngine;

public class TriggerMiniBougnouBleu : MonoBehaviour
{
    public GameObject bougnouxBleuAPoil;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<CharacterController>())
        {
            Splouch();
        }
    }

    public void Splouch()
    {
        Destroy(bougnouxBleuAPoil);
    }
}
