/*
 * Heal berry type with no behavior beyond berry's cursor highlighting.
 */
using UnityEngine;

public class berryHeal : berry
{

}
