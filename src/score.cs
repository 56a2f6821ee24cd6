/*
 * Holds the run's score and wave as static counters, resets them to 0 and 1 in Start, and rewrites
 * the "Points" and "Wave" texts every frame, so any code that changes the counters is reflected on
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{
    public static int scoreAmount;
    Text scoreText;

    public static int waveAmount;
    GameObject waveObj;

    Text wave;
    // Start is called before the first frame update
    void Start()
    {
        scoreText = GetComponent<Text>();
        scoreAmount = 0;

        waveObj = GameObject.Find("Wave");
        wave = waveObj.GetComponent<Text>();
        waveAmount = 1;
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "Points: " + scoreAmount.ToString();
        wave.text = "Wave: " + waveAmount.ToString();
    }
}
