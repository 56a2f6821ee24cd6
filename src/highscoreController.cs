/*
 * Shows the final score and the saved high score. Update raises and saves the high score whenever
 * the score beats it. loadScene resets timeScale to 1 so a paused game does not stay frozen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class highscoreController: MonoBehaviour
{
    public TextMeshProUGUI scoreTxt;
    public TextMeshProUGUI highscoreText;
    int highscore;
    // Start is called before the first frame update
    void Start()
    {
        scoreTxt.text = score.scoreAmount.ToString();
        highscore = PlayerPrefs.GetInt("highscore",0);
        highscoreText.text = highscore.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (score.scoreAmount > highscore)
        {
            highscore = score.scoreAmount;
            highscoreText.text = score.scoreAmount.ToString();
            PlayerPrefs.SetInt("highscore",highscore);
        }
    }
    public void loadScene(string menuName)
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(menuName);
    }
}
