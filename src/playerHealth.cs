/*
 * Tracks the player's hit points, darkens the health icons as they drop and ends the run at zero.
 * Awake fills HP from totalHP, and Start reads the saved coins into the static
 * unlockableMatrix.coins and shows them. Enemy triggers lower HP, with a one-second
 * invulnerability coroutine between hits. Update redraws the icons from HP. At zero or below, it
 * adds score.scoreAmount to the coins, saves PlayerPrefs and loads the "yourScore" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playerHealth : MonoBehaviour
{
    public float HP;
    public float totalHP = 6f;
    public Animator anim;
    public SpriteRenderer HP5;
    public SpriteRenderer HP4;
    public SpriteRenderer HP3;
    public SpriteRenderer HP2;
    public SpriteRenderer HP1;
    public GameObject dustEffect; 
    private bool invulnerable;
    public GameObject[] players;
    public GameObject coinObj;
    public Text coinTxt;
    public static int coins;
    unlockableMatrix _unlockableMatrix;


    private void Awake()
    {
        // HP is set in Awake so it is full before any Start or trigger reads it.
        HP = totalHP;
    }
    void Start()
    {
        coinObj = GameObject.Find("coins");
        coinTxt = coinObj.GetComponent<Text>();
        unlockableMatrix.coins = PlayerPrefs.GetInt("coins", 0);
        coinTxt.text = "coins: " + unlockableMatrix.coins.ToString();
        anim = GetComponent<Animator>();
    }

    void findStartPos()
    {
        transform.position = GameObject.FindWithTag("startPos").transform.position;
    }




    void Update()
    {
        
        // The coins are written and saved before the scene load, so the score scene and later runs
        // read the new total.
        if(HP <= 0)
        {
            anim.SetBool("isDead", true);
            unlockableMatrix.coins = unlockableMatrix.coins + score.scoreAmount;
            PlayerPrefs.SetInt("coins", unlockableMatrix.coins);
            PlayerPrefs.Save();
            SceneManager.LoadScene("yourScore");

        }
        // Icons darken cumulatively: at HP 4 only HP5 goes black, and at HP 2 HP5, HP4 and HP3 do.
        // HP 6 or 5 changes nothing, and no code here restores an icon's colour.
        if (HP == 4)
        {
            HP5.color = Color.black;
        }
        else if (HP == 3)
        {

            HP5.color = Color.black;
            HP4.color = Color.black;
        }
        else if (HP == 2)
        {

            HP5.color = Color.black;
            HP4.color = Color.black;
            HP3.color = Color.black;
        }
        else if (HP == 1)
        {

            HP5.color = Color.black;
            HP4.color = Color.black;
            HP3.color = Color.black;
            HP2.color = Color.black;
        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "purple" || collision.tag == "enemyBullet")
        {
            // While the coroutine holds invulnerable true, hits within one second of the last
            // counted hit do nothing.
            if (!invulnerable)
            {
                SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.hurt);
                HP--;
                anim.SetTrigger("isHurt");
                StartCoroutine(hurtCooldown());

            }
        }
         

    }

    IEnumerator hurtCooldown()
    {
        invulnerable = true;
        yield return new WaitForSeconds(1f);
        invulnerable = false;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {

    }

}
