/*
 * Opens and closes a door by setting the animator's PlayerIn parameter when an object tagged
 * Player enters or leaves the trigger; the public PlayerIn field is only reset in Start.
 */
using UnityEngine;

public class OpenPortillons : MonoBehaviour
{
    public bool PlayerIn;
    public Animator AnimDoor;
    // Start is called before the first frame update
    void Start()
    {
        PlayerIn = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Player"))
        {
            AnimDoor.SetBool("PlayerIn", true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == ("Player"))
        {
            AnimDoor.SetBool("PlayerIn", false);
        }
    }
}
