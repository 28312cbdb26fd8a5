/*
 * Highlights a berry under the mouse cursor. Each frame it casts a ray from the cursor along the
 * camera's forward, ignoring layer 11. A hit on itself spawns one day or night highlight effect,
 * and a hit on anything else removes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class berry : MonoBehaviour
{
    [HideInInspector] public bool isHold;
    private int layerMaskHit = ~(1 << 11);

    private bool isHighlighted;
    private GameObject fxHighlighted;
    


    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(MainScript.m_MainScript.camera.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y)), MainScript.m_MainScript.camera.transform.forward, out hit, Mathf.Infinity, layerMaskHit))
        {
            if (hit.transform.gameObject == this.gameObject)
            {
                if (!isHighlighted)
                {
                    isHighlighted = true;
                    if (MainScript.m_MainScript.isInNightMode)
                    {
                        fxHighlighted = Instantiate(MainScript.m_MainScript.fxHighlightObjectNight, hit.transform.position, Quaternion.identity);
                    }
                    else
                    {
                        fxHighlighted = Instantiate(MainScript.m_MainScript.fxHighlightObjectDay, hit.transform.position, Quaternion.identity);
                        Debug.Log("ghh");
                    }
                    
                }
                
            }
            else
            {
                // A ray that hits nothing leaves the highlight as it is; only a hit on another
                // object clears it.
                Destroy(fxHighlighted);
                isHighlighted=false;
            }

            
        }
         
    } 








}
