using UnityEngine;
using UnityEngine.SceneManagement;

public class healthSpawner : MonoBehaviour
{
    public GameObject hpcrate;
    public GameObject hpCrateInstance;
    public float spawnRate;
    private float randX;
    private Vector2 whereToSpawn;
    private float nextSpawn;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextSpawn && hpCrateInstance  == null)
        {
            nextSpawn = Time.time + spawnRate;
            whereToSpawn = new Vector2(transform.position.x, transform.position.y);
            hpCrateInstance = Instantiate(hpcrate, whereToSpawn, Quaternion.identity);
        }
    }
}
