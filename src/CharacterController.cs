/*
 * Moves the avatar from the input axes and tracks its life. FixedUpdate sets the horizontal
 * velocity, turns the mesh to face it and switches between the run and idle animations.
 * changeLifePoint applies healing or damage, flashes the life bar for 0.4 s and opens the defeat
 * menu when life reaches zero or below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CharacterController : MonoBehaviour
{
    Rigidbody rb;
    public Animator AnimRun;


    [HideInInspector] public int actualLife;

    public float speed = 20f;
    public float maxSpeed = 200f;
    public int maxLife = 100;

    [Header("Objects")]
    public GameObject camPosObject;
    public Animator animator;
    public Image lifeBar;
    public GameObject lifebarObj;





    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        actualLife = maxLife;        
    }
    private void FixedUpdate()
    {
            if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
            {
            
                float x = Input.GetAxis("Horizontal") * speed;
                float y = Input.GetAxis("Vertical") * speed;
                
                // Keeping rb.velocity.y leaves vertical speed to physics.
                rb.velocity = new Vector3(x, rb.velocity.y, y);

        MainScript.m_MainScript.meshAvatar.transform.forward = rb.velocity;


                animator.SetBool("MoveButtonDown", true);
                animator.Play("Run 0");

            }
            else
            {
                animator.SetBool("MoveButtonDown", false);
                animator.Play("Idle");
            }

    }

    public void changeLifePoint(int lifeChangeAmount)
    {
        // A sum at or above maxLife clamps to it. At 90 with +25, the 115 becomes 100. At 20 with
        // -25, the -5 is kept and triggers GameOver.
        if (actualLife + lifeChangeAmount < maxLife)
        {
            actualLife += lifeChangeAmount;
        }
        else
        {
            actualLife = maxLife;
        }

        actualizeLifePoint();

        if(actualLife <= 0)
        {
            GameOver();
        }

    }

    private void actualizeLifePoint()
    {
        // The fill is life times 0.01, so 75 life gives 0.75.
        lifeBar.fillAmount = actualLife * 0.01f;
        StartCoroutine(showLifeTime());
    }

    IEnumerator showLifeTime()
    {
        lifebarObj.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        lifebarObj.SetActive(false);
    }

    private void GameOver()
    {
        MainScript.m_MainScript.defeatMenu.SetActive(true);
    }

    

    

}
