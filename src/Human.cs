using UnityEngine;

/// <summary>
/// Base of Player and Enemy: the state both kinds of character share.
/// </summary>
public class Human : MonoBehaviour {
    public bool grounded;
    // Degrees per second that a character turns toward where it moves.
    public float turnSpeed = 360f;
    public bool dead;
    public bool cocked;
    public bool close;
    public GameObject player;
}
