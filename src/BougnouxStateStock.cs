using UnityEngine;

/// <summary>
/// Holds the creature prefabs and sits on the main script object; eggs read bougnouxNeutral from
/// it.
/// </summary>
public class BougnouxStateStock : MonoBehaviour
{
    public GameObject bougnouxEggs;
    public GameObject bougnouxNeutral;


    [Header("Bougnoux Basics")]
    public GameObject bougnouxBomb;
    public GameObject bougnouxHeal;
    public GameObject bougnouxTrap;

}
