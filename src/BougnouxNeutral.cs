/*
 * Follower type that adds nothing to BougnouxScript and uses its inherited behavior unchanged.
 */
using UnityEngine;

public class BougnouxNeutral : BougnouxScript
{
   
    

}
