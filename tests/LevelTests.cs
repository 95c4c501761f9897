/*
 * Checks the level pieces: moving and falling platforms, the push-box door, death and win areas,
 * menu buttons, menu selection, pausing and the bottle spawner. Each case resets the world with
 * Scene.New, builds only the objects its component touches, and steps frames with Run. Scene loads
 * and quitting are read afterwards from Application.loadedLevelName, Application.loadedLevel and
 * EditorApplication.isPlaying.
 */
using UnityEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class LevelTests
{
    [Fact]
    public void PlatformsGoBackAndForthOnTheirAxis()
    {
        Scene.New();
        // The X platform starts at x 0 and moves along x. The Z platform starts at z 0 and moves
        // along z.
        var x = Scene.Make("X", 0, 1, 3).AddComponent<MovingPlatformX>();
        var z = Scene.Make("Z", 4, 1, 0).AddComponent<MovingPlatformZ>();
        x.speed = z.speed = 1;
        x.startPosition = z.startPosition = 2;
        x.endPosition = z.endPosition = 6;
        // Both are at 5 after 3 seconds, which fits jumping to the start position 2 and moving at
        // 1 unit per second. The next 4 seconds take them up to 6 and back down to 3.
        Scene.Run(3);
        Assert.Equal(new Vector3(5, 1, 3), x.transform.position);
        Assert.Equal(new Vector3(4, 1, 5), z.transform.position);
        Scene.Run(4);
        Assert.Equal(new Vector3(3, 1, 3), x.transform.position);
        Assert.Equal(new Vector3(4, 1, 3), z.transform.position);
    }

    [Fact]
    public void FallingPlatformFallsOnceThePlayerTouchesItAndGoes()
    {
        Scene.New();
        var platform = Scene.Box("Platform", 0, 5, 0);
        // Gravity is off, so the platform stays at y 5 until the player touches it.
        platform.AddComponent<Rigidbody>().useGravity = false;
        platform.AddComponent<FallingPlatform>();
        Scene.Run(1);
        Assert.Equal(5, platform.transform.position.y);
        // The player box sits directly on top of the platform, touching it.
        Scene.Box("Player", 0, 6, 0, "Player");
        Scene.Run(1);
        // Within a second of contact the platform has dropped below y 1, and 2.1 more seconds
        // remove it.
        Assert.True(platform.transform.position.y < 1);
        Scene.Run(2.1f);
        Assert.True(platform == null);
    }

    [Fact]
    public void DoorRisesForEachPushBoxInsideAndLowersAsOneLeaves()
    {
        Scene.New();
        var trigger = Scene.Box("Trigger", trigger: true).AddComponent<DoorTrigger>();
        trigger.door = Scene.Make("Door", 10, 0, 0);
        trigger.doorHeight = 2;
        // Two PushBox-tagged boxes and an untagged rock overlap the trigger. The door rises by
        // doorHeight, 2, for each box, reaching 4, and the rock is ignored.
        var box = Scene.Box("Box", 0, 0, 0, "PushBox");
        Scene.Box("Rock", 0, 0, 0);
        Scene.Box("Box", 0, 0, 0, "PushBox");
        Scene.Run(0.02f);
        Assert.Equal(4, trigger.door.transform.position.y);
        // Moving one box out of the trigger lowers the door by one height, to 2.
        box.transform.position = new Vector3(0, 5, 0);
        Scene.Run(0.02f);
        Assert.Equal(2, trigger.door.transform.position.y);
    }

    [Fact]
    public void DeathAndWinAreasLoadTheirMenuOnThePlayerOnly()
    {
        // Each area and its menu are checked in their own fresh world.
        foreach (var (area, menu) in new[] { ("Die", "Dead Menu"), ("Win", "Win Menu") })
        {
            Scene.New();
            var go = Scene.Box(area, 0, 0, 0);
            if (area == "Die")
                go.AddComponent<DieArea>();
            else
                go.AddComponent<WinArea>();
            // An untagged rock touching the area for 0.1 seconds loads nothing, so loadedLevelName
            // stays null.
            Scene.Box("Rock", 1, 0, 0);
            Scene.Run(0.1f);
            Assert.Null(Application.loadedLevelName);
            Scene.Box("Player", -1, 0, 0, "Player");
            Scene.Run(0.02f);
            Assert.Equal(menu, Application.loadedLevelName);
            // After the load, the area object can no longer be found.
            Assert.Null(GameObject.Find(area));
        }
    }

    [Fact]
    public void MenuButtonsLoadASceneByIndexAndQuit()
    {
        Scene.New();
        // Scene index 2 is loaded after one frame, and the button can no longer be found.
        Scene.Make("Button").AddComponent<LoadSceneOnClick>().LoadByIndex(2);
        Scene.Run(0.02f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Null(GameObject.Find("Button"));

        // Quitting shows up as play mode stopping, after which the Quit object can't be found.
        Scene.Make("Quit").AddComponent<QuitOnClick>().Quit();
        Assert.False(EditorApplication.isPlaying);
        Assert.Null(GameObject.Find("Quit"));
    }

    [Fact]
    public void FirstVerticalInputSelectsAgainAfterReEnabling()
    {
        Scene.New();
        var events = Scene.Make("EventSystem").AddComponent<EventSystem>();
        var select = Scene.Make("Menu").AddComponent<SelectOnInput>();
        select.eventSystem = events;
        select.selectedObject = Scene.Make("Play");
        // Without vertical input nothing is selected, even after 0.1 seconds.
        Scene.Run(0.1f);
        Assert.Null(events.currentSelectedGameObject);
        Input.SetAxis("Vertical", 1);
        Scene.Run(0.02f);
        Assert.Equal(select.selectedObject, events.currentSelectedGameObject);

        // A cleared selection stays cleared while the vertical input is still held, so it selects
        // only on the first input. Disabling and re-enabling makes that same held input select
        // again.
        events.SetSelectedGameObject(null);
        Scene.Run(0.02f);
        Assert.Null(events.currentSelectedGameObject);
        select.enabled = false;
        select.enabled = true;
        Scene.Run(0.02f);
        Assert.Equal(select.selectedObject, events.currentSelectedGameObject);
    }

    [Fact]
    public void PTogglesPause()
    {
        Scene.New();
        Scene.Make("Pause").AddComponent<PauseScript>();
        var body = Scene.Make("Body").AddComponent<Rigidbody>();
        // One frame after P, timeScale is 0, and the body then stays at the same height for a
        // second of frames.
        Input.PressKey(KeyCode.P);
        Scene.Run(0.02f);
        Assert.Equal(0, Time.timeScale);
        var y = body.transform.position.y;
        Scene.Run(1);
        Assert.Equal(y, body.transform.position.y);
        // A second P restores timeScale 1, and the body falls again within 0.1 seconds.
        Input.PressKey(KeyCode.P);
        Scene.Run(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.True(body.transform.position.y < y);
    }

    [Fact]
    public void BottleSpawnerTakesBoundsFromGroundAndStartsBesideThePlayer()
    {
        Scene.New();
        // The player is placed at x 3 and gets a Player component.
        Scene.Player().transform.position = new Vector3(3, 0.5f, 0);
        GameObject.Find("Player").AddComponent<Player>();
        // With the ground scaled to (5, 1, 4), the bounds read back are spawnXMin -20 and
        // spawnZMax 20.
        GameObject.Find("Ground").transform.localScale = new Vector3(5, 1, 4);
        // With the spawner at z 1 and the player at x 3, spawnPoint comes out at (28, 0, 26).
        var spawner = Scene.Make("Spawner", 0, 0, 1).AddComponent<BottleSpawner>();
        spawner.bottleMax = 3;
        Scene.Run(0.02f);
        Assert.Equal((-20f, 20f), ((float)Scene.Field(spawner, "spawnXMin"), (float)Scene.Field(spawner, "spawnZMax")));
        // Before any bottle is made, bottles holds bottleMax empty slots, here three nulls.
        Assert.Equal(new GameObject[3], spawner.bottles);
        Assert.Equal(new Vector3(28, 0, 26), Scene.Field(spawner, "spawnPoint"));
    }
}
