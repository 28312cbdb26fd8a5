/*
 * Heal effect that raises the avatar's life by healthRestauration, capped at its maximum. It
 * spawns a heal effect 0.9 above the avatar that follows it, then removes itself.
 */
using UnityEngine;

public class NormalHeal : BougnouxEffects
{
    public int healthRestauration;

    public void ActiveEffects()
    {
        MainScript.m_MainScript.avatar.GetComponent<CharacterController>().changeLifePoint(healthRestauration);
        GameObject fxHeal=Instantiate(MainScript.m_MainScript.fxHealBougnoux, MainScript.m_MainScript.avatar.transform.position+ new Vector3(0,0.9f,0), Quaternion.identity);
        fxHeal.transform.SetParent(MainScript.m_MainScript.avatar.transform);
        Destroy(this.gameObject);
    }
}
