/*
 * Toggles a pause with the P key by setting Time.timeScale to 0 or 1 each frame.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

    bool paused = false;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Update still runs while timeScale is 0, which is why P can also unpause.
            paused = !paused;
        }

        if (paused)
        {
            Time.timeScale = 0.0f;
        }

        // Not Paused
        else if (!paused)
        {
            Time.timeScale = 1.0f; // -> Default timescale
        }
    }
}
