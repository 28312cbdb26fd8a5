/*
 * Recruits a neutral creature that enters this trigger into MainScript's follower list and marks
 * it isWithPlayer, unless it already follows the player or the list already holds five entries.
 */
using UnityEngine;

public class triggerAggroBougnoux : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<BougnouxNeutral>() != null)
        {
            if (!other.gameObject.GetComponent<BougnouxNeutral>().isWithPlayer)
            {
                if ((MainScript.m_MainScript.bougnouxFollower.Count < 5))
                {
                    other.gameObject.GetComponent<BougnouxNeutral>().isWithPlayer = true;
                    MainScript.m_MainScript.bougnouxFollower.Add(other.gameObject);
                }
            }
        }
    }
}
