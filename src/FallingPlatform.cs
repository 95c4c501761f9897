/*
 * Makes the platform fall under gravity when the player first lands on it, then destroys it three
 * seconds later.
 */
using UnityEngine;

public class FallingPlatform : MonoBehaviour
{
    bool isActive = true;
    public GameObject player;
    public float disapearDuration = 3f;
    public float timeTillFall = 3f;

    private Rigidbody rigidBody;

    // Start is called before the first frame update
    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    private void OnCollisionEnter(Collision col)
    {
        if (isActive && col.gameObject.CompareTag("Player"))
        {
            if (col.gameObject.tag == "Player")
            {
                rigidBody.useGravity = true;
                // The delay is the literal 3 seconds, not disapearDuration or timeTillFall.
                // isActive stops later collisions from running this again.
                Destroy(gameObject, 3f);

                isActive = false;
            }
        }
    }

}
