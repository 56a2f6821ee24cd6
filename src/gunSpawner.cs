/*
 * Keeps one gun crate at this object's position. It spawns a new crate only when the previous one
 * has been destroyed and at least spawnRate seconds have passed since the last spawn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class gunSpawner : MonoBehaviour
{    
    public GameObject gunCrate;
    public GameObject gunCrateInstance;
    public float spawnRate;
    private float randX;
    private Vector2 whereToSpawn;
    private float nextSpawn;
    public static bool gunBox;

    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextSpawn && gunCrateInstance == null)
        {
            nextSpawn = Time.time + spawnRate;
            whereToSpawn = new Vector2(transform.position.x, transform.position.y);
            gunCrateInstance = Instantiate(gunCrate, whereToSpawn, Quaternion.identity);
        }

    }
}
