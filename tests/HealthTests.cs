/*
 * Checks PlayerHealth, Health, the two heal pick-ups, water refills and WaterMeter in worlds with
 * a main-camera blur, sliders and a player standing on ground. PlayerHealth keeps currentHealth
 * and imageSlot as statics, so cases set currentHealth directly to reach the band or value they
 * need. Drain rates come out of Run's 0.02-second steps: PlayerHealth loses about 1 point every 4
 * seconds, and Health about 1 every 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HealthTests
{
    /// <summary>
    /// The blur is made before PlayerHealth is added, and one frame is run so the component has
    /// started before the case begins.
    /// </summary>
    static PlayerHealth Hurt()
    {
        Scene.New();
        Scene.Blur();
        var health = Scene.Player().AddComponent<PlayerHealth>();
        health.healthSlider = Scene.Slider();
        Scene.Run(0.02f);
        return health;
    }

    static Health Thirst(GameObject player)
    {
        var health = player.AddComponent<Health>();
        health.slider = Scene.Slider();
        return health;
    }

    static Health Thirsty()
    {
        Scene.New();
        Scene.Blur();
        return Thirst(Scene.Player());
    }

    [Fact]
    public void PlayerHealthDrainsFillsTheSliderAndLoadsDeadMenuBelowZero()
    {
        var health = Hurt();
        // Together with the setup frame this is about 4 seconds, so health falls from 100 to 99
        // and the slider shows 0.99.
        Scene.Run(3.98f);
        Assert.InRange(PlayerHealth.currentHealth, 98.99f, 99.01f);
        Assert.InRange(health.healthSlider.value, 0.9899f, 0.9901f);
        // A tiny positive value drops below zero within one frame, which loads the Dead Menu and
        // removes the player.
        PlayerHealth.currentHealth = 0.001f;
        Scene.Run(0.02f);
        Assert.Equal("Dead Menu", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void BlurBandsOfPlayerHealthAndHealth()
    {
        var player = Hurt();
        var water = Thirst(player.gameObject);
        var blur = player.blur;
        Scene.Run(0.02f);
        // Each tuple is (health, expected slot, expected blur size). 85 gives slot 0 with the blur
        // off, and each lower value steps one band further, so 59 gives slot 2 with a blur size of
        // 0.5.
        var bands = new[] { (85f, 0, 0f), (79f, 1, 0f), (59f, 2, 0.5f), (39f, 3, 1f), (19f, 4, 2f), (9f, 5, 3f) };
        foreach (var (health, slot, size) in bands)
        {
            // Both components get the same value so their bands can be compared. Health's slot is
            // private and is read through reflection.
            PlayerHealth.currentHealth = water.health = health;
            Scene.Run(0.02f);
            Assert.Equal(slot, PlayerHealth.imageSlot);
            Assert.Equal(slot, Scene.Field(water, "imageSlot"));
            Assert.Equal(slot > 0, blur.enabled);
            if (slot > 0)
                Assert.Equal(size, blur.blurSize);
        }
    }

    [Fact]
    public void DamageLowersHealthFireballsCostThirtyAndDeathRemovesThePlayer()
    {
        var health = Hurt();
        var before = PlayerHealth.currentHealth;
        // Direct damage is exact, so plain equality is used.
        health.takeDamage(10);
        Assert.Equal(before - 10, PlayerHealth.currentHealth);

        // A Fireball-tagged box touching the player for one frame costs 30 more, 40 in total, give
        // or take one frame of drain.
        Scene.Box("Fireball", 0, 1.5f, 0, "Fireball");
        Scene.Run(0.02f);
        Assert.InRange(PlayerHealth.currentHealth, before - 40.01f, before - 39.99f);

        // Damage beyond what is left sets the Animator's Die value, and the player is gone one
        // frame later.
        health.takeDamage(100);
        Assert.Equal(true, health.GetComponent<Animator>().values["Die"]);
        Scene.Run(0.02f);
        Assert.True(health == null);
    }

    // The player has two colliders, so the pick-up is entered twice in one frame.
    static void HealsOnceAndGoes<T>(System.Action<T> setHeal) where T : MonoBehaviour, new()
    {
        // Health is set to 50, so a heal of 2 lands at 52. The upper bound of 52 shows the second
        // entry in that frame adds nothing.
        var health = Hurt();
        health.gameObject.AddComponent<Collider>();
        PlayerHealth.currentHealth = 50;
        var pickup = Scene.Box("PickUp", 0, 0.5f, 0, trigger: true);
        // setHeal sets up the pick-up before its first frame: Bottle needs nothing, and
        // HealthPickUp gets heal = 2.
        setHeal(pickup.AddComponent<T>());
        Scene.Run(0.02f);
        Assert.InRange(PlayerHealth.currentHealth, 51.99f, 52);
        Assert.True(pickup == null);
    }

    [Fact]
    public void BottleHealsTwoOnce() => HealsOnceAndGoes<Bottle>(bottle => { });

    [Fact]
    public void HealthPickUpHealsItsValueOnce() => HealsOnceAndGoes<HealthPickUp>(pickup => pickup.heal = 2);

    [Fact]
    public void WaterHealthDrainsAndFireballsCostThirty()
    {
        var health = Thirsty();
        // No setup frame runs here, so Run(2) alone drains 100 to 99, half a point per second.
        Scene.Run(2);
        Assert.InRange(health.health, 98.99f, 99.01f);
        Assert.InRange(health.slider.value, 0.9899f, 0.9901f);
        Scene.Box("Fireball", 0, 1.5f, 0, "Fireball");
        Scene.Run(0.02f);
        // From 99, one frame of drain plus the fireball's 30 leaves about 69.
        Assert.InRange(health.health, 68.98f, 69);
    }

    [Fact]
    public void WaterRefillsFifteenUpToAHundred()
    {
        var health = Thirsty();
        // Water refills are checked with a Pickup component on the player.
        health.gameObject.AddComponent<Pickup>();
        Scene.Run(0.02f);
        health.health = 50;
        var water = Scene.Box("Water", 0, 1.5f, 0, "Water");
        Scene.Run(0.02f);
        // 50 plus 15 is 65, less a sliver of drain, and the water object is used up.
        Assert.InRange(health.health, 64.98f, 65);
        Assert.True(water == null);
        // 92 plus 15 would be 107, so the result is held at the 100 cap.
        health.health = 92;
        Scene.Box("Water", 0, 1.5f, 0, "Water");
        Scene.Run(0.02f);
        Assert.InRange(health.health, 99.98f, 100);
    }

    [Fact]
    public void WaterMeterShowsTheSpriteOfTheHealthBand()
    {
        Scene.New();
        var meter = Scene.Make("Meter");
        meter.AddComponent<WaterMeter>();
        var image = Scene.Make("Image").AddComponent<Image>();
        image.transform.SetParent(meter.transform);
        // For n from 0 to 8, health n*10+9.9 is at the top of band n, so 49.9 must show water_4.
        // The later value 95 checks that values from 90 up still use water_8.
        for (int n = 0; n <= 8; n++)
        {
            PlayerHealth.currentHealth = n * 10 + 9.9f;
            Scene.Run(0.02f);
            Assert.Equal("water_" + n, image.overrideSprite.name);
        }
        PlayerHealth.currentHealth = 95;
        Scene.Run(0.02f);
        Assert.Equal("water_8", image.overrideSprite.name);
    }
}
