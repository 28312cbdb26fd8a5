/*
 * Extends the follower base with a hidden growth counter and a growth limit of four.
 */
using UnityEngine;

public class BougnouxEffects : BougnouxScript
{
    [HideInInspector] public int actualGrowth;
    public int maxGrowthUntilUltimate = 4;
}
