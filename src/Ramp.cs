/*
 * Pressing Fire2 places one ramp 3 units ahead of this object, and the ramp is destroyed after
 * rampTime seconds. rampThere makes further presses do nothing while a ramp exists.
 */
using UnityEngine;

public class Ramp : MonoBehaviour
{
    public float rampTime = 5;
    public GameObject ramp;
    public GameObject spawnPoint;
    bool rampThere;
    GameObject Ramps;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetButtonDown("Fire2"))
        {
            if (rampThere == false)
            {
                Vector3 Position = transform.position;
                Vector3 Direction = transform.forward;
                Quaternion Rotation = transform.rotation;
                float Distance = 3;
                // The spawn point is 3 units along the facing direction; at (0,0,0) facing +Z it
                // is (0,0,3).
                Vector3 Rampspawn = Position + Direction * Distance;

                Ramps = Instantiate(ramp, Rampspawn, Rotation);
                rampThere = true;
                rampTime = 5;

                // The copy gets a fixed size, is tilted -20 degrees about its local X, then lifted
                // 0.7 along its own up axis, since Translate uses local space by default.
                Ramps.transform.localScale = new Vector3(2.53f, 0.14f, 3.38f);
                Ramps.transform.Rotate(new Vector3(-20, 0, 0));
                Ramps.transform.Translate(new Vector3(0, 0.7f, 0));
            }
        }

        // The timer restarts when a ramp is placed, so each ramp lasts 5 seconds.
        rampTime -= Time.deltaTime;

        // With no ramp placed, the timer still runs down and resets every 5 seconds.
        if (rampTime < 0)
        {
            rampThere = false;
            Destroy(Ramps);
            rampTime = 5;
        }
	}
}
