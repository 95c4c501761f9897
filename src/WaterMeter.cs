/*
 * Shows the static PlayerHealth.currentHealth as one of nine water sprites on a child Image: Start
 * loads the sprites, and Update picks one each frame by ten-point bands.
 */
using UnityEngine;
using UnityEngine.UI;


public class WaterMeter : MonoBehaviour {

    private Image image;
    Sprite[] sprites;

    // Use this for initialization
    void Start() {
        sprites = new Sprite[9];
        image = gameObject.GetComponentInChildren<Image>();
        for(int i = 0; i < sprites.Length; i++) {
            // Paths run from water_0 to water_8; Resources.Load yields null for a missing asset.
            sprites[i] = Resources.Load<Sprite>("watersprite/water_" + i);
        }
    }

    // Update is called once per frame
    void Update() {
        print(PlayerHealth.currentHealth);
        // Bands are checked lowest first: health 35 passes the <40 test and shows sprites[3]; at
        // 90 or more no branch runs, so the previous override stays.
        if (PlayerHealth.currentHealth < 10.0f) {
            image.overrideSprite = sprites[0];
        }else if (PlayerHealth.currentHealth < 20.0f) {
            image.overrideSprite = sprites[1];
        }else if(PlayerHealth.currentHealth < 30.0f) {
            image.overrideSprite = sprites[2];
        }else if(PlayerHealth.currentHealth < 40.0f) {
            image.overrideSprite = sprites[3];
        }else if(PlayerHealth.currentHealth < 50.0f) {
            image.overrideSprite = sprites[4];
        }else if(PlayerHealth.currentHealth < 60.0f) {
            image.overrideSprite = sprites[5];
        }else if(PlayerHealth.currentHealth < 70.0f) {
            image.overrideSprite = sprites[6];
        }else if(PlayerHealth.currentHealth < 80.0f) {
            image.overrideSprite = sprites[7];
        }else if(PlayerHealth.currentHealth < 90.0f) {
            image.overrideSprite = sprites[8];
        }
    }

}
