using UnityEngine;

public class PushBox : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	    	
	}

    void OnCollisionEnter (Collision collider)
    {
        if (collider.gameObject.tag == "PushBox")
        {
            GameObject pushBox = collider.gameObject;
            // A single impulse of 1 along world X, applied only on first contact.
            pushBox.GetComponent < Rigidbody > ().AddForce(new Vector3(1, 0, 0), ForceMode.Impulse);
        }
    }
}
