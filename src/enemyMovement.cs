/*
 * Moves the enemy straight toward the object named "player". Update stores a unit direction, flips
 * the sprite and toggles the running animation, and FixedUpdate moves the rigidbody along that
 * stored direction.
 */
using System;
using UnityEngine;

public class enemyMovement : MonoBehaviour
{
    public GameObject player;
    private Rigidbody2D rb;
    private Vector2 movement;

    public float moveSpeed;

    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("player");
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 difference = player.transform.position - transform.position;

        difference.Normalize();
        movement = difference;

        if (difference.x > 0)
        {
            // A player to the right (positive x) mirrors the sprite with x scale -1. An x of
            // exactly 0 stops the animation, but the enemy still moves vertically.
            transform.localScale = new Vector2(-1f, transform.localScale.y);
            anim.SetBool("isRunning", true);
        }
        else if (difference.x < 0)
        {
            transform.localScale = new Vector2(1f, transform.localScale.y);
            anim.SetBool("isRunning", true);
        }
        else
        {
            anim.SetBool("isRunning", false);
        }
    }

    private void FixedUpdate()
    {
        moveEnemy(movement);
    }

    private void moveEnemy(Vector2 direction)
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so the step is moveSpeed
        // units per second.
        rb.MovePosition((Vector2)transform.position + (direction * moveSpeed * Time.deltaTime));
    }
}
