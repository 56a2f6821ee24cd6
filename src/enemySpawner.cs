/*
 * Spawns enemies in timed groups of four. On each timer tick while the wave is unfinished and the
 * live count is between 0 and 24, it picks one prefab index from score.waveAmount and schedules
 * the next tick 5 to 7 seconds ahead. It then instantiates that prefab at four random spawn
 * points. The static counters and waveFinished are set in Start, and other scripts can read or
 * change them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemySpawner : MonoBehaviour
{
    
    public GameObject[] enemys = new GameObject[]{ purple, gray, lime, darkPink, darkPurple,darkBrown}; 
    public static GameObject purple;
    public static GameObject gray;
    public static GameObject lime;
    public static GameObject darkPink;
    public static GameObject darkPurple;
    public static GameObject darkBrown;
    public int randomNumber;
    private float randX;
    private Vector2 whereToSpawn;
    private float spawnRate;
    private float nextSpawn;
    public static int enemyCounter;
    public static int currentEnemyCounter;    
    public static int maxEnemyCounter = 4;
    public static bool waveFinished;
    public Transform[] spawnPoints;    
    int randomSpawnPoint;
    int randomSpawnPoint2;
    int randomSpawnPoint3;
    int randomSpawnPoint4;

    // Start is called before the first frame update
    void Start()
    {       
        waveFinished = false;        
        enemyCounter = 0;        
        currentEnemyCounter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (waveFinished== false)
        {        
            // The live count gates spawning. At 24 one more group can still spawn, giving 28;
            // above 24 nothing spawns until the count falls back into range.
            if (currentEnemyCounter <= 24 && currentEnemyCounter >= 0)
            {                
                if (Time.time > nextSpawn)
                {
                    // The wave number picks the prefab. Waves up to 2 use index 0, 3–4 use 1, 5
                    // uses 2, 6 uses 3, 7 uses 4 and 8–9 use 5. From wave 10 the integer
                    // Random.Range picks 0 to enemys.Length - 1, since the upper bound is
                    // excluded.
                    if(score.waveAmount <=2)
                    {
                        randomNumber = 0;
                    }
                    else if (score.waveAmount >= 3 && score.waveAmount < 5)
                    {
                        randomNumber = 1;
                    }
                    else if (score.waveAmount >= 5 && score.waveAmount < 6)
                    {
                        randomNumber = 2;
                    }
                    else if (score.waveAmount >= 6 && score.waveAmount < 7)
                    {
                        randomNumber = 3;
                    }
                    else if (score.waveAmount >= 7 && score.waveAmount < 8)
                    {
                        randomNumber = 4;
                    }
                    else if (score.waveAmount >= 8 && score.waveAmount < 10)
                    {
                        randomNumber = 5;
                    }
                    else if(score.waveAmount>=10)
                    {
                        randomNumber = UnityEngine.Random.Range(0, enemys.Length);
                    }
                     
                    // The next tick is scheduled even on the tick that only marks the wave
                    // finished.
                    spawnRate = UnityEngine.Random.Range(5f,7f);
                    nextSpawn = Time.time + spawnRate;
                    // The four picks are independent, so several enemies can share one spawn
                    // point.
                    randomSpawnPoint = UnityEngine.Random.Range(0, spawnPoints.Length);
                    randomSpawnPoint2 = UnityEngine.Random.Range(0, spawnPoints.Length);
                    randomSpawnPoint3 = UnityEngine.Random.Range(0, spawnPoints.Length);
                    randomSpawnPoint4 = UnityEngine.Random.Range(0, spawnPoints.Length);

                    // Each group adds 4, so the sixth group brings enemyCounter to 24. The tick
                    // after that marks the wave finished instead of spawning, which gives 24
                    // enemies per wave.
                    if (enemyCounter >= 24)
                    {
                        waveFinished = true;
                    }
                    else
                    {
                        Instantiate(enemys[randomNumber], spawnPoints[randomSpawnPoint].position, Quaternion.identity);
                        Instantiate(enemys[randomNumber], spawnPoints[randomSpawnPoint2].position, Quaternion.identity);
                        Instantiate(enemys[randomNumber], spawnPoints[randomSpawnPoint3].position, Quaternion.identity);
                        Instantiate(enemys[randomNumber], spawnPoints[randomSpawnPoint4].position, Quaternion.identity);
                        waveFinished = false;
                        currentEnemyCounter += 4;
                        enemyCounter += 4;
                    }
                }
            }
            else if(currentEnemyCounter<0)
            {
                // A negative live count is pulled back to 0 so the range check above can pass
                // again.
                currentEnemyCounter = 0;
            }          
        }        
    }
}
