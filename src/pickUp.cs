/*
 * Turns a pickup into a weapon swap when the player touches it. Start loads the unlock count from
 * PlayerPrefs and caches the scene's "gun" object with its shooting and SpriteRenderer components.
 * Update rerolls a weapon number every frame. The trigger handler reads the latest roll, refills
 * that weapon's ammo, copies it into the static shooting.bulletCounter, swaps the gun sprite and
 * name, spawns a dust effect and destroys the pickup. Objects named "gun" and "firePoint" must
 * exist when Start runs.
 */
using UnityEngine;

public class pickUp : MonoBehaviour
{
    GameObject gun;
    SpriteRenderer gunSprite;
    public static Sprite normalgunSprite;
    public static Sprite ShotgunSprite;
    public static Sprite UziSprite;
    public static Sprite AkSprite;
    public static Sprite SniperSprite;
    public static Sprite HeavyRevSprite;
    public static Sprite WaterGunSprite;
    public static Sprite rayGunSprite;
    public static Sprite purpleAKSprite;
    public static Sprite lmgSprite;
    public static Sprite tommySprite;
    public static Sprite laserRifleSprite;
    shooting gunShooting;
    int whatToSpawn;
    /// <summary>
    /// The switch below indexes this array out of case order: case 1 (uzi) uses index 2, case 2
    /// (shotgun) uses index 1, and case 6 (rayGun) uses index 7.
    /// </summary>
    public Sprite[] gunSprites = {normalgunSprite, ShotgunSprite, UziSprite, AkSprite, SniperSprite, HeavyRevSprite,
    WaterGunSprite, rayGunSprite, purpleAKSprite, lmgSprite, tommySprite, laserRifleSprite};
    public GameObject dustEffect; 
    private GameObject effect;
    GameObject firepoint;
    private int uziB;
    private int shotgunB;
    private int akB;
    private int sniperB;
    Vector2 startPosition;
    private bool isPlayingPickup;
    void Start()
    {
        // A missing key defaults to 1, so on a fresh save only case 1 can be rolled.
        unlockableMatrix.gunsUnlocked = PlayerPrefs.GetInt("gunsUnlocked", 1);
        gun = GameObject.Find("gun");
        gunShooting = gun.GetComponent<shooting>();
        gunSprite = gun.GetComponent<SpriteRenderer>();
        firepoint = GameObject.Find("firePoint");
        startPosition = new Vector2(firepoint.transform.localPosition.x, firepoint.transform.localPosition.y);
        uziB = gunShooting.uziBullets;
        shotgunB = gunShooting.shotgunBullets;
        akB = gunShooting.akBullets;
        sniperB = gunShooting.sniperBullets;
    }

    void Update()
    {
        // The int overload of Random.Range excludes its upper bound, so the +1 makes the roll run
        // from 1 to gunsUnlocked inclusive. With gunsUnlocked = 3 the roll is 1, 2 or 3 (uzi,
        // shotgun or ak). The roll is redrawn every frame, so the weapon handed out is whichever
        // roll came last before the touch.
        whatToSpawn = Random.Range(1, unlockableMatrix.gunsUnlocked + 1);

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "player")
        {
            // The shared SFX AudioSource is checked first, so the pop is skipped while any sound
            // on it is still playing rather than stacking on top of it.
            isPlayingPickup = SFXController.sFXController.GetComponent<AudioSource>().isPlaying;
            if(isPlayingPickup == false)
            {
                SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.pop);
            }

            // Each case follows the same steps. It sets that weapon's ammo field to its full
            // amount, sets the sprite and the gunName string, spawns dust, and destroys this
            // pickup. A roll that matches no case leaves the pickup in place.
            switch(whatToSpawn)
            {
                case 1:
                    gunShooting.uziBullets = 100;
                    // bulletCounter is static, so the fresh count is the one the shooting code
                    // sees regardless of which instance reads it.
                    shooting.bulletCounter = gunShooting.uziBullets;
                    gunSprite.sprite = gunSprites[2];
                    gunShooting.gunName = "uzi";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 3f);
                    // Unity defers Destroy to the end of the frame, so the break and anything
                    // after it still run.
                    Destroy(this.gameObject);
                    break;
                case 2:
                    gunShooting.shotgunBullets = 20;
                    shooting.bulletCounter = gunShooting.shotgunBullets;
                    gunSprite.sprite = gunSprites[1];
                    gunShooting.gunName = "shotgun";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 3f);
                    Destroy(this.gameObject);
                    break;
                case 3:
                    gunShooting.akBullets = 120;
                    shooting.bulletCounter = gunShooting.akBullets;
                    gunSprite.sprite = gunSprites[3];
                    gunShooting.gunName = "ak";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 3f);
                    Destroy(this.gameObject);
                    break;
                case 4:
                    gunShooting.sniperBullets = 40;
                    shooting.bulletCounter = gunShooting.sniperBullets;
                    gunSprite.sprite = gunSprites[4];
                    gunShooting.gunName = "sniper";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 3f);
                    Destroy(this.gameObject);
                    break;
                case 5:
                    gunShooting.heavyRevolverBullets = 35;
                    shooting.bulletCounter = gunShooting.heavyRevolverBullets;
                    gunSprite.sprite = gunSprites[5];
                    gunShooting.gunName = "heavyRevolver";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 3f);
                    Destroy(this.gameObject);
                    break;
                case 6:
                    gunShooting.rayGunBullets = 50;
                    shooting.bulletCounter = gunShooting.rayGunBullets;
                    gunSprite.sprite = gunSprites[7];
                    gunShooting.gunName = "rayGun";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 3f);
                    Destroy(this.gameObject);
                    break;
                case 7:
                    gunShooting.purpleBeemBullets = 60;
                    shooting.bulletCounter = gunShooting.purpleBeemBullets;
                    gunSprite.sprite = gunSprites[8];
                    gunShooting.gunName = "purpleBeem";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 3f);
                    Destroy(this.gameObject);
                    break;
                case 8:
                    gunShooting.purpleAKBullets = 100;
                    shooting.bulletCounter = gunShooting.purpleAKBullets;
                    gunSprite.sprite = gunSprites[9];
                    gunShooting.gunName = "purpleAK";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    // From case 8 onward the dust lingers for 1 second instead of 3.
                    Destroy(effect, 1f);
                    Destroy(this.gameObject);
                    break;
                case 9:
                    gunShooting.lmgBullets = 150;
                    shooting.bulletCounter = gunShooting.lmgBullets;
                    gunSprite.sprite = gunSprites[10];
                    gunShooting.gunName = "lmg";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 1f);
                    Destroy(this.gameObject);
                    break;
                case 10:
                    gunShooting.tommyBullets = 150;
                    shooting.bulletCounter = gunShooting.tommyBullets;
                    gunSprite.sprite = gunSprites[11];
                    gunShooting.gunName = "tommy";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 1f);
                    Destroy(this.gameObject);
                    break;
                case 11:
                    gunShooting.laserRifleBullets = 250;
                    shooting.bulletCounter = gunShooting.laserRifleBullets;
                    gunSprite.sprite = gunSprites[12];
                    gunShooting.gunName = "laserRifle";
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, 1f);
                    Destroy(this.gameObject);
                    break;
            }
        }
        
    }
}
