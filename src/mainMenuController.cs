/*
 * Handles the main menu buttons. loadScene switches scenes with the game unpaused, and quitGame
 * exits. newGame shows a confirmation canvas, newGameNo hides it, and newGameYes wipes the saved
 * progress and loads the lobby.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainMenuController : MonoBehaviour
{
    public static bool GameIsPaused;
    [SerializeField] private Button showMessageButton;
    private bool isnewGame;
    public Canvas confirmCanvas;

    void Start()
    {
        
    }
    void Update()
    {
    }
    public void loadScene(string menuName)
    {
        // Both the static pause flag and timeScale outlive a scene load. Without this reset, a
        // game left paused would open frozen.
        pauseMenu.GameIsPaused = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene(menuName);
    }
    public void quitGame()
    {
        Debug.Log("quit game");
        Application.Quit();
    }
    public void newGame()
    {
        if(isnewGame == false)
        {
            confirmCanvas.enabled = true; 
        }
    }
    public void newGameYes()
    {
        startNewGame("lobby");
    }
    public void newGameNo()
    {
        confirmCanvas.enabled = false;
    }
    /// <summary>
    /// Sets gunsUnlocked, the seven colour flags from red to white, coins, highscore and
    /// purplesKilled to 0 before loading the scene. Values held in unlockableMatrix are reset in
    /// memory too, and each key is saved to PlayerPrefs.
    /// </summary>
    void startNewGame(string menuName)
    {
        pauseMenu.GameIsPaused = false;
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("gunsUnlocked", 0);
        PlayerPrefs.Save();
        unlockableMatrix.redUnlocked = 0;
        unlockableMatrix.yellowUnlocked = 0;
        unlockableMatrix.blueUnlocked = 0;
        unlockableMatrix.orangeUnlocked = 0;
        unlockableMatrix.pinkUnlocked = 0;
        unlockableMatrix.brownUnlocked = 0;
        unlockableMatrix.whiteUnlocked = 0;
        PlayerPrefs.SetInt("redUnlocked", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("yellowUnlocked", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("blueUnlocked", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("orangeUnlocked", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("pinkUnlocked", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("brownUnlocked", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("whiteUnlocked", 0);
        PlayerPrefs.Save();
        unlockableMatrix.coins = 0;      
        PlayerPrefs.SetInt("coins", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("highscore", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("purplesKilled", 0);
        PlayerPrefs.Save();
        SceneManager.LoadScene(menuName);
    }
}
