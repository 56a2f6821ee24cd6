/*
 * Moves an enemy shot in a straight line toward where the object tagged player stood when the shot
 * spawned. The shot is destroyed with a hit effect when it arrives, on any collision, or when it
 * touches a player or corners trigger.
 */
using UnityEngine;

public class enemyBullet : MonoBehaviour
{
    public float speed;
    private Transform player;
    private Vector2 target;
    public GameObject hitEffect;
    GameObject bulletEffect;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("player").transform;
        // The target is captured only once, so the shot does not home in on the player.
        target = new Vector2(player.position.x, player.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, 
                                                target,
                                                speed * Time.deltaTime);
        // MoveTowards lands exactly on the target once the shot is within one step of it, so this
        // exact comparison does become true.
        if(transform.position.x == target.x && transform.position.y == target.y){
            DestroyBullet();
        }
    }

    void DestroyBullet(){
        
        bulletEffect = Instantiate(hitEffect, transform.position, Quaternion.identity);
        Destroy(bulletEffect, 3);
        Destroy(gameObject);
    }

    void OnCollisionEnter2D(Collision2D collision) {
          DestroyBullet();
    }

    void OnTriggerEnter2D(Collider2D collision){
        if(collision.tag == "player"){
            DestroyBullet();
        }
        if(collision.tag == "corners"){
            DestroyBullet();
        }
       
    }
}
