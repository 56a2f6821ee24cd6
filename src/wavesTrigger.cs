/*
 * Watches the shared enemySpawner state every frame. Once a wave is marked finished and no enemies
 * are left, it zeroes the spawner's enemy counter and adds one to score.waveAmount.
 */
using TMPro;
using UnityEngine;

public class wavesTrigger : MonoBehaviour
{
    private int wavenumber; //wavenumber is just how many enemies dont touch with out a good reason
    private bool isNextWave; //next wave is setup to go only once with a singular bool

    void Start()
    {
        wavenumber = enemySpawner.enemyCounter; // start the wave number count giving it the value of the enemy counter
    }

    void Update()
    {
        Debug.Log("current enemy Counter" + enemySpawner.currentEnemyCounter);
        Debug.Log("enemy Counter" + enemySpawner.enemyCounter);


        if (enemySpawner.waveFinished && enemySpawner.currentEnemyCounter <= 0) //if the wave is finish and the enemies killed counter is <= 0 start the wave
        {
            enemySpawner.enemyCounter = 0;

            wavenumber = 25; //wavenumber set to 25

            score.waveAmount++; // the amount of waves played +1

            // Clearing this flag stops the same finished wave from being counted again on the next
            // frame.
            enemySpawner.waveFinished = false;

        }
    }

    

    void OnTriggerEnter2D(Collider2D collision)
    {
    }
}
