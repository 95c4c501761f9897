/*
 * Prints a console message each time a collider enters this object's trigger.
 */
using UnityEngine;

public class SunrayCollider : MonoBehaviour {
	private Player player;
	void Start () {
		player = new Player();
	}

    void Update()
    {

    }
    private void OnTriggerEnter() {
    		print("yo");
    }
	}
