/*
 * Heals the player when they walk into this trigger, then removes the bottle.
 */
using UnityEngine;

public class Bottle : MonoBehaviour
{
    bool isActive = true;
    private PlayerHealth playerHealth;
    public GameObject player;
    public float disapearDuration = 3f;
    public int heal = 2;

    void Start()
    {
        player = GameObject.Find("Player");
    }

    void Update()
    {

    }
    private void OnTriggerEnter(Collider col)
    {
        if (isActive && col.CompareTag("Player"))
        {
            if (col.gameObject.tag == "Player")
            {
                // The PlayerHealth comes from the object found by name in Start, not from the
                // collider that entered. isActive keeps a second trigger in the same frame from
                // healing again.
                playerHealth = player.GetComponent<PlayerHealth>();
                playerHealth.healDamage(heal);
                Debug.Log(PlayerHealth.currentHealth);
                Destroy(gameObject);

                isActive = false;
            }
        }
    }
}
