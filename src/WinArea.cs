using UnityEngine;

public class WinArea : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision other)
    {
        Debug.Log("Done");
        if (other.transform.tag == "Player")
        {
            Application.LoadLevel("Win Menu");
        }
    }
}
