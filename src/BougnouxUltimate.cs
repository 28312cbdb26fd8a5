using UnityEngine;

/// <summary>
/// Base type for the ultimate creature forms.
/// </summary>
public class BougnouxUltimate : BougnouxScript
{
    

}
