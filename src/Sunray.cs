/*
 * Moves the object in a straight line toward where the object named "Player" stood when Start ran.
 */
using UnityEngine;

public class Sunray : MonoBehaviour {

    float speed = 0.04f;
    int x = 0;
    GameObject player;
    Sunray sunRay;
    Vector3 move;
    Vector3 direction;

	void Start ()
    {
        player = GameObject.Find("Player");
        direction = (player.transform.position - transform.position).normalized;
		
	}

    void Update()
    {
        // Negating the direction and then subtracting it moves the object along the direction,
        // 0.04 per frame regardless of frame time.
        Vector3 move = -direction * speed;
        transform.position -= move;
        print(move);
    }
	
}
