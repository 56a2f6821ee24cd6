/*
 * Makes an enemy chase the object tagged player and, once within retreatDistance, pause, flash its
 * sprite white and lunge. Update chooses between chasing and dashing, and the DashMovementHandler
 * coroutine times the dash through isDashing, canDash and isDashHandler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyDash : MonoBehaviour
{
    public float speed;
    public float stoppingDistance;
    public float retreatDistance;
    
    public Transform player;
    private bool isDashing;
    private bool isDashHandler;
    private bool canDash = true;
    public SpriteRenderer sr;
    public Animator anim;


    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("player").transform;
        float distance = Vector2.Distance(player.transform.position, transform.position);
        
        
        Debug.Log("distance: " + distance);

        if(distance <= retreatDistance && canDash){
            anim.SetBool("isRunning", false);
            // isDashHandler allows only one coroutine at a time, and it stays true until the whole
            // wind-up, dash and cooldown have finished.
            if(!isDashHandler){
                StartCoroutine(DashMovementHandler());
            }
            
            if(isDashing){
                // During the 0.2 s dash window the speed is raised by 20. For example, speed 3
                // gives 23 units per second, which covers up to 4.6 units.
                transform.position = Vector2.MoveTowards(transform.position, 
                        player.transform.position, 
                        Time.deltaTime * (speed + 20));
            }
            
            
        } else {
            anim.SetBool("isRunning", true);
            transform.position = Vector2.MoveTowards(transform.position, 
                                                    player.transform.position, 
                                                    Time.deltaTime * speed);
            canDash = true;
        }
        
    }

    IEnumerator DashMovementHandler()
    {
        isDashHandler = true;
        canDash = true;

        // Wind-up: the enemy stands still in range for 0.75 s before the white flash and the
        // lunge.
        yield return new WaitForSeconds(0.75f);
        sr.color = Color.white;

        isDashing = true;
        

        yield return new WaitForSeconds(.2f);
        canDash = false; 
        isDashing = false;
       
        
        yield return new WaitForSeconds(1);
        canDash = true;
        isDashHandler = false;
    }
}
