/*
 * When this object hits something tagged "Water", adds 15 to the Health component found in Start,
 * caps it at 100 and destroys the water object.
 */
using UnityEngine;

public class Pickup : MonoBehaviour {

    private Health healthScript;


	// Use this for initialization
	void Start () 
    {
        healthScript = FindObjectOfType<Health>();
	}
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnCollisionEnter (Collision other)
    {
        if (other.gameObject.tag == "Water")
        {
            GameObject fluid = other.gameObject;
            healthScript.health = healthScript.health + 15;
            // The cap keeps the value at 100 or below; for example, 92 + 15 = 107 is set back to
            // 100.
            if (healthScript.health > 100)
            {
                healthScript.health = 100;
            }
            Destroy(fluid);
        }
    }
}
