/*
 * Moves, turns and jumps the player through its Rigidbody. The grounded flag and turnSpeed are
 * inherited from Human. FixedUpdate refreshes grounded and sliding with 0.5-radius sphere checks
 * against two layer masks, then moves and turns toward the input. Update reads those flags to jump
 * and to push the body along Z while on a ramp. HeatWaveEffect changes MoveSpeed from outside.
 */
using UnityEngine;

public class Player : Human {
    private Animator anim;
    private Vector3 playerInput;
    private Rigidbody rigidBody;
    public float MoveSpeed = 3;
    public float jumpForce = 5;
    [SerializeField]

    LayerMask whatIsGround;

    [SerializeField]

    LayerMask whatIsRamp;

    public bool sliding;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        rigidBody = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        if (Input.GetButtonDown("Jump") && grounded)
        {
            // The impulse pushes 5 along world Z as well as jumpForce upward, so each jump also
            // carries the player forward.
            rigidBody.AddForce(new Vector3(0, jumpForce, 5), ForceMode.Impulse);
            anim.SetTrigger("Jump");
            // Clearing grounded right away blocks a second jump until the next FixedUpdate checks
            // the ground again.
            grounded = false;
        }
        anim.SetBool("Grounded", grounded);

        if (sliding == true)
        {
            // Scaled by deltaTime, so the push is 10 per second whatever the frame rate.
            rigidBody.AddForce(new Vector3(0, 0, 10) * Time.deltaTime, ForceMode.Impulse);
        }
        
    }

    private void FixedUpdate()
    {
        if (Physics.CheckSphere(transform.position, .5f, whatIsGround))
            grounded = true;

        else
            grounded = false;

        if (Physics.CheckSphere(transform.position, .5f, whatIsRamp))
            sliding = true;

        else
            sliding = false;

        playerInput.Set(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        anim.SetFloat("Speed", playerInput.sqrMagnitude);

        // With no input the method returns early, so the player keeps its facing and LookRotation
        // never gets a zero vector.
        if (playerInput == Vector3.zero)
            return;

        // The input is normalized so diagonal movement is no faster; with MoveSpeed 3 the player
        // covers 3 units per second.
        Vector3 moveTo = transform.position + playerInput.normalized * MoveSpeed * Time.deltaTime;

        rigidBody.MovePosition(moveTo);

        Quaternion rotation = Quaternion.LookRotation(playerInput);

        // RotateTowards turns at most turnSpeed degrees per second toward the movement direction.
        if (rigidBody.rotation != rotation)
            rigidBody.rotation = Quaternion.RotateTowards(rigidBody.rotation, rotation, turnSpeed * Time.deltaTime);
    }
}
