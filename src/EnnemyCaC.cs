/*
 * Melee enemy that chases the avatar: in each physics step while beyond range, it steps forward
 * and turns toward the avatar, using the rb and speed it inherits.
 */
using UnityEngine;

public class EnnemyCaC : EnnemyScript
{

    private GameObject target;

    // Start is called before the first frame update
    void Start()
    {
        target = MainScript.m_MainScript.avatar;
    }

   


    public float range = 2.2f;
    public float hitRecoverTime = 5f;


    [HideInInspector] public bool canMove = true;
    private void FixedUpdate()
    {
        // Inside range it neither moves nor turns; the attack trigger clears canMove during its
        // cooldown.
        if(Vector3.Distance(transform.position, target.transform.position) > range)
        {
            if (canMove)
            {
                rb.MovePosition(transform.position + transform.forward * speed * Time.deltaTime);
            }

            transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z));
        }
    }
}
