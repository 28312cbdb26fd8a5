using UnityEngine;

/// <summary>
/// Base of the enemies: their life, damages and speed; at 0 life an enemy leaves the wave's list
/// and is destroyed.
/// </summary>
public class EnnemyScript : MonoBehaviour
{
    [HideInInspector] public Rigidbody rb;

    public int life = 100;
    public int damages = 10;
    public float speed = 2f;

    private void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }

    public void TakeDamage(int damage)
    {
        life -= damage;

        if (life <= 0)
        {
            MainScript.m_MainScript.waveManager.ennemyList.Remove(gameObject);
            Destroy(gameObject);
        }
    }
}
