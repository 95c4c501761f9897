/*
 * Slides the object back and forth along world Z between startPosition and endPosition, keeping
 * its current x and y.
 */
using UnityEngine;

public class MovingPlatformZ : MonoBehaviour
{

    public float speed;
    public float startPosition;
    public float endPosition;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, PingPong(Time.time * speed, startPosition, endPosition));
    }

    float PingPong(float t, float minLength, float maxLength)
    {
        // With start 0, end 10, speed 2 and Time.time 6, PingPong(12, 10) is 8, so z = 8.
        return Mathf.PingPong(t, maxLength - minLength) + minLength;
    }
}
