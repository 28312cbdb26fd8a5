using UnityEngine;

/// <summary>
/// Spawn marker; the mesh is hidden when play starts.
/// </summary>
public class Spawner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<MeshRenderer>().enabled = false;
    }

    
}
