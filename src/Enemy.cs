/*
 * An enemy that walks toward the object named Player and takes damage until its health runs out,
 * after which it can sink away and leave a health pickup. Awake sets health before Start caches
 * the player and components. Update moves the enemy each frame while it is alive. takeDamage leads
 * to Death, and the public StartSinking drives the sink and the removal.
 */
using UnityEngine;

public class Enemy : Human
{
    public float moveSpeed = 2f;
    private Animator anim;
    public Rigidbody rigidBody;
    private PlayerHealth playerHealth;
    private CapsuleCollider capsuleCollider;
    private float DeathTimer = 3;

    public Transform target;
    public GameObject minion;

    public float HitPoints = 3;

    [SerializeField]
    private LayerMask whatIsBody;

    //starting health
    public int startingHealth = 3;

    //How much enemy dameged the player
    public int attackDamage = 1;
    //Current health
    public int currentHealth;


    //whether or not the enemy has been hurt
    public bool damaged;

    //Speed at which enemy sinks
    public float sinkSpeed = 2.5f;


    //bool for if enemy is sinking or not
    bool isSinking;
    public bool attacked;

    public GameObject HealthPickUp;

    void Awake()
    {
        capsuleCollider = GetComponent<CapsuleCollider>();
        currentHealth = startingHealth;
    }

    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();

        target = GameObject.Find("Player").transform;
        player = GameObject.Find("Player");

        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (isSinking)
        {
            transform.Translate(-Vector3.up * sinkSpeed * Time.deltaTime); //If it is sinking this will slowly push it down till object is destroyed
        }

        if (!dead)
        {
            transform.LookAt(target);
            movement();
        }

        cocked = true;
    }

    public void takeDamage(int amount)
    {
        if (dead)
            return;

        damaged = true;

        // With startingHealth 3, two hits of 2 take health from 3 to 1 to -1, and the second hit
        // calls Death. Any hit after that returns early at the dead check.
        currentHealth -= amount;

        if (currentHealth <= 0)
            Death();
    }

    private void Death()
    {
        // DeathTimer drops by only one frame's delta, because Death runs once. Making the collider
        // a trigger stops the body from blocking other colliders.
        DeathTimer -= Time.deltaTime;
        dead = true;
        Debug.Log(DeathTimer);
        capsuleCollider.isTrigger = true;
    }

    public void StartSinking()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        Instantiate(HealthPickUp, transform.position, Quaternion.identity);
        isSinking = true;
        Destroy(gameObject, 3f);
    }


    private void movement()
    {
        if (player != null)
        {
            float distanceToTarget = (target.transform.position - transform.position).magnitude;

            float step = moveSpeed * Time.deltaTime;
            transform.LookAt(target);

            // Within 2 units the enemy stops and close is set. Otherwise it moves toward the
            // target by at most moveSpeed times the frame time.
            if (distanceToTarget > 2.0f)
            {   
                close = false;
                transform.position = Vector3.MoveTowards(transform.position, target.position, step);

            }
            else
            {
                close = true;
            }
        }
    }
}
