using UnityEngine;

public class DieArea : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This uses collision events, not trigger events. Every hit is logged, but only the Player tag
    /// loads the death menu.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        Debug.Log("Done");
        if (other.transform.tag == "Player")
        {
            Application.LoadLevel("Dead Menu");
        }
    }
}
