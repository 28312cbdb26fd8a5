/*
 * Gives its object a mouse-down handler with an empty body, so clicks do nothing.
 */
using UnityEngine;

public class Destroyator : MonoBehaviour
{


    private void OnMouseDown()
    {
        
        
    }
}
