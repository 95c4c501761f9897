using UnityEngine;

public class Raycasted : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

    // Update is called once per frame
    private void Update()
    {
        Vector3 ori = transform.position;
        Vector3 direction = transform.TransformDirection(Vector3.forward);
        float distance = 5;
    }
}
