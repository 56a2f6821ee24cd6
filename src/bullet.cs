/*
 * Handles what a player bullet does when it hits something. At start it looks up the shooting
 * component on the object named gun. On each collision it reads that gun's current gunName and
 * uses it to pick the impact effect and how long the bullet and the effect stay. The name is read
 * at impact rather than at firing, so switching guns while a bullet is in flight changes the
 * effect that bullet gets.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
    public GameObject hitEffect;
    public GameObject explosionEffect;
    public GameObject greenExplosionEffect;
    public GameObject Gun;
    public shooting gunName;
    private GameObject effect;
    private GameObject effect2;
    private GameObject effect3;

    private Collider2D collider2D;

   

    void Start()
    {

        collider2D = GetComponent<Collider2D>();

        // An object named gun must exist in the scene, and the first one found by that name is
        // used.
        Gun = GameObject.Find("gun");

        gunName = Gun.GetComponent<shooting>();
        
    
    }

  
    void Update()
    {
        
        
        // This runs every frame, so a bullet that never hits anything is still removed about three
        // seconds after its first frame.
        Destroy(gameObject, 3);
    }

    void OnCollisionEnter2D(Collision2D collision) {
        // Pistol and shotgun keep the bullet for one second and the spark for three. The automatic
        // guns use much shorter times: uzi, for example, clears its spark after 0.1 s and the
        // bullet after 0.5 s.
        if(gunName.gunName == "pistol") {
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 3);
            Destroy(gameObject, 1);
        } else if(gunName.gunName == "shotgun") {
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 3);
            Destroy(gameObject, 1);
        } else if(gunName.gunName == "uzi") {
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 0.1f);
            Destroy(gameObject, 0.5f);
        } else if(gunName.gunName == "ak") {
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 0.5f);
            Destroy(gameObject, 0.3f);
        } else if(gunName.gunName == "sniper") {
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 0.5f);
            Destroy(gameObject, 0.3f);
        } else if(gunName.gunName == "heavyRevolver") {
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 0.5f);
            Destroy(gameObject, 0.3f);
        } else if(gunName.gunName == "waterGun"){
            Destroy(gameObject, 0.3f);
        } else if(gunName.gunName == "rayGun"){
            Destroy(gameObject, 0.3f);
            effect3 = Instantiate(greenExplosionEffect, transform.position, Quaternion.identity);
            Destroy(effect3, 1);
        } else if(gunName.gunName == "purpleBeem"){
            Destroy(gameObject, 0.3f);
            effect2 = Instantiate(explosionEffect, transform.position, Quaternion.identity);
            Destroy(effect2, 1);
        } else if(gunName.gunName == "purpleAK"){
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 0.5f);
            Destroy(gameObject, 0.3f);
        } else if(gunName.gunName == "lmg"){
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 0.5f);
            Destroy(gameObject, 0.3f);
        } else if(gunName.gunName == "tommy"){
            effect = Instantiate(hitEffect, transform.position, Quaternion.identity);
            Destroy(effect, 0.5f);
            Destroy(gameObject, 0.3f);
        } else if(gunName.gunName == "laserRifle"){
            Destroy(gameObject, 0.3f);
        }
        
    }
}
