/*
 * Refreshes the ammo label every frame from the static shooting.bulletCounter, and reads the
 * current gun's name to decide whether ammo applies. Objects named BulletCounter and gun must
 * exist when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class bulletCounter : MonoBehaviour
{
    public static int bulletAmount;
    public Text bulletText;
    private GameObject bulletUI;

    private GameObject gun;
    private shooting gunShooting;
   
    void Start()
    {
        bulletUI = GameObject.Find("BulletCounter");
        bulletText = bulletUI.GetComponent<Text>();
        bulletAmount = 0;

        gun = GameObject.Find("gun");
        gunShooting = gun.GetComponent<shooting>();
    }

    // Update is called once per frame
    void Update()
    {
        // The pistol shows a dash instead of a count.
        if(gunShooting.gunName == "pistol"){
            bulletText.text = "Bullets: -";
        } else {
            bulletText.text = "Bullets: " + shooting.bulletCounter.ToString();
        }
        
        
    }
}
