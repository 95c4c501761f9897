/*
 * A coroutine spawns a copy of SunRay every 10 seconds and destroys the previous copy. Because
 * sunRay first holds the SunRay reference itself, the skip flag keeps the first round from
 * destroying it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SunrayLauncher : MonoBehaviour {

    public GameObject SunRay;
    GameObject sunRay;
    bool skip = true;

    void Start ()
    {
        sunRay = SunRay;
        StartCoroutine("FireAtPlayer");
    }

    IEnumerator FireAtPlayer()
    {
        yield return new WaitForSeconds(10);

        if (skip == true)
            skip = false;
        else
            Destroy(sunRay);

        sunRay = Instantiate(SunRay);
        // The coroutine starts a new copy of itself by name, which gives the endless 10-second
        // cycle.
        StartCoroutine("FireAtPlayer");
    }
}
