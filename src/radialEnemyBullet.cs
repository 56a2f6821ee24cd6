/*
 * Removes an enemy bullet two seconds after DestroyBullet first schedules it; DestroyBullet is
 * called every frame, on any collision, and on touching the player or a "corners" trigger.
 */
using UnityEngine;

public class radialEnemyBullet : MonoBehaviour
{
    public float speed;
    private Transform player;
    private Vector2 target;
    private GameObject bulletEffect;

    void Start()
    {

    }

    void Update()
    {
        DestroyBullet();
    }
    void DestroyBullet()
    {
        Destroy(gameObject, 2f);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        DestroyBullet();

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "player")
        {
            DestroyBullet();
        }
        if (collision.tag == "corners")
        {
            DestroyBullet();
        }

    }
   
}
