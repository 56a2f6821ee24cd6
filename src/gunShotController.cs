/*
 * Runs the gun shop screen. Start loads the saved unlock count and coins from PlayerPrefs into
 * unlockableMatrix and uses that count as the index of the gun to offer. It shows the gun's
 * sprite, price and description, and showUnlockableGuns enables the start button only if coins
 * cover the price. startGame buys the gun through unlockableGuns, copies the index to currentGun
 * and reloads "gunShop", so Start runs again and offers the next gun.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class gunShotController : MonoBehaviour
{    
    public SpriteRenderer sr;    
    public List<Sprite> gunSprite = new List<Sprite>();
    public Sprite[] gunSprite2;
    /// <summary>
    /// These are static, so they keep their values across scene loads. currentGun holds the last
    /// chosen gun for other scripts.
    /// </summary>
    public static int selectedGun;
    public static int currentGun;
    public GameObject gun;
    public static int gunId;

    public Button startBtn;
    public Text coinsToUnlock;
    public Text myCoins;

    public int totalGuns;

    public TextMeshProUGUI textDisplay;
    public string[] gunDesc;

    // Start is called before the first frame update
    void Start()
    {        
        coinsToUnlock = coinsToUnlock.GetComponent<Text>();
        myCoins = myCoins.GetComponent<Text>();
        // With no saved key, GetInt returns 0, so a new save offers gun 0 first.
        totalGuns = PlayerPrefs.GetInt("gunsUnlocked");
        unlockableMatrix.gunsUnlocked = totalGuns;
        startBtn = startBtn.GetComponent<Button>();
        // The unlock count is also the index: with 3 guns unlocked, gun 3 is offered next.
        selectedGun = totalGuns;
        unlockableMatrix.coins = PlayerPrefs.GetInt("coins", 0);        
        myCoins.text = "My coins: " + unlockableMatrix.coins;

        
        Debug.Log("gun selected:" + selectedGun);
        Debug.Log("selected gun and total guns" + selectedGun + totalGuns);
        // Once the count reaches gunSprite.Count there is nothing left to offer, so the start
        // button is disabled. If the index is also above 10, showUnlockableGuns matches no branch
        // and these messages stay on screen.
        if (selectedGun >= 0 && selectedGun < gunSprite.Count)
        {
            sr.sprite = gunSprite[selectedGun];
            
        }
        else
        {
            coinsToUnlock.text = "Wow you actually got them all";
            textDisplay.text = "Those are all the guns unlocked... for now :p";
            startBtn.enabled = false;

            
        }
        showUnlockableGuns();
    }
    public void startGame()
    {
        // The purchase must be saved before the reload, because the reloaded scene's Start reads
        // the new gunsUnlocked from PlayerPrefs.
        unlockableGuns();
        currentGun = selectedGun;
        SceneManager.LoadScene("gunShop");
    }
    public void backButton()
    {
        SceneManager.LoadScene("lobby");
    }
    /// <summary>
    /// Passes the current index's unlock flag, price and PlayerPrefs key to unlockSelector. An
    /// index outside 0–10 does nothing.
    /// </summary>
    public void unlockableGuns()
    {
        if (selectedGun == 0)
        {            
            unlockSelector(unlockableMatrix.uziUnlocked, unlockableMatrix.uziPrice, "uziUnlocked");
        }
        if (selectedGun == 1)
        {
            unlockSelector(unlockableMatrix.shotgunUnlocked, unlockableMatrix.shotgunPrice, "shotgunUnlocked");
        }
        if (selectedGun == 2)
        {
            unlockSelector(unlockableMatrix.sniperUnlocked, unlockableMatrix.akPrice, "akUnlocked");
        }
        if (selectedGun == 3)
        {
            unlockSelector(unlockableMatrix.sniperUnlocked, unlockableMatrix.sniperPrice, "sniperUnlocked");
        }
        if (selectedGun == 4)
        {
            unlockSelector(unlockableMatrix.heavyRevolverUnlocked, unlockableMatrix.heavyRevolverPrice, "heavyRevolverUnlocked");
        }
        if (selectedGun == 5)
        {                        
            unlockSelector(unlockableMatrix.raygunUnlocked, unlockableMatrix.rayGunPrice, "rayGunUnlocked");
        }
        if (selectedGun == 6)
        {
            unlockSelector(unlockableMatrix.purpleBeemUnlocked, unlockableMatrix.purpleBeemPrice, "purpleBeemUnlocked");
        }
        if (selectedGun == 7)
        {
            unlockSelector(unlockableMatrix.purpleAKUnlocked, unlockableMatrix.purpleAKPrice, "purpleAKUnlocked");
        }
        if (selectedGun == 8)
        {            
            unlockSelector(unlockableMatrix.lmgUnlocked, unlockableMatrix.lmgPrice, "lmgUnlocked");
        }
        if (selectedGun == 9)
        {
            unlockSelector(unlockableMatrix.tommyUnlocked, unlockableMatrix.tommyPrice, "tommyUnlocked");
        }
        if (selectedGun == 10)
        {
            unlockSelector(unlockableMatrix.laserRifleUnlocked, unlockableMatrix.laserRiflePrice, "laserRifleUnlocked");
        }
    }
    public void showUnlockableGuns()
    {
        // Gun 0 is free, and previewing it already writes gunsUnlocked = 1 to PlayerPrefs. The
        // next Start therefore offers gun 1, even if start is never pressed.
        if(selectedGun == 0)
        {
            coinsToUnlock.text = "Coins to unlock: free";
            PlayerPrefs.SetInt("gunsUnlocked", 1);
            PlayerPrefs.Save();
            startBtn.interactable = true;
            textDisplay.text = gunDesc[0];                       
        }
        if (selectedGun == 1)
        {
            showGun(unlockableMatrix.shotgunPrice);
            textDisplay.text = gunDesc[1];
        }
        if(selectedGun == 2)  
        {
            showGun(unlockableMatrix.akPrice);
            textDisplay.text = gunDesc[2];
        }
        if(selectedGun == 3)
        {
            showGun(unlockableMatrix.sniperPrice);
            textDisplay.text = gunDesc[3];
        }
        if (selectedGun == 4)
        {
            showGun(unlockableMatrix.heavyRevolverPrice);
            textDisplay.text = gunDesc[4];
        }
        if (selectedGun == 5)
        {
            showGun(unlockableMatrix.rayGunPrice);
            textDisplay.text = gunDesc[5];
        }
        if (selectedGun == 6)
        {            
            showGun(unlockableMatrix.purpleBeemPrice);
            textDisplay.text = gunDesc[6];
        }
        if (selectedGun == 7)
        {
            showGun(unlockableMatrix.purpleAKPrice);
            textDisplay.text = gunDesc[7];
        }
        if (selectedGun == 8)
        {
            showGun(unlockableMatrix.lmgPrice);
            textDisplay.text = gunDesc[8];
        }
        if (selectedGun == 9)
        {
            showGun(unlockableMatrix.tommyPrice);
            textDisplay.text = gunDesc[9];
        }
        if (selectedGun == 10)
        {            
            showGun(unlockableMatrix.laserRiflePrice);
            textDisplay.text = gunDesc[10];
        }
    }
    /// <summary>
    /// Only shows the price and sets whether start is clickable; no coins are spent here.
    /// </summary>
    void showGun(int gunPrice)
    {
        coinsToUnlock.text = "Coins to unlock: " + gunPrice;
        if (unlockableMatrix.coins >= gunPrice)
        {            
            startBtn.interactable = true;
        }
        else
        {
            startBtn.interactable = false;
        }

    }
    /// <summary>
    /// When the flag is 0 and coins cover the price, it deducts the price and saves the coins. It
    /// then writes 1 under prefName and raises gunsUnlocked in memory and in PlayerPrefs; for
    /// example, 120 coins with a price of 100 leave 20. If coins are short, the button is made
    /// non-interactable. A nonzero flag only shows "unlocked".
    /// </summary>
    void unlockSelector(int gunUnlocked,int gunPrice, string prefName)
    {
        if(gunUnlocked==0)
        {
            coinsToUnlock.text = "Coins to unlock: " + gunPrice;
            if (unlockableMatrix.coins >= gunPrice)
            {
                startBtn.interactable = true;
                unlockableMatrix.coins -= gunPrice;
                PlayerPrefs.SetInt("coins", unlockableMatrix.coins);
                PlayerPrefs.Save();
                gunUnlocked = 1;
                PlayerPrefs.SetInt(prefName, gunUnlocked);
                PlayerPrefs.Save();                
                unlockableMatrix.gunsUnlocked++;
                PlayerPrefs.SetInt("gunsUnlocked", unlockableMatrix.gunsUnlocked);
                PlayerPrefs.Save();
            }
            else
            {
                startBtn.interactable = false;
            }
        }
        else
        {
            coinsToUnlock.text = "unlocked";
            startBtn.interactable = true;
        }
        Debug.Log("gunUnlocked" + gunUnlocked);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
