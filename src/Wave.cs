/*
 * On a Fire2 press, spawns one wave prefab five units right of the spawn object, turned 90 degrees
 * on Z, and destroys it five seconds later through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class Wave : MonoBehaviour {

    bool waveCreated = false;
    public int offset = 8;


    GameObject player;
    public GameObject wave;
    GameObject SineWave;
    Vector3 spawnPoint;
    public GameObject spawn;

    void Start()
    {
        player = GameObject.Find("Player");
    }
    // Update is called once per frame
    void Update () {

        if (Input.GetButtonDown("Fire2") && (waveCreated == false))
        {
            spawnPoint = spawn.transform.position;
            spawnPoint.x = spawnPoint.x + 5;
            SineWave = GameObject.Instantiate(wave, spawnPoint, Quaternion.identity);

            SineWave.transform.localEulerAngles = new Vector3(0, 0, 90); // Added to make sine wave flat, makes start easier
            // The flag blocks new waves until WaveDeath clears it, so only one wave exists at a
            // time.
            waveCreated = true;
            StartCoroutine("WaveDeath");
        }
    }

    IEnumerator WaveDeath()
    {
        yield return new WaitForSeconds(5);
        GameObject.DestroyObject(SineWave);
        waveCreated = false;
    }
}
