/*
 * Runs the player's weapon. Each frame, Update reads Fire1 and calls chooseGun based on gunName
 * and characterSelectController.currentChar. chooseGun sets the shared damage, bullet sprite,
 * trail and shake, then calls one fire method. Fire methods share the lastfired timestamp as a
 * cooldown and offset firePoint from the startPosition cached in Start. They spawn bulletPrefab
 * with an impulse and count down both a per-gun ammo field and the static bulletCounter. When a
 * gun's ammo runs out, resetGunSprite sets gunName back to "pistol" with the character's own
 * sprites and damage.
 */
using UnityEngine;
using UnityEngine.UI;

public class shooting : MonoBehaviour
{
    public Transform firePoint; //get position of the tip of the gun/where the bullets will spawn
    public GameObject bulletPrefab; //this is the bullet prefab
    public shake shake; //shake script for the effect when firing
    public string gunName = "pistol";
    public float bulletForce = 20f; //how fast the bullets are
    public float timeBetweenShots;
    public float startTimeBetweenShots;
    /// <summary>
    /// Number of pellets each shotgun blast spawns; no other gun reads it.
    /// </summary>
    public int bulletCount;
    /// <summary>
    /// Half-width in degrees of the random angle used by the red pistol and the shotgun; each
    /// bullet gets an offset between -spread and +spread.
    /// </summary>
    public float spread;

    /// <summary>
    /// Ammo pools, one per gun. Each fire method decrements its own pool and falls back to the
    /// pistol through resetGunSprite when the pool is empty. Nothing in this class refills them.
    /// </summary>
    public int shotgunBullets = 21;
    public int uziBullets = 100;
    public int sniperBullets = 40;
    public int akBullets = 120;
    public int heavyRevolverBullets = 35;
    public int waterGunBullets = 50;
    public int rayGunBullets = 50;
    public int purpleBeemBullets = 60;
    public int purpleAKBullets = 100;
    public int lmgBullets = 150;
    public int tommyBullets = 150;
    public int laserRifleBullets = 250;

    public Sprite normalGunSprite; //default gun sprite for when a player has no ammo for another gun or is using the defualt gun
    public Sprite RedGunSprite; //different sprite for Red
    public Sprite YellowGunSprite; //different sprite for Yellow
    public Sprite BlueGunSprite; //different sprite for Blue
    public Sprite OrangeGunSprite; //different sprite for Orange
    public Sprite PinkGunSprite; //different sprite for Pink
    public Sprite BrownGunSprite; //different sprite for Brown
    public Sprite WhiteGunSprite; //different sprite for White
    public SpriteRenderer gunSprite; //renderer for the sprite (this also basically grabs the compoenent)
    public float duration = 0.1f; //duration of the shake effect
    public int testbullets;
    /// <summary>
    /// Time.time of the last accepted shot. Every cooldown-gated fire method shares it, so a
    /// cooldown started by one gun also delays the next gun fired.
    /// </summary>
    private float lastfired;
    /// <summary>
    /// The firePoint's local position as placed in the scene. Every per-gun muzzle offset is added
    /// to this, so it must be captured before any fire method moves firePoint.
    /// </summary>
    private Vector2 startPosition;
    private GameObject bullets;

    public SpriteRenderer bulletSprite; //renderer used for changing bullet sprites
    /// <summary>
    /// Base shots per second. Each gated gun waits 1/(FireRate + offset) seconds between shots, for
    /// example 1/(10 - 0.7) ≈ 0.108 s for the blue pistol.
    /// </summary>
    private float FireRate = 10f; // FireRate of the guns
    public TrailRenderer trailEffect;
    private static Sprite normalBSprite; //default bullet sprite
    private static Sprite heavyRevolverBSprite; //heavyRevolver sprite
    private static Sprite waterGunSprite; //bullet sprite for the waterGun
    private static Sprite raygunBSprite; // bullet sprite for the raygun
    private static Sprite yellowBSprite; // bullet sprite for the yellow gun
    private static Sprite blueBSprite; // bullet sprite for the blue gun
    private static Sprite pinkBSprite; // bullet sprite for the pink gun
    private static Sprite brownBSprite; // bullet sprite for the brown gun
    private static Sprite whiteBSprite; // bullet sprite for the white gun
    private static Sprite laserRifleBSprite; // bullet sprite for the laser rifle


    /// <summary>
    /// resetGunSprite and chooseGun pick bullet sprites from this array by index. The order of
    /// entries therefore decides which sprite each weapon shows, and reordering it changes every
    /// weapon's bullet look.
    /// </summary>
    public Sprite[] BspriteArray = {normalBSprite, heavyRevolverBSprite, waterGunSprite, raygunBSprite, yellowBSprite,blueBSprite,pinkBSprite,brownBSprite,whiteBSprite,laserRifleBSprite}; //sprite array
    /// <summary>
    /// Seconds Fire1 must be held before rayGun or purpleBeem starts firing.
    /// </summary>
    public float maxIndicatorTimer = 1f;
    public GameObject chargeEffect;
    public GameObject circleCharge;
    public Image circleChargeImg;
    /// <summary>
    /// Seconds the current charge has been held. It grows while Fire1 is down and returns to zero
    /// on release or when a charged gun runs dry.
    /// </summary>
    public float indicatorTimer = 0f;
    /// <summary>
    /// Static total, decremented by every shot that uses ammo and set to zero by the Fire3 test
    /// input. Being static, it is shared by every instance of this component.
    /// </summary>
    public static int bulletCounter;
    public GameObject purpleshotEffect;
    private GameObject player;
    private Rigidbody2D playerRB;

    /// <summary>
    /// Caches scene lookups. An object tagged "player" with a Rigidbody2D and an object named
    /// circleChargeBG with an Image must exist, or the GetComponent calls here throw.
    /// </summary>
    void Start() {
        player = GameObject.FindWithTag("player");
        playerRB = player.GetComponent<Rigidbody2D>();
        circleCharge = GameObject.Find("circleChargeBG");
        circleChargeImg = circleCharge.GetComponent<Image>();
        gunSprite = GetComponent<SpriteRenderer>(); //grabs component of image it's attached to ( gun image in this case)
        // Captured once, so the later offsets like startPosition.x + 1f never build up from shot
        // to shot.
        startPosition = new Vector2(firePoint.localPosition.x, firePoint.localPosition.y);
        bullets = GameObject.Find("bullet");

    }
    void Update()
    {
        // Hides the charge ring every frame. The charged-gun methods re-enable it only on frames
        // when Fire1 is held, so it shows only while charging.
        circleChargeImg.enabled = false;
        //forces firing off while paused / when the player shouldn't be shooting
        if(!pauseMenu.GameIsPaused) {
            //allows holding down for certain guns
            if(gunName == "uzi" || gunName == "ak" || gunName == "waterGun" || gunName == "purpleAK" || gunName == "lmg" || gunName == "tommy" || gunName == "laserRifle") {
                // Automatic guns try to fire on every frame Fire1 is held, and their own cooldowns
                // limit the rate. On the press frame chooseGun also runs from the once-per-press
                // branch below, and the cooldown blocks that second shot.
                if(Input.GetButton("Fire1")) {
                    chooseGun(gunName);
                }
            }
            //allows holding down the pistol for certain characters
            if(characterSelectController.currentChar == 3 || characterSelectController.currentChar == 4 || characterSelectController.currentChar == 5) {
                // Characters 3, 4 and 5 can hold the pistol down. Their fire methods carry
                // cooldowns of about 0.108 s, 0.102 s and 0.333 s.
                if(gunName == "pistol" && Input.GetButton("Fire1")) {
                    chooseGun(gunName);
                }
            }
            // Charged guns are called every frame with no button check. This lets them see both
            // the hold that builds charge and the GetButtonUp that clears it.
            if(gunName == "rayGun" || gunName == "purpleBeem") {
                chooseGun(gunName);
            }

            //requires to mash for all other guns
            if(Input.GetButtonDown("Fire1")) {
                // Anything not handled above fires once per press. Guns without a cooldown, such
                // as the shotgun, heavy revolver and the pistols of characters 0, 1, 2, 6 and 7,
                // fire only through this branch.
                chooseGun(gunName);
            }
        }
        //for test
        if(Input.GetButtonDown("Fire3")) {
            // Test input. It runs even while paused, zeroes the static counter and puts the
            // current character's pistol back.
            bulletCounter = 0;
            resetGunSprite();
        }
    }

    /// <summary>
    /// Restores the pistol for the current character by setting gunName, muzzle position, gun
    /// sprite, bullet sprite and damage. A currentChar outside 0 to 7 matches no branch, changes
    /// nothing and leaves gunName as it was.
    /// </summary>
    void resetGunSprite() {
        //reset gun sprite, changes based on character

        //DEFAULT
        if(characterSelectController.currentChar == 0) {
            gunName = "pistol";
            firePoint.localPosition = startPosition;
            gunSprite.sprite = normalGunSprite;
            bulletSprite.sprite = BspriteArray[0];
            // bulletDamage is reached through the type name, so it is one shared static value that
            // replaces whatever the previous gun set.
            enemyHealth.bulletDamage = 1f;
        }

        //RED
        else if(characterSelectController.currentChar == 1) {
            gunName = "pistol";
            firePoint.localPosition = startPosition;
            gunSprite.sprite = RedGunSprite;
            bulletSprite.sprite = BspriteArray[0];
            enemyHealth.bulletDamage = 1f;
        }

        //YELLOW
        else if(characterSelectController.currentChar == 2) {
            gunName = "pistol";
            // Yellow's muzzle sits 0.6 further out and 0.2 higher; yellowGun applies the same
            // offset again on every shot.
            firePoint.localPosition = new Vector2(startPosition.x + 0.6f, startPosition.y + 0.2f);
            gunSprite.sprite = YellowGunSprite;
            bulletSprite.sprite = BspriteArray[5];
            enemyHealth.bulletDamage = 5f;

        }
        //BLUE
        else if(characterSelectController.currentChar == 3) {
            gunName = "pistol";
            firePoint.localPosition = startPosition;
            gunSprite.sprite = BlueGunSprite;
            bulletSprite.sprite = BspriteArray[6];
            enemyHealth.bulletDamage = 2f;
        }
        //ORANGE
        else if(characterSelectController.currentChar == 4) {
            gunName = "pistol";
            // orangeGun moves the muzzle to x + 0.6 when it actually fires, so this x + 0.5 holds
            // only until the first shot.
            firePoint.localPosition = new Vector2(startPosition.x + 0.5f, startPosition.y + 0.17f); //offset for the spinning fire point
            gunSprite.sprite = OrangeGunSprite;
            bulletSprite.sprite = BspriteArray[0];
            enemyHealth.bulletDamage = 3f;
        }
        //PINK
        else if(characterSelectController.currentChar == 5) {
            gunName = "pistol";
            firePoint.localPosition = startPosition;
            gunSprite.sprite = PinkGunSprite;
            bulletSprite.sprite = BspriteArray[7];
            enemyHealth.bulletDamage = 5f;
        }
        //BROWN
        else if(characterSelectController.currentChar == 6) {
            gunName = "pistol";
            firePoint.localPosition = startPosition;
            gunSprite.sprite = BrownGunSprite;
            bulletSprite.sprite = BspriteArray[8];
            enemyHealth.bulletDamage = 8f;
        }
        //WHITE
        else if(characterSelectController.currentChar == 7) {

            gunName = "pistol";
            firePoint.localPosition = startPosition;
            gunSprite.sprite = WhiteGunSprite;
            bulletSprite.sprite = BspriteArray[9];
            enemyHealth.bulletDamage = 10f;
        }
    }

    //red gun that spreads
    void redGun() {
        // Fires three bullets at once, each at its own random angle. With spread 10 and firePoint
        // at 45°, each bullet gets a z angle between 35° and 55°. There is no cooldown, so Update
        // lets it fire only once per press.
        SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.bigshot);
        Quaternion desiredRot = firePoint.rotation;
        for (int x = 0; x < 3; x++)
        {
            // The float overload of Random.Range can return either end, so angles of exactly
            // ±spread are possible.
            desiredRot = Quaternion.Euler(firePoint.eulerAngles.x, firePoint.eulerAngles.y, firePoint.eulerAngles.z + UnityEngine.Random.Range(-spread, spread));
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, desiredRot);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
            //each bullet flies the way its own spread turned it
            bulletRb.AddForce(bullet.transform.right * bulletForce, ForceMode2D.Impulse);
        }
    }

    //yellow gun
    void yellowGun(int Force) {
        // Moves the muzzle out to match the yellow sprite before spawning. Force is added to
        // bulletForce: chooseGun passes 10, so with bulletForce 20 the impulse is 30 along
        // firePoint.right.
        firePoint.localPosition = new Vector2(startPosition.x + 0.6f, startPosition.y + 0.2f);
        SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
        GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
        //GetComponent gets components
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
        
        //firePoint.right = right arrow on inspector
        bulletRb.AddForce(firePoint.right * (bulletForce + Force), ForceMode2D.Impulse);
    }
    
    //blue gun that has quicker fire rate
    void blueGun() {
        // Cooldown is 1/9.3 ≈ 0.108 s. lastfired is stamped only when a shot goes out, so calls
        // during the cooldown do nothing.
        if(Time.time - lastfired > 1/(FireRate-0.7))
        {
            lastfired = Time.time;
            firePoint.localPosition = startPosition;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
            
            // Impulse is bulletForce + 20, which is 40 with the default bulletForce.
            bulletRb.AddForce(firePoint.right * (bulletForce+20f), ForceMode2D.Impulse);
        }
    }
    //orangle gun that rotates the fire point and fires quicker
    void orangeGun() {
        // Cooldown is 1/9.8 ≈ 0.102 s, with impulse bulletForce + 10.
        if(Time.time - lastfired > 1/(FireRate-0.2))
        {
            lastfired = Time.time;
            firePoint.localPosition = new Vector2(startPosition.x + 0.6f, startPosition.y + 0.17f);
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

            //firePoint.right = right arrow on inspector
            bulletRb.AddForce(firePoint.right * (bulletForce+10f), ForceMode2D.Impulse);
        }
    }
    //pink gun
    void pinkGun() {
        // Cooldown is 1/(10 - 7) ≈ 0.333 s, the slowest of the pistols that can be held down. The
        // muzzle stays where resetGunSprite put it.
        if(Time.time - lastfired > 1/(FireRate-7f))
        {
            lastfired = Time.time;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

            //firePoint.right = right arrow on inspector
            bulletRb.AddForce(firePoint.right * bulletForce, ForceMode2D.Impulse);
        }
    }
    //brown gun
    void brownGun() {
        // No cooldown, so it fires once per press. The muzzle moves 0.38 forward and the impulse
        // is bulletForce + 20.
        firePoint.localPosition = new Vector2(startPosition.x + 0.38f, startPosition.y);
        SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
        GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
        //GetComponent gets components
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

        //firePoint.right = right arrow on inspector
        bulletRb.AddForce(firePoint.right * (bulletForce+20), ForceMode2D.Impulse);
    }
    //white gun
    void whiteGun() {
        // Muzzle 0.9 forward, impulse bulletForce + 20, one shot per press.
        firePoint.localPosition = new Vector2(startPosition.x + 0.9f, startPosition.y);
        SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
        GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
        //GetComponent gets components
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
        
        //firePoint.right = right arrow on inspector
        bulletRb.AddForce(firePoint.right * (bulletForce+20f), ForceMode2D.Impulse);
    }
    //polling system for switching between guns
    void chooseGun(string gunName) {
        // Dispatches on the gunName parameter, which is the field's value passed in by Update.
        // Each branch sets the shared trail, bullet sprite and enemyHealth.bulletDamage first,
        // then calls the fire method, so damage and sprite are in place before any bullet spawns.
        if (gunName == "pistol"){
            trailEffect.enabled = false;
            // Calling resetGunSprite on every pistol shot re-applies the character's sprite,
            // muzzle and damage, overwriting whatever the last gun left behind.
            resetGunSprite();

            if(characterSelectController.currentChar == 0) {
                shoot();
                shake.intensity = 0.17f;
                shake.shakeEffect(duration);
            }
            else if(characterSelectController.currentChar == 1) {
                redGun();
                shake.intensity = 0.37f;
                shake.shakeEffect(duration);
            }
            else if(characterSelectController.currentChar == 2) {
                yellowGun(10);
                shake.intensity = 0.17f;
                shake.shakeEffect(duration);
            }
            else if(characterSelectController.currentChar == 3) {
                blueGun();
                // Shake runs on every call, including frames when blueGun's cooldown skipped the
                // shot; the same holds for the orange and pink branches.
                shake.intensity = 0.1f;
                shake.shakeEffect(duration);
            }
            else if(characterSelectController.currentChar == 4) {
                orangeGun();
                shake.intensity = 0.1f;
                shake.shakeEffect(duration);
            }
            else if(characterSelectController.currentChar == 5) {
                pinkGun();
                shake.intensity = 0.2f;
                shake.shakeEffect(duration);
            }
            else if(characterSelectController.currentChar == 6) {
                brownGun();
                shake.intensity = 0.3f;
                shake.shakeEffect(duration);
            }
            else if(characterSelectController.currentChar == 7) {
                whiteGun();
                shake.intensity = 0.5f;
                shake.shakeEffect(duration);
            }
            
        }
        else if (gunName == "shotgun") {
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[0];
            enemyHealth.bulletDamage = 5f;
            shake.intensity = 0.5f;
            shootShotgun();
            shake.shakeEffect(duration);
            // Writes the remaining shotgun ammo into bulletAmount after the shot, replacing the
            // decrement made inside shootShotgun. global:: is needed because this class's static
            // field bulletCounter hides the type of the same name.
            global::bulletCounter.bulletAmount = shotgunBullets;
        }
        else if (gunName == "uzi") {
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[0];
            enemyHealth.bulletDamage = 2f;
            shake.intensity = 0.15f;
            shootUzi();
            shake.shakeEffect(duration);
        }
        else if (gunName == "ak") {
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[0];
            enemyHealth.bulletDamage = 4f;
            shake.intensity = 0.2f;
            shootAk();
            shake.shakeEffect(duration);
        }
        else if (gunName == "sniper") {
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[1];
            enemyHealth.bulletDamage = 20f;
            shake.intensity = 0.25f;
            shootSniper();
            shake.shakeEffect(duration);
        }
        else if (gunName == "heavyRevolver") {
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[1];
            enemyHealth.bulletDamage = 8f;
            shake.intensity = 0.25f;
            shootHeavyRev();
            shake.shakeEffect(duration);
        }
        else if (gunName == "waterGun") {
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[2];
            enemyHealth.bulletDamage = 1f;
            shake.intensity = 0.05f;
            shootWaterGun();
            shake.shakeEffect(duration);
        }
        else if (gunName == "rayGun"){
            // No shake in this branch; the charged guns shake only inside their fire methods, when
            // a shot actually leaves.
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[3];
            enemyHealth.bulletDamage = 12f;
            shootRaygun();
        }
        else if (gunName == "purpleBeem"){
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[4];
            enemyHealth.bulletDamage = 15f;
            shootPurpleBeem();
        }
        else if (gunName == "purpleAK") {
            // Only the purple AK uses the trail, and every other branch turns it off. The trail
            // runs from solid purple to transparent. Its width is 0.6 at the start, narrows to
            // 0.45 at 0.1 along the trail and stays there.
            trailEffect.startColor = new Color(141/255f,0,1);
            trailEffect.endColor = new Color(141/255f,0,1,0);
            AnimationCurve curve = new AnimationCurve();
            curve.AddKey(0f,0.6f);
            curve.AddKey(0.1f,0.45f);
            trailEffect.widthCurve = curve;
            trailEffect.enabled = true;
            bulletSprite.sprite = BspriteArray[10];
            enemyHealth.bulletDamage = 6f;
            purpleAK();
        }
        else if (gunName == "lmg"){
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[0];
            enemyHealth.bulletDamage = 15f;
            lmg();
        }
        else if (gunName == "tommy"){
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[0];
            enemyHealth.bulletDamage = 10f;
            tommy();
        }
        else if (gunName == "laserRifle"){
            trailEffect.enabled = false;
            bulletSprite.sprite = BspriteArray[11];
            enemyHealth.bulletDamage = 5f;
            laserRifle();
        }
        
    }

    void laserRifle() {
        // Cooldown is 1/(10 + 20) ≈ 0.033 s. Because this is polled from Update, the frame rate
        // also caps the number of shots per second.
        if(Time.time - lastfired > 1/(FireRate+20f)) {
            // lastfired is stamped before the ammo check, so the call that finds the gun empty
            // still starts a cooldown. The next cooldown-gated shot, even from the restored
            // pistol, has to wait it out.
            lastfired = Time.time;
            if(laserRifleBullets <= 0) {
                resetGunSprite();
                return;
            }
            shake.intensity = 0.2f;
            shake.shakeEffect(duration);
            // Muzzle 1.5 forward and 0.2 up, the longest offset of any gun.
            firePoint.localPosition = new Vector2(startPosition.x + 1.5f, startPosition.y + 0.2f);
            laserRifleBullets--;
            bulletCounter--;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            // bulletWobble spawns the bullet turned by a random -10 to 9 degrees.
            bulletWobble(-10, 10);
            // Re-reads the player's Rigidbody2D before each push, since knockBackForce works
            // through playerRB.
            playerRB = player.GetComponent<Rigidbody2D>();
            // A negative force pushes the player against the aim direction on every shot, twice as
            // hard as the lmg's -200.
            knockBackForce(-400f);
        }
    }

    /// <summary>
    /// Plain single shot for character 0, with no cooldown and an impulse of bulletForce.
    /// </summary>
    void shoot() {
        SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
        GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
        //GetComponent gets components
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
        
        //firePoint.right = right arrow on inspector
        bulletRb.AddForce(firePoint.right * bulletForce, ForceMode2D.Impulse);
    }
    
    /// <summary>
    /// Holding Fire1 adds the frame time to indicatorTimer and shows it on the ring. Once
    /// indicatorTimer reaches maxIndicatorTimer (1 s by default), the gun fires every 1/(10 - 5) =
    /// 0.2 s while the button stays down. Releasing clears the charge, so each burst needs a fresh
    /// full charge.
    /// </summary>
    void shootRaygun() {
        //determines when you are charging
        if(Input.GetButton("Fire1")) {
            indicatorTimer += Time.deltaTime;
            circleChargeImg.enabled = true;

            //if player is charging, set max amount of bullets from player previous expenditure
            //ranges from 0, being unusable, to 1 being full capacity
            circleChargeImg.fillAmount = indicatorTimer;

            //sets max posible charge to maxIndicatorTimer
            if(indicatorTimer >= maxIndicatorTimer) {
                //firerate limmiters are here for the charging mechanism
                if(Time.time - lastfired > 1/(FireRate - 5f))
                {
                    lastfired = Time.time;
                    //if bug / the % has reached 0, reset gun. Present more for fail safes of how many bullets the player has
                    if(rayGunBullets <= 0) {
                        // Running out of ammo clears the charge and falls back to the pistol.
                        // gunName becomes "pistol", so Update stops calling this method from the
                        // next frame.
                        indicatorTimer = 0f;
                        resetGunSprite();
                        circleChargeImg.fillAmount = 0f;
                    }
                    else {
                        shake.intensity = 0.4f;
                        shake.shakeEffect(duration);
                        bulletSprite.sprite = BspriteArray[3]; //change bulletSprite to ray gun bullet
                        rayGunBullets--;
                        bulletCounter--;
                        // The ray gun muzzle sits 0.5 behind startPosition and 0.2 above it.
                        firePoint.localPosition = new Vector2(startPosition.x - 0.5f, startPosition.y + 0.2f);
                        SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
                        GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
                        //GetComponent gets components
                        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
                        //firePoint.right = right arrow on inspector
                        bulletRb.AddForce(firePoint.right * bulletForce, ForceMode2D.Impulse);
                    }
                }
            }
        }
        //reset charge value
        if(Input.GetButtonUp("Fire1")) {
            // Any release, even mid-charge, throws the charge away and hides the ring.
            indicatorTimer = 0f;
            circleChargeImg.fillAmount = 0f;
            circleChargeImg.enabled = false;
        }
    }

    //same as shoot gun, but different bullets

    void shootPurpleBeem() {
        //determines when you are charging
        if(Input.GetButton("Fire1")) {
            // Same charge flow as shootRaygun, but it repeats every 1/(10 - 7) ≈ 0.333 s, with
            // heavier shake and an impulse of bulletForce + 10 from the unshifted startPosition.
            indicatorTimer += Time.deltaTime;
            circleChargeImg.enabled = true;

            //if player is charging, set max amount of bullets from player previous expenditure
            //ranges from 0, being unusable, to 1 being full capacity
            circleChargeImg.fillAmount = indicatorTimer;
            //sets max posible charge to maxIndicatorTimer
            if(indicatorTimer >= maxIndicatorTimer) {
                //firerate limmiters are here for the charging mechanism
                if(Time.time - lastfired > 1/(FireRate - 7f))
                {
                    lastfired = Time.time;
                    //if bug / the % has reached 0, reset gun. Present more for fail safes of how many bullets the player has
                    if(purpleBeemBullets <= 0) {
                        // Clears the charge before falling back to the pistol, so no stale charge
                        // is left if this gun is picked up again.
                        indicatorTimer = 0f;
                        resetGunSprite();
                        circleChargeImg.fillAmount = 0f;
                    }
                    else {
                        shake.intensity = 0.6f;
                        shake.shakeEffect(duration);
                        bulletSprite.sprite = BspriteArray[4]; //change bulletSprite to purple beem bullet
                        purpleBeemBullets--;
                        bulletCounter--;
                        firePoint.localPosition = startPosition;
                        SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
                        GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
                        //GetComponent gets components
                        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
                        //firePoint.right = right arrow on inspector
                        bulletRb.AddForce(firePoint.right * (bulletForce + 10f), ForceMode2D.Impulse);
                    }
                }
            }
        }
        //reset charge value
        if(Input.GetButtonUp("Fire1")) {
            // Same release reset as the ray gun. It runs even if the gun has already switched back
            // to the pistol this frame.
            indicatorTimer = 0f;
            circleChargeImg.fillAmount = 0f;
            circleChargeImg.enabled = false;
        }
    }

    /// <summary>
    /// No cooldown, so Update calls it once per press. Ammo is checked first, so the press that
    /// finds zero only reverts to the pistol and fires nothing.
    /// </summary>
    void shootHeavyRev() {
        if(heavyRevolverBullets <= 0) {
            resetGunSprite();
            return;
        }
        heavyRevolverBullets--;
        bulletCounter--;
        SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.bigshot);
        GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
        //GetComponent gets components
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
        //firePoint.right = right arrow on inspector
        bulletRb.AddForce(firePoint.right * (bulletForce+20f), ForceMode2D.Impulse);
    }
    void shootWaterGun() {
        // Same 0.108 s cooldown as the blue pistol, held down from Update, with an impulse of
        // bulletForce + 20.
        if(Time.time - lastfired > 1/(FireRate - 0.7))
        {
            lastfired = Time.time;
            if(waterGunBullets <= 0) {
                resetGunSprite();
                return;
            }
            
            firePoint.localPosition = startPosition;
            waterGunBullets--;
            bulletCounter--;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
            
            bulletRb.AddForce(firePoint.right * (bulletForce+20f), ForceMode2D.Impulse);
        }

    }
    void shootUzi() {
        // Cooldown is 1/9.5 ≈ 0.105 s, with impulse bulletForce + 10.
        if(Time.time - lastfired > 1/(FireRate-0.5))
        {
            lastfired = Time.time;
            if(uziBullets <= 0) {
                resetGunSprite();
                return;
            }
            firePoint.localPosition = startPosition;
            uziBullets--;
            bulletCounter--;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

            //firePoint.right = right arrow on inspector
            bulletRb.AddForce(firePoint.right * (bulletForce + 10f), ForceMode2D.Impulse);
        }
    }
    void shootAk() {
        // Cooldown is 1/10 = 0.1 s.
        if(Time.time - lastfired > 1/(FireRate))
        {
            lastfired = Time.time;
            if(akBullets <= 0) {
                resetGunSprite();
                return;
            }
            firePoint.localPosition = new Vector2(startPosition.x + 1f, startPosition.y + 0.4f);
            akBullets--;
            bulletCounter--;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.bigshot);
            // The ak's spawn goes through bulletWobble, so each round leaves up to 10 degrees off
            // the aim with only the base bulletForce.
            bulletWobble(-10, 10);
        }
    }
    void purpleAK() {
        // Cooldown is 1/7 ≈ 0.143 s, with impulse bulletForce + 15.
        if(Time.time - lastfired > 1/(FireRate - 3f))
        {
            lastfired = Time.time;
            if(purpleAKBullets <= 0) {
                resetGunSprite();
                return;
            }
            shake.intensity = 0.4f;
            shake.shakeEffect(duration);
            firePoint.localPosition = new Vector2(startPosition.x + 1f, startPosition.y + 0.2f);
            purpleAKBullets--;
            bulletCounter--;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

            //firePoint.right = right arrow on inspector
            bulletRb.AddForce(firePoint.right * (bulletForce+15f), ForceMode2D.Impulse);
        }
    }
    void lmg() {
        // Cooldown is 1/8 = 0.125 s.
        if(Time.time - lastfired > 1/(FireRate-2f))
        {
            lastfired = Time.time;
            if(lmgBullets <= 0) {
                resetGunSprite();
                return;
            }
            shake.intensity = 0.6f;
            shake.shakeEffect(duration);
            firePoint.localPosition = new Vector2(startPosition.x + 1f, startPosition.y + 0.2f);
            lmgBullets--;
            bulletCounter--;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
            //firePoint.right = right arrow on inspector
            bulletRb.AddForce(firePoint.right * bulletForce, ForceMode2D.Impulse);
            // Pushes the player back from the aim direction on every lmg shot.
            knockBackForce(-200f);
        }
    }
    void tommy() {
        // Cooldown is 1/14 ≈ 0.071 s, the fastest of the bullet guns after the laser rifle.
        if(Time.time - lastfired > 1/(FireRate+4f))
        {
            lastfired = Time.time;
            if(tommyBullets <= 0) {
                resetGunSprite();
                return;
            }
            shake.intensity = 0.2f;
            shake.shakeEffect(duration);
            firePoint.localPosition = new Vector2(startPosition.x + 1f, startPosition.y + 0.2f);
            tommyBullets--;
            bulletCounter--;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.click);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

            //firePoint.right = right arrow on inspector
            bulletRb.AddForce(firePoint.right * (bulletForce + 10f), ForceMode2D.Impulse);
        }
    }
    void shootSniper() {
        // Same 0.1 s cooldown as the ak. The sniper is not in Update's held list, so it fires once
        // per press and the cooldown only stops presses closer together than 0.1 s.
        if(Time.time - lastfired > 1/(FireRate))
        {
            lastfired = Time.time;
            if(sniperBullets <= 0) {
                resetGunSprite();
                return;
            }
            firePoint.localPosition = new Vector2(startPosition.x + 1.3f, startPosition.y + 0.3f);
            sniperBullets--;
            bulletCounter--;
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.bigshot);
            GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, firePoint.rotation);
            //GetComponent gets components
            Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
            //firePoint.right = right arrow on inspector
            bulletRb.AddForce(firePoint.right * (bulletForce+20f), ForceMode2D.Impulse);
        }
    }
    void shootShotgun() {
        //if holding a shotgun and it has 1 shot left, reset sprite
        if (shotgunBullets == 1) {
            // The check is for exactly 1, so the last unit is never fired. Starting at 21, the gun
            // gives 20 blasts, and the press after that reverts to the pistol.
            resetGunSprite();
        }
        else {
            firePoint.localPosition = startPosition;
            shotgunBullets--;
            bulletCounter--;
            //goal of this is to switch between two shooting sounds (to sell it more)
            if(shotgunBullets % 2 == 0) {
                // The sound alternates on the count left after the decrement: going from 21 to 20
                // is even and plays shotgunR, going from 20 to 19 is odd and plays bigshot.
                SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.shotgunR);
            }
            else if(shotgunBullets % 2 == 1) {
                SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.bigshot);
            }
            Quaternion desiredRot = firePoint.rotation;
            // Spawns bulletCount pellets, each at its own random angle within ±spread of the
            // muzzle; a bulletCount of zero spends ammo but spawns nothing.
            for (int x = 0; x < bulletCount; x++)
            {
                desiredRot = Quaternion.Euler(firePoint.eulerAngles.x, firePoint.eulerAngles.y, firePoint.eulerAngles.z + UnityEngine.Random.Range(-spread, spread));
                GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, desiredRot);
                //GetComponent gets components
                Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
                //each pellet flies the way its own spread turned it
                bulletRb.AddForce(bullet.transform.right * bulletForce, ForceMode2D.Impulse);
            }
            // chooseGun overwrites this right after the shot with the remaining shotgunBullets.
            global::bulletCounter.bulletAmount -= 1;
        }
        
    }
    //this method makes the bullets fire randomly
    void bulletWobble(int minRange, int maxRange) {
        // The integer overload of Random.Range excludes its max, so (-10, 10) gives -10 to 9
        // degrees added to firePoint's z rotation. The impulse follows the rotated bullet's right
        // and is always plain bulletForce, with no per-gun bonus.
        int rotWobble = UnityEngine.Random.Range(minRange, maxRange);
        Vector3 fp = new Vector3(0, 0, rotWobble);
        GameObject bullet = Instantiate(this.bulletPrefab, firePoint.position, Quaternion.Euler(firePoint.rotation.eulerAngles + fp));
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();
        bulletRb.AddForce(bullet.transform.right * bulletForce, ForceMode2D.Impulse);
    }
    void knockBackForce(float force) {
        // Uses the joystick aim vector when controller input is on and the mouse aim vector
        // otherwise. Both are normalized, so only force sets the push strength. AddForce uses the
        // default Force mode here, so this is a per-step force rather than an impulse.
        if(playerMovement.controllerOn) {
            playerRB.AddForce(playerMovement.lookDirJoystick.normalized * force);
        }
        else {
            playerRB.AddForce(playerMovement.lookDir.normalized * force);
        }
    }
}
