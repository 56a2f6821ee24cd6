/*
 * Drives the character select screen. The arrow buttons cycle a sprite preview and show whether
 * each colour is unlocked or affordable, and the start button buys the colour if needed and loads
 * the lobby. Coins, purple kills and each colour's unlock flag live in PlayerPrefs and are copied
 * into unlockableMatrix's statics in Start. The chosen index is left in the static currentChar for
 * PlayerInstance to read after the scene change. Previewing never spends coins; only startGame
 * does, through unlockableFormat.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class characterSelectController : MonoBehaviour
{
    /// <summary>
    /// The sprite indices are the character indices PlayerInstance uses, and index 0 is treated as
    /// unlocked with no price.
    /// </summary>
    public List<Sprite> character = new List<Sprite>();
    public SpriteRenderer sr;
    public static int selectedChar;
    public static int currentChar;

    public GameObject playerChar;
    public static int characterId;
    //UI
    public Button startBtn;
    public Text coinsToUnlock;
    public Text myCoins;

    //buttons
    public bool buyButton;



    
   
    void Start()
    {

        coinsToUnlock = coinsToUnlock.GetComponent<Text>();
        myCoins = myCoins.GetComponent<Text>();
        startBtn = startBtn.GetComponent<Button>();
        // Each visit starts the preview at index 0, while currentChar keeps the last started
        // character.
        selectedChar = 0;
        PlayerPrefs.Save();

        // Missing keys default to 0, so on a first run the player has no coins and only index 0 is
        // unlocked.
        unlockableMatrix.coins = PlayerPrefs.GetInt("coins", 0);
        myCoins.text = "My coins: " + unlockableMatrix.coins.ToString();
        unlockableMatrix.purplesKilled = PlayerPrefs.GetInt("purplesKilled",0);

        unlockableMatrix.redUnlocked = PlayerPrefs.GetInt("redUnlocked", 0);
        unlockableMatrix.yellowUnlocked = PlayerPrefs.GetInt("yellowUnlocked", 0);
        unlockableMatrix.blueUnlocked = PlayerPrefs.GetInt("blueUnlocked", 0);
        unlockableMatrix.orangeUnlocked = PlayerPrefs.GetInt("orangeUnlocked", 0);
        unlockableMatrix.pinkUnlocked = PlayerPrefs.GetInt("pinkUnlocked", 0);
        unlockableMatrix.brownUnlocked = PlayerPrefs.GetInt("brownUnlocked", 0);
        unlockableMatrix.whiteUnlocked = PlayerPrefs.GetInt("whiteUnlocked", 0);

        Debug.Log("COINS:" + unlockableMatrix.coins.ToString());
    }

    void Update()
    {
       Debug.Log("purples killed: "+ unlockableMatrix.purplesKilled.ToString());
    }

    public void nextOption(){
        startBtn.interactable = false;
        // Wraps past the end: with 8 sprites, index 7 goes to 0.
        selectedChar += 1;
        if(selectedChar == character.Count){
            selectedChar = 0;
        }
        sr.sprite = character[selectedChar];

        // startBtn stays off unless nextPrevInfo turns it back on for this index.
        nextPrevInfo();
        
    }

    public void backOption(){
        selectedChar -= 1;
        // Wraps below zero to the last index: with 8 sprites, index 0 goes to 7.
        if(selectedChar < 0){
            selectedChar = character.Count-1;
        }
        sr.sprite = character[selectedChar];
        nextPrevInfo();

    }

    public void startGame(){
        
        // Buys the selected character first if it is locked and affordable. The button is only
        // clickable if nextPrevInfo found the character unlocked or affordable.
        unlockableCharacters();
        currentChar = selectedChar;
        
        SceneManager.LoadScene("lobby");
    }

    private void unlockableCharacters(){
        if(selectedChar == 0){
           
            coinsToUnlock.text = "unlocked";
            startBtn.interactable = true;
        } else if(selectedChar == 1){
            unlockableFormat(unlockableMatrix.redUnlocked, unlockableMatrix.redPrice, "redUnlocked");
            
        } else if(selectedChar == 2){
            Debug.Log("yellow able to unlock");
            unlockableFormat(unlockableMatrix.yellowUnlocked, unlockableMatrix.yellowPrice, "yellowUnlocked");  
        }else if(selectedChar == 3){
           
            unlockableFormat(unlockableMatrix.blueUnlocked, unlockableMatrix.bluePrice, "blueUnlocked");
        }else if(selectedChar == 4){
            unlockableFormat(unlockableMatrix.orangeUnlocked, unlockableMatrix.orangePrice, "orangeUnlocked");
        }else if(selectedChar == 5){
       
            unlockableFormat(unlockableMatrix.pinkUnlocked, unlockableMatrix.pinkPrice, "pinkUnlocked");
        }else if(selectedChar == 6){
           
            unlockableFormat(unlockableMatrix.brownUnlocked, unlockableMatrix.brownPrice, "brownUnlocked");
        }else if(selectedChar == 7){
            unlockableFormat(unlockableMatrix.whiteUnlocked, unlockableMatrix.whitePrice, "whiteUnlocked");
        }
    }

    /// <summary>
    /// Preview-only check. It shows the price or "unlocked", and enables start when the player
    /// could pay, without touching coins or PlayerPrefs.
    /// </summary>
    private void unlockableFormatBasic(int characterUnlocked, int characterPrice, string prefName){
        if(characterUnlocked == 0){
            coinsToUnlock.text = "Coins to unlock: " + characterPrice.ToString();
            if(unlockableMatrix.coins >= characterPrice){
                startBtn.interactable = true;
            } else {
                startBtn.interactable = false;
            }
        } else {
            coinsToUnlock.text = "unlocked";
            startBtn.interactable = true;
        }
    }

    /// <summary>
    /// Runs after every arrow press and maps the current index to its price and saved flag.
    /// </summary>
    private void nextPrevInfo(){
        if(selectedChar == 0){
            
            coinsToUnlock.text = "unlocked";
            startBtn.interactable = true;
        } else if(selectedChar == 1){
            unlockableFormatBasic(unlockableMatrix.redUnlocked, unlockableMatrix.redPrice, "redUnlocked");
            
        } else if(selectedChar == 2){
            unlockableFormatBasic(unlockableMatrix.yellowUnlocked, unlockableMatrix.yellowPrice, "yellowUnlocked"); 
        }else if(selectedChar == 3){
           unlockableFormatBasic(unlockableMatrix.blueUnlocked, unlockableMatrix.bluePrice, "blueUnlocked");
        }else if(selectedChar == 4){
            unlockableFormatBasic(unlockableMatrix.orangeUnlocked, unlockableMatrix.orangePrice, "orangeUnlocked");
        }else if(selectedChar == 5){
            unlockableFormatBasic(unlockableMatrix.pinkUnlocked, unlockableMatrix.pinkPrice, "pinkUnlocked");
        }else if(selectedChar == 6){
            unlockableFormatBasic(unlockableMatrix.brownUnlocked, unlockableMatrix.brownPrice, "brownUnlocked");
        }else if(selectedChar == 7){
            unlockableFormatBasic(unlockableMatrix.whiteUnlocked, unlockableMatrix.whitePrice, "whiteUnlocked");
        }
    }

    /// <summary>
    /// Spending version, used on start. For example, with 50 coins and a price of 30, coins drop to
    /// 20, and both the coin count and the flag named by prefName are written and saved.
    /// characterUnlocked is a copy, so the static unlockableMatrix field keeps its old value until
    /// Start reloads it from PlayerPrefs.
    /// </summary>
    public void unlockableFormat(int characterUnlocked, int characterPrice, string prefName){
         if(characterUnlocked == 0){
                
                coinsToUnlock.text = "Coins to unlock: " + characterPrice.ToString();
                if(unlockableMatrix.coins >= characterPrice){
                    startBtn.interactable = true;
                    unlockableMatrix.coins -= characterPrice;
                    PlayerPrefs.SetInt("coins", unlockableMatrix.coins);
                    PlayerPrefs.Save();

                    characterUnlocked = 1;
                    PlayerPrefs.SetInt(prefName, characterUnlocked);
                    PlayerPrefs.Save();
                } else {
                    startBtn.interactable = false;
                }
                
            } else {
                coinsToUnlock.text = "unlocked";
                startBtn.interactable = true;
            }
    }
   /// <summary>
   /// Time.timeScale is global and survives scene loads, so it is reset to 1 here in case the
   /// caller left the game paused.
   /// </summary>
   public void loadScene(string menuName){
        Debug.Log("currentChar:" + currentChar.ToString());

        Time.timeScale = 1f;
        SceneManager.LoadScene(menuName);

        
    }
}
