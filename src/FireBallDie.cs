using UnityEngine;

public class FireBallDie : MonoBehaviour
{
    /// <summary>
    /// The fireball breaks on hitting the Player or anything on layer 6. Other collisions leave it
    /// intact.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag == "Player")
        {
            //The destruction of the fire ball goes here
            Destroy(gameObject);
        }
        else if (other.gameObject.layer == 6)
        {
            Destroy(gameObject);
            Debug.Log("print");
        }
    }
}
