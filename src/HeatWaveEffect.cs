/*
 * Runs a repeating heat wave. Once waveTime drops below zero, the first Player found is slowed to
 * 1 and the first Enemy sped up to 6 for about waveHalfLife seconds. When that runs out, speeds
 * return to 3 and 2 and waveTime restarts at 10. The first wave starts after 30 seconds and later
 * waves after 10.
 */
using UnityEngine;

public class HeatWaveEffect : MonoBehaviour {

    public float waveTime = 30;
    public ParticleSystem dust;
    public float waveHalfLife = 5;
    private Player player;
    private Enemy enemy;


    void Start()
    {
        dust.Clear(true);

        player = FindObjectOfType<Player>();
        enemy = FindObjectOfType<Enemy>();
    }

    // Update is called once per frame
    void Update()
    {
        waveTime -= Time.deltaTime;
        if (waveTime < 0)
        {
            // After a wave ends, waveHalfLife stays negative, so the next wave's first frame only
            // resets it to 5 and applies no speeds until the frame after.
            if (waveHalfLife < 0)
            {
                waveHalfLife = 5;
            }
            else
            {
                waveHalfLife -= Time.deltaTime;
                player.MoveSpeed = 1;
                Debug.Log("Main: " + player.MoveSpeed);
                enemy.moveSpeed = 6;
                Debug.Log("Enemy: " + enemy.moveSpeed);
            }

            // This is checked in the same frame the countdown crosses zero, so the wave ends
            // without waiting another frame.
            if (waveHalfLife < 0)
            {
                waveTime = 10;
                player.MoveSpeed = 3;
                Debug.Log("Main: " + player.MoveSpeed);
                enemy.moveSpeed = 2;
                Debug.Log("Enemy: " + enemy.moveSpeed);
            }
        }
    }
}
