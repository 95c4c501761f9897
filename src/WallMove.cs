using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WallMove : MonoBehaviour
{
    public float speed = 0.8f; // Controls wall erect speed
    bool moveDone = false; // Boolean to check if the wall is done erecting
    int moveDist = 1; // Amount of units to move the wall upwards by.

    private void Start()
    {
        StartCoroutine("PrepareToStop");
    }

    private void Update()
    {
        if (!moveDone) // as long as the boolean is false, it means that the wall is mid erection and will keep moving
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime);
        }  
    }

    IEnumerator PrepareToStop()
    {
        yield return new WaitForSeconds(2); // delay before setting moveDone to true
        moveDone = true; // Wall done moving!
    }
}
