using System.Collections;
using UnityEngine;


public class Throwing : MonoBehaviour {

	public Transform Target;   
	private float target_Distance;  
	public float firingAngle = 45.0f;
	public float gravity = 9.8f;
	public float timeBeforeDestroy = 10.0f;
	public float currentTime = 5.0f;
	public GameObject projectile;
	private Transform myTransform;

	void Awake ()
	{
		myTransform = transform;      
	} 
	// Use this for initialization
	void Start () {   
	}

	// Update is called once per frame

	void Update ()
	{    
		currentTime -= Time.deltaTime;
		if (currentTime < 0.0f)
		{
			StartCoroutine(SimulateProjectile());
			currentTime = 5.0f;
		}
	}

	IEnumerator SimulateProjectile( )
	{      
		yield return new WaitForSeconds (0.5f);

		GameObject proj = Instantiate (projectile, Vector3.zero, Quaternion.identity);
		proj.transform.position = myTransform.position;

		// Calculate distance to target 
		float target_Distance = Vector3.Distance (proj.transform.position, Target.position);
		if(target_Distance <= 15){
			this.target_Distance = target_Distance;
		}else if(target_Distance > 15 && target_Distance < 20) {
			this.target_Distance = (target_Distance + 5f);
		}else if(target_Distance >= 20){
			this.target_Distance = (target_Distance + 10f);
		}


		// Calculate the velocity needed to throw the object to the target at specified angle.
		float projectile_Velocity = this.target_Distance /(Mathf.Sin (2 * firingAngle * Mathf.Deg2Rad) / gravity);


		// Extract the X  Y componenent of the velocity
		float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);


		// Calculate flight time.
		float flightDuration = this.target_Distance/ Vx;


		// Rotate projectile to face the target.
		proj.transform.rotation = Quaternion.LookRotation (Target.position - proj.transform.position);

		float elapse_time = 0;

		while(elapse_time < flightDuration)
		{        
			proj.transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);

			elapse_time += Time.deltaTime;

			yield return null;
		}
		if (elapse_time > flightDuration) {
			if (proj != null)
			    StartCoroutine ("Countdown", proj);
		}
	}


	IEnumerator Countdown (GameObject proj)
	{
		yield return new WaitForSeconds (timeBeforeDestroy); 
		Destroy (proj);


	}
}
