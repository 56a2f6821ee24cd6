/*
 * Moves an enemy by the same approach, hold and retreat rule, based on its distance to the object
 * tagged "player". Each time its countdown runs out it fires a full ring of radialBulletsNumber
 * bullets. Start fills both the countdown and maxSpeed from the Inspector values. Update restores
 * speed from maxSpeed every frame before moving, so movement always uses the starting speed.
 */
using UnityEngine;

public class shotEnemyRadial : MonoBehaviour
{
    public float speed; // enemy speed
    public float stoppingDistance;//stop distance so it doesnt collide
    public float retreatDistance;//retreat distance so it moves away
    public GameObject enemyBulletRadial; //enemy radial firing
    private GameObject destroyBullet; //this is the bullet to destory
    private bool isShooting; //this is the bool to see if the enemy is shooting
    private const float radius = 1f;
    public Transform player; //player transform
    private float timeBtwShots; //this is just the value to get it going 
    /// <summary>
    /// The default of 8 gives one bullet every 45 degrees; a value set in the Inspector replaces
    /// it.
    /// </summary>
    public int radialBulletsNumber = 8;// number of new bullet sprites shot
    public float startTimeBtwShots; //its how fast the enemy shoots defined on start
    private float maxSpeed;// max enemy speed

    void Start()
    {
        timeBtwShots = startTimeBtwShots; //it uses the timeBtw shots to count and start the timer
        maxSpeed = speed; // ensure it doesnt go higher and have a max speed
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("player").transform; //finds the player

        // maxSpeed is copied once in Start, so any change made to speed during play is overwritten
        // here on the next frame.
        speed = maxSpeed; //sets the max speed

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
            transform.position = Vector2.MoveTowards(transform.position, player.position, -speed * Time.deltaTime);//using - speed it reverse back from the player in the same speed it move towards it

        }

        // Called every frame; the countdown inside decides whether a ring actually fires.
        radialShot(radialBulletsNumber);//calls radial shot
    }

    void radialShot(int projectiles)
    {
        if (timeBtwShots <= 0) //the startime is <= 0 
        {

            float increaseAngleBy = 360f / projectiles;
            float angle = 0f;
            Vector2 origin = transform.position;

            for (int i = 0; i <= projectiles - 1; i++)
            {
                // Angle 0 points straight up and the ring goes clockwise; with 8 bullets, bullet 1
                // heads up and to the right along about (0.707, 0.707).
                float xOffSet = origin.x + (Mathf.Sin(angle * Mathf.PI / 180) * radius); // this calculates bullet end offset x
                float yOffSet = origin.y + (Mathf.Cos(angle * Mathf.PI / 180) * radius); // this calculates bullet end offset y

                Vector2 direction = new Vector2(xOffSet, yOffSet) - origin; // the  direction of the bullet is calculated by subtracting its end position from its starting position
                Vector2 Force = direction.normalized * 4f;// normlized vector because its x,y coordinates and Force field set to 4f to move the bullets otherwise the bullets would just be still

                var obj = Instantiate(enemyBulletRadial, origin, Quaternion.identity);// Creates the bullet
                // Every bullet leaves the enemy's centre at speed 4; the enemyBulletRadial prefab
                // must have a Rigidbody2D or this line throws.
                obj.GetComponent<Rigidbody2D>().velocity = Force;// uses the direction to shoot the bullt

                angle = angle + increaseAngleBy;




            }

            // The reset happens once after the whole ring, so every bullet of a volley is made in
            // the same frame.
            timeBtwShots = startTimeBtwShots;
        }
        else
        {
            timeBtwShots -= Time.deltaTime;
        }
    }

}
