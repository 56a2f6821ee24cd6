/*
 * Moves an enemy each frame toward, away from or level with the object tagged "player", depending
 * on its distance, then fires one bullet every startTimeBtwShots seconds. Update drives a
 * countdown through shootEnemyBullet. The countdown field timeBtwShots is filled in Start and
 * changed only by the shooting methods, so the first shot comes one full interval after the level
 * starts. radialShot uses the same countdown and spreads a ring of bullets evenly around the
 * enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shootingEnemy : MonoBehaviour
{
    public float speed; // enemy speed
    public float stoppingDistance;//stop distance so it doesnt collide
    public float retreatDistance;//retreat distance so it moves away
    public Transform player; //player transform
    private float timeBtwShots; //this is just the value to get it going 
    public float startTimeBtwShots; //its how fast the enemy shoots defined on start
    public GameObject enemyBullet; //this is just the enemy bullet sprite griper
    public GameObject enemyBullet2; //second enemy projectile spirite griper
    private GameObject destroyBullet; //this is the bullet to destory
    private bool isShooting; //this is the bool to see if the enemy is shooting

    /// <summary>
    /// Distance from the enemy to the point used to build each ring bullet's direction; at radius 1
    /// every direction already has length 1 before it is normalized.
    /// </summary>
    private const float radius = 1f;


    void Start() //at level start
    {
        timeBtwShots = startTimeBtwShots; //it uses the timeBtw shots to count and start the timer
    }

    void Update()
    {
        // Looked up every frame; if no object has the tag "player", FindGameObjectWithTag returns
        // null and reading .transform throws, so the scene must always contain one.
        player = GameObject.FindGameObjectWithTag("player").transform; //finds the player

        // The branches assume retreatDistance is smaller than stoppingDistance: beyond
        // stoppingDistance the enemy closes in, between the two it holds still, and inside
        // retreatDistance it backs off. A distance exactly equal to either limit matches no
        // branch, so the enemy stays put that frame.
        if (Vector2.Distance(transform.position, player.position) > stoppingDistance) //enemy moves towards the player
        {
            transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
        }

        else if (Vector2.Distance(transform.position, player.position) < stoppingDistance && Vector2.Distance(transform.position, player.position) > retreatDistance)
        {
            transform.position = transform.position;//stops the enemy
        }

        else if (Vector2.Distance(transform.position, player.position) < retreatDistance)
        {
            // Worked example: speed 3 at 60 frames per second moves the enemy 0.05 units away per
            // frame.
            transform.position = Vector2.MoveTowards(transform.position, player.position, -speed * Time.deltaTime);//using - speed it reverse back from the player in the same speed it move towards it

        }

        // Runs after movement, so a bullet spawns at the enemy's updated position.
        shootEnemyBullet();//calls shootenemy bullet
    }

    void shootEnemyBullet()
    {
        if (timeBtwShots <= 0) //the startime is <= 0 
        {
            // Only one bullet is made per interval and it gets no velocity here, so any movement
            // must come from the enemyBullet prefab itself.
            destroyBullet = Instantiate(enemyBullet, transform.position, Quaternion.identity);//it instatiate/ creates the enemyBullet prefab into position transform.position using Quaternion.identity for the zero rotation because enemies bullets dont need any rotation

            // Resetting instead of adding drops the leftover time: with startTimeBtwShots 2, a
            // countdown that reaches -0.01 restarts at exactly 2.
            timeBtwShots = startTimeBtwShots; //starttime set into timebtw shots variable
        }
        else //else the time is more >0
        {
            timeBtwShots -= Time.deltaTime; //timebtw shots starts subtracting the time eventually reaching <=0 and shooting the bullet again
        }
    }

    private IEnumerator shootCooldown()
    {
        isShooting = true; // is shooing set it to true now its true
        yield return new WaitForSeconds(1);// wait for 1 second
        isShooting = false; // is shooing set back to false
        Debug.Log("shoot on cooldown"); //code to check it works by printing
    }

    /// <summary>
    /// Fires projectiles bullets in one ring when the countdown has run out, otherwise ticks it
    /// down, using the same timeBtwShots field as shootEnemyBullet.
    /// </summary>
    void radialShot(int projectiles)
    {
        if (timeBtwShots <= 0) //the startime is <= 0 
        {


            //here is where the projectile are setup witch shootenemy bullet doesnt have
            float increaseAngleBy = 360f / projectiles;
            float angle = 0f;
            Vector2 origin = transform.position;

            // With projectiles 0 the loop runs zero times and only the timer resets; 360f / 0
            // gives float infinity rather than throwing.
            for (int i = 0; i <= projectiles - 1; i++)
            {
                // x uses Sin and y uses Cos, so angles run clockwise from straight up: with 8
                // projectiles the step is 45 degrees, so bullet 0 goes along (0,1), bullet 2 along
                // (1,0) and bullet 4 along (0,-1).
                float xOffSet = origin.x + (Mathf.Sin(angle * Mathf.PI / 180) * radius); // this calculates bullet end offset x
                float yOffSet = origin.y + (Mathf.Cos(angle * Mathf.PI / 180) * radius); // this calculates bullet end offset y

                Vector2 direction = new Vector2(xOffSet, yOffSet) - origin; // the  direction of the bullet is calculated by subtracting its end position from its starting position
                // The factor 4 fixes every ring bullet's speed at 4 units per second.
                Vector2 Force = direction.normalized * 4f;// normlized vector because its x,y coordinates and Force field set to 4f to move the bullets otherwise the bullets would just be still

                var obj = Instantiate(enemyBullet2, origin, Quaternion.identity);// Creates the bullet
                // The enemyBullet2 prefab must carry a Rigidbody2D, or GetComponent returns null
                // and this line throws.
                obj.GetComponent<Rigidbody2D>().velocity = Force;// uses the direction to shoot the bullt

                angle = angle + increaseAngleBy;




            }
            timeBtwShots = startTimeBtwShots;
        }
        else
        {
            timeBtwShots -= Time.deltaTime;
        }
    }



}
