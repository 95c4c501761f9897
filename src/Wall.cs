using System.Collections;
using UnityEngine;


public class Wall : MonoBehaviour {
	private  GameObject player;
	public GameObject wall;
	private GameObject wall2;
	private float offset = 5f;
	private float intendedPos = 3f;
	private Vector3 spawnPoint;
	// Boolean to see if the wall exists in scene already
	private bool wallIsErect = false;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Fire1") && !wallIsErect) {
			spawnPoint = player.transform.position + (player.transform.forward * offset);
			spawnPoint.y -= 2f;
			wall2 = Instantiate (wall, spawnPoint, player.transform.rotation);
			wallIsErect = true;
			//Stays active for a certain time until it deletes itself
			if(wallIsErect)
				StartCoroutine ("WaitForDespawn");
		}
	}
	//Not used anymore, but was good practice C# style
	// Erects Wall after set spawn position
	private void ErectWall() {
		for (float heighFloat = 0f; heighFloat < transform.position.y + intendedPos; heighFloat += .02f) {
			wall2.transform.Translate(Vector3.up * .5f);
		}
		wallIsErect = true;
	}
		IEnumerator WaitForDespawn() {
			yield return new WaitForSeconds (8f);
			// Destroys Wall object
			Destroy (wall2);
			// Sets wallIsErest to default, ready for new wall eggscape!
			wallIsErect = false;
		}
}
