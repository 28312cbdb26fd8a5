/*
 * Ultimate heal type with no behavior beyond what it inherits from BougnouxUltimate.
 */
using UnityEngine;

public class UltimateHeal : BougnouxUltimate
{

}
