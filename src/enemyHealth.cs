/*
 * Tracks an enemy's hit points, lowering them by the static bulletDamage on each trigger hit
 * tagged bullet. Once HP reaches zero, Update runs the death sequence: sound, death effect,
 * optional floating text, the purple kill count saved to PlayerPrefs, the spawner count and score
 * updated, and then the object removed. Hits also queue shake time that doShake works through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyHealth : MonoBehaviour
{  
    public float totalHP = 12f;
    /// <summary>
    /// This is static, so every enemy takes the same damage per bullet; with totalHP 12 and damage
    /// 1, twelve hits kill.
    /// </summary>
    public static float bulletDamage = 1f;
    public float HP;
    public Animator anim;
    public shake shake;
    public float duration = 0.1f;
    public GameObject target;
    private enemyMovement speed;
    [Range(0f, 2f)]
    public float intensity;
    private Vector3 initialPos;

    private float pendingShakeDuration = 0f;

    private bool isShaking = false;

    public GameObject deathEffect;
    private GameObject effect;

    public GameObject floatTextPrefab;


    // Start is called before the first frame update
    void Start()
    {
        HP = totalHP;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(HP <= 0) {
            if(floatTextPrefab){
                showFloatingText();
            }
            SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.pop);
            effect = Instantiate(deathEffect, transform.position, Quaternion.identity);
            Destroy(effect, 3);

            // Only enemies tagged purple add to the saved purple kill count that the selection
            // screen loads.
            if(gameObject.tag == "purple"){
                unlockableMatrix.purplesKilled++;
                PlayerPrefs.SetInt("purplesKilled",unlockableMatrix.purplesKilled);
                PlayerPrefs.Save();
            }
            
            enemySpawner.currentEnemyCounter--;
            anim.SetBool("isDead", true);
            Invoke("destroyEnemy", 0f);
            // Off until the removal, so the death runs only once.
            enabled = false;

            score.scoreAmount++;
        }

        if(pendingShakeDuration > 0 && !isShaking) {
            StartCoroutine(doShake());
        }
    }

    void showFloatingText(){
        Instantiate(floatTextPrefab, transform.position, Quaternion.identity);
    }
    void destroyEnemy(){
        Destroy(gameObject);
    }
    void OnTriggerEnter2D(Collider2D collision) {
        if(collision.tag == "bullet"){
            HP -= bulletDamage;
            shakeEffect(duration);
            anim.SetTrigger("isHurt");
        }
        
    }


    public void shakeEffect(float duration){
        if(duration > 0){
            // Durations add up, so two quick hits of 0.1 s queue 0.2 s of shaking.
            pendingShakeDuration += duration;
        }
    }

    IEnumerator doShake(){
        isShaking = true;

        // Uses real time, so the shake length is not affected by Time.timeScale.
        // pendingShakeDuration is read again on each loop, so hits during a shake extend it.
        float startTime = Time.realtimeSinceStartup;
        // Each frame's random point is an offset on top of the enemy's own movement: the last one
        // is taken back as the new one is added, and the last is taken back when the shake ends.
        Vector3 offset = new Vector3();

        while(Time.realtimeSinceStartup < startTime + pendingShakeDuration){
            Vector3 randomPoint = new Vector3(Random.Range(-0.2f, 0.2f) * intensity,
                                                Random.Range(-0.2f, 0.2f) * intensity,
                                                initialPos.z
                                                );
            transform.localPosition += randomPoint - offset;
            offset = randomPoint;
            yield return null;
        }
        transform.localPosition -= offset;
        pendingShakeDuration = 0f;
        isShaking = false;
    }
}
