/*
 * Copies the main camera's rotation onto this object every physics step.
 */
using UnityEngine;

public class LookCamera : MonoBehaviour
{
    private void FixedUpdate()
    {
        this.transform.rotation = MainScript.m_MainScript.camera.transform.rotation;
    }
}
