/*
 * Tracks the player's health in static fields, so other scripts such as HealthPickUp can read it
 * by class name. Awake resets it to startingHealth. Update drains it, loads the "Dead Menu" scene
 * once it falls below 0, and otherwise sets blur bands and the slider. takeDamage, healDamage and
 * fireball contact change it. The "Damaged" animator flag is set in takeDamage and cleared on the
 * next FixedUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects; // Allows us to access image effect scripts.

public class PlayerHealth : MonoBehaviour {

    public static float startingHealth = 100f;
    public int fireBallDamage = 30;

    Animator anim;
    public static int imageSlot;
    public BlurOptimized blur;
    public static float currentHealth;
    public Slider healthSlider;
    bool dead;

    void Awake()
    {
        currentHealth = startingHealth;
    }

    void Start ()
    {
        blur = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurOptimized>();
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Drains 0.25 per second, so a full 100 takes 80 seconds to fall below 80.
        currentHealth -= 0.25f * Time.deltaTime;

        // Death is tested before the blur bands, so below zero the scene loads and no blur is set.
        if (currentHealth < 0)
        {
            Application.LoadLevel("Dead Menu");
        }

        else if (currentHealth < 10)
        {
            blur.enabled = true;
            blur.downsample = 1;
            blur.blurSize = 3;
            blur.blurIterations = 2;
            imageSlot = 5;
        }

        else if (currentHealth < 20)
        {
            blur.enabled = true;
            blur.downsample = 1;
            blur.blurSize = 2;
            blur.blurIterations = 2;
            imageSlot = 4;
        }

        else if (currentHealth < 40)
        {
            blur.enabled = true;
            blur.downsample = 1;
            blur.blurSize = 1;
            blur.blurIterations = 2;
            imageSlot = 3;
        }

        else if (currentHealth < 60)
        {
            blur.enabled = true;
            blur.downsample = 0;
            blur.blurSize = 0.5f;
            blur.blurIterations = 2;
            imageSlot = 2;
        }

        else if (currentHealth < 80)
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
        healthSlider.value = currentHealth / 100f;
    }

    void FixedUpdate()
    {
        // Clearing the flag every physics step means "Damaged" stays true for at most one step
        // after a hit.
        anim.SetBool("Damaged", false);
    }

    public void takeDamage(int amount)
    {
        anim.SetBool("Damaged", true);
        currentHealth -= amount;
        healthSlider.value = currentHealth / 100f;
        // The dead flag makes Death run only once, even if more damage arrives before the object
        // is removed.
        if (currentHealth <= 0f && !dead)
        {
            Death();
        }
    }
    public void Death()
    {
        dead = true;
        anim.SetTrigger("Die");
        Debug.Log("You Lose");
        Destroy(gameObject); 
    }

    public void healDamage (float amount)
    {
        // This method sets no upper limit, so healing can raise health above startingHealth.
        currentHealth += amount;
        healthSlider.value = currentHealth / 100f;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag == "Fireball")
        {
            // Fireball hits subtract directly instead of going through takeDamage, so they neither
            // set "Damaged" nor call Death; a drop below 0 is handled by Update's scene load.
            currentHealth -= fireBallDamage;
            Debug.Log(currentHealth);
        }
    }
}
