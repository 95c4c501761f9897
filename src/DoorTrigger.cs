/*
 * Raises the door by doorHeight while a PushBox is inside this trigger and lowers it again when
 * the box leaves.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour
{
    public float doorHeight;
    public GameObject door;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PushBox")
        {
            // Translate moves the door in its own local space.
            door.transform.Translate(new Vector3(0, doorHeight, 0));
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PushBox")
        {
            door.transform.Translate(new Vector3(0, -doorHeight, 0));
        }
    }
}
