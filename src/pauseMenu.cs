/*
 * Toggles pause with Escape or the "Start" input button. pause shows the menu and sets timeScale
 * to 0, resume hides it and restores 1, and the static GameIsPaused decides which one a key press
 * calls. controllerOn flips playerMovement.controllerOn and relabels its button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class pauseMenu : MonoBehaviour
{
    public static bool GameIsPaused;
    public GameObject pauseMenuUI;
    public Button controllerStateB;
    public TextMeshProUGUI controllerStateT;

    private void Start()
    {
        controllerStateB = controllerStateB.GetComponent<Button>(); 
        // The label is looked up among the button's children, so the text object must sit under
        // the button.
        controllerStateT = controllerStateB.GetComponentInChildren<TextMeshProUGUI>();
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)|| Input.GetButtonDown("Start"))
        {
            
            if (GameIsPaused)
            {
                resume();
            }
            else
            {
                pause();
            }
        }
    }    
    public void resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;         
        GameIsPaused = false;
    }
    void pause()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true; 
    }
    public void loadMenu()
    {
        // timeScale stays 0 across scene loads, so it is restored before leaving.
        Time.timeScale = 1f;
        Debug.Log("Button clicked");
        SceneManager.LoadScene("menu");
    }
    public void quitGame()
    {
        Debug.Log("quit game");
        Application.Quit();
    }
    public void controllerOn()
    {
        // The label always names the action the next click will perform.
        if(playerMovement.controllerOn== false)
        {
            playerMovement.controllerOn = true;
            controllerStateT.text = "turn off controller";
            return;
        }
        playerMovement.controllerOn = false;
        controllerStateT.text = "turn on controller";
    }
    
}
