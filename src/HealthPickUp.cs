/*
 * Heals the object named "Player" once, when a collider tagged "Player" enters this trigger, and
 * then removes the pickup.
 */
using UnityEngine;

public class HealthPickUp : MonoBehaviour {

    private PlayerHealth playerHealth;
    public GameObject player;
    public float heal;
    bool isActive = true;
    public float disapearDuration = 3;

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (!isActive || !col.CompareTag("Player"))
            return;
        if (col.gameObject.tag == "Player")
        {
            // The PlayerHealth component is looked up on the object found by name in Start, not on
            // the collider that entered.
            playerHealth = player.GetComponent<PlayerHealth>();
            playerHealth.healDamage(heal);
            Debug.Log(PlayerHealth.currentHealth);
            Destroy(gameObject);
            // Destroy only takes effect at the end of the frame, so clearing isActive stops a
            // second trigger entry in the same frame from healing again.
            isActive = false;
        }
    }
}
