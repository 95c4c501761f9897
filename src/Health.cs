/*
 * Drains a health value over time, lowers it on contact with objects tagged "Fireball", and turns
 * the current value into camera blur strength and a slider reading. Start fetches the blur
 * component from the object tagged "MainCamera", so Update relies on Start having run first. Each
 * frame Update subtracts the drain, picks one blur band and fills the slider. Pickup writes
 * straight into the public health field to restore it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects; // Allows us to access image effect scripts.

public class Health : MonoBehaviour {

    [HideInInspector]
    public float health = 100f;
    public int fireBallDamage = 30;

    private static int imageSlot;
    public Slider slider;
    public BlurOptimized blur;

	// Use this for initialization
	void Start ()
    {
        blur = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurOptimized>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Drains 0.5 per second, so a full 100 takes 40 seconds to fall below 80 and switch the
        // blur on.
        health -= 0.5f * Time.deltaTime;

        // Bands are tested from the lowest up and only the first match applies; for example,
        // health 35 fails "< 10" and "< 20", then matches "< 40" and gets blurSize 1 and imageSlot
        // 3.
        if (health < 10)
        {
            blur.enabled = true;
            blur.downsample = 1;
            blur.blurSize = 3;
            blur.blurIterations = 2;
            // imageSlot is static, so every Health instance shares one value; nothing in this
            // class reads it.
            imageSlot = 5;
        }

        else if (health < 20)
        {
            blur.enabled = true;
            blur.downsample = 1;
            blur.blurSize = 2;
            blur.blurIterations = 2;
            imageSlot = 4;
        }

        else if (health < 40)
        {
            blur.enabled = true;
            blur.downsample = 1;
            blur.blurSize = 1;
            blur.blurIterations = 2;
            imageSlot = 3;
        }

        else if (health < 60)
        {
            blur.enabled = true;
            blur.downsample = 0;
            blur.blurSize = 0.5f;
            blur.blurIterations = 2;
            imageSlot = 2;
        }

        else if (health < 80)
        {
            blur.enabled = true;
            blur.downsample = 0;
            blur.blurSize = 0f;
            blur.blurIterations = 1;
            imageSlot = 1;
        }

        else
        {
            blur.enabled = false;
            imageSlot = 0;
        }
        // Health is not clamped here, so fireball hits can push it below 0 before it reaches the
        // slider.
        slider.value = health / 100f;
    }

    void OnCollisionEnter (Collision other)
    {
        if (other.transform.tag == "Fireball")
        {
            health -= fireBallDamage;
            Debug.Log(health);
        }
    }
}
