/*
 * The first time the vertical axis reads non-zero, this selects selectedObject in the event system
 * so keyboard or gamepad input can move through the menu. Disabling the object clears the flag, so
 * this happens again after it is re-enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectOnInput : MonoBehaviour {

    public EventSystem eventSystem;
    public GameObject selectedObject;
    private bool buttonSelected;

	// Update is called once per frame
	void Update ()
    {
        // GetAxisRaw is unsmoothed, so any held up or down input counts at once.
        if (Input.GetAxisRaw("Vertical") != 0 && buttonSelected == false)
        {
            eventSystem.SetSelectedGameObject(selectedObject);
            buttonSelected = true;
        }
    }

    private void OnDisable()
    {
        buttonSelected = false;
    }
}
