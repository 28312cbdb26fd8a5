/*
 * Shows a day or night highlight effect over this object while the mouse ray hits it, and removes
 * the effect once the ray hits something else.
 */
using UnityEngine;

public class farmDoor : MonoBehaviour
{
    private bool isHighlighted;
    GameObject fxHighlighted;

    /// <summary>
    /// Mask of every layer except layer 11, so colliders on that layer never stop the ray.
    /// </summary>
    int layerMaskHit = ~(1 << 11);

    // Update is called once per frame
    void Update()
    {
      
        RaycastHit hit;
        // The ray starts at the mouse's screen point converted to world space and runs along the
        // camera's forward axis; when it hits nothing, no branch runs and any highlight stays.
        if (Physics.Raycast(MainScript.m_MainScript.camera.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y)), MainScript.m_MainScript.camera.transform.forward, out hit, Mathf.Infinity, layerMaskHit))
        {
            // Si la ray touche un building
            if (hit.transform.gameObject == this.gameObject)
            {
                // isHighlighted keeps one effect per hover; its day or night style is fixed when
                // the hover starts.
                if (!isHighlighted)
                {
                    isHighlighted = true;
                    if (MainScript.m_MainScript.isInNightMode)
                    {
                        fxHighlighted = Instantiate(MainScript.m_MainScript.fxHighlightObjectNight, hit.transform.position + new Vector3(0.4f, 0, 0.1f), Quaternion.identity);
                    }
                    else
                    {
                        fxHighlighted = Instantiate(MainScript.m_MainScript.fxHighlightObjectDay, hit.transform.position + new Vector3(0.4f, 0, 0.1f), Quaternion.identity);
                    }
                }
            }
            else
            {
                Destroy(fxHighlighted);
                isHighlighted = false;
            }
        }
    }
}
