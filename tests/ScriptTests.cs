using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One scene at a time: the engine's state is shared, so these run in order in one class.
public class ScriptTests
{
    public ScriptTests()
    {
        // Destroy also marks each object's components destroyed and destroys its children, so the
        // scripts of earlier tests stop running.
        foreach (var go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) UnityEngine.Object.Destroy(go);
        Input.held.Clear();
        // With nothing held, a key from the last test reads as up on this frame only and is gone
        // by the next test's first frame; coroutines whose owner is now destroyed are dropped here
        // rather than resumed.
        Application.RunFrame();
        // Requests from the last test's scripts are cleared after the frame, so each test starts
        // with none.
        Application.loadedLevelName = null;
        Application.quitRequested = false;
    }

    static GameObject Make(string name, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(0, 0, z);
        return go;
    }

    static void Frames(int count) { for (int i = 0; i < count; i++) Application.RunFrame(); }

    [Theory]
    [InlineData(typeof(Play), "Menu_Modes", false)]
    [InlineData(typeof(Nightmare), "Level_nightmare", false)]
    [InlineData(typeof(NoFlashlightLevelButton), "Level_noflashlight", false)]
    [InlineData(typeof(slendytwins), "Level_slendytwins", false)]
    [InlineData(typeof(back), "Main Menu", false)]
    [InlineData(typeof(QuitButton), null, true)]
    public void MenuButtonClickAsksForItsLevelOrToQuit(Type button, string level, bool quits)
    {
        // The message goes straight to the button with no frame run, so any request comes from
        // OnMouseDown alone.
        Make("Button").AddComponent(button).gameObject.SendMessage("OnMouseDown");
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(quits, Application.quitRequested);
    }

    [Theory]
    [InlineData(typeof(MenuOnEscape), "Main Menu", false)]
    [InlineData(typeof(escape), null, true)]
    public void EscapeAsksForTheMenuOrToQuit(Type script, string level, bool quits)
    {
        Make("Keys").AddComponent(script);
        // Two frames with no key held must ask for nothing, so a script that acts on its own fails
        // here.
        Frames(2);
        Assert.False(Application.quitRequested || Application.loadedLevelName != null);
        Input.held.Add("Escape");
        // Escape is held before this frame, so it reads as pressed on it.
        Frames(1);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(quits, Application.quitRequested);
    }

    [Theory]
    [InlineData("Player", "Main Menu")]
    [InlineData("Untagged", null)]
    public void OnlyThePlayerEnteringGoesBackToTheMenu(string tag, string level)
    {
        // The exit zone receives a bare collider whose object has the given tag; only the Player
        // tag may ask for the menu.
        Make("Exit").AddComponent<MenuOnPlayerEnter>().gameObject.SendMessage("OnTriggerEnter", Make("Body", 0, tag).AddComponent<Collider>());
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Theory]
    [InlineData(typeof(ShowMouse), true)]
    [InlineData(typeof(nomouse), false)]
    public void CursorIsSetAtStart(Type script, bool after)
    {
        // The cursor starts at the opposite value, so a script that does nothing fails.
        Screen.showCursor = !after;
        Make("Cursor").AddComponent(script);
        Frames(1);
        Assert.Equal(after, Screen.showCursor);
    }

    [Fact]
    public void FlashlightDrainsTogglesWithFAndGoesOutWhenEmpty()
    {
        var torch = Make("Flashlight").AddComponent<flashlighttoggle>();
        torch.soundTurnOff = new AudioClip { name = "off" };
        var light = torch.gameObject.AddComponent<Light>();
        Frames(10);
        // Ten frames at 0.02 s each with a drain of 0.1 a second from 2: 2 - 0.1 × 10 × 0.02 =
        // 1.98, checked to four places.
        Assert.Equal(2 - 0.1f * 10 * Time.deltaTime, torch.BatteryLife, 4);
        Assert.Equal(torch.BatteryLife, light.intensity);

        // F is held for one frame and released on the next, so the toggle sees exactly one press.
        Input.held.Add("F");
        Frames(1);
        Input.held.Clear();
        Frames(1);
        float battery = torch.BatteryLife;
        Assert.False(torch.LightOn);
        Assert.False(light.enabled);
        Assert.True(torch.audio.isPlaying);
        Assert.Equal("off", torch.audio.clip.name);
        // Five frames with the light off leave the battery as it was.
        Frames(5);
        Assert.Equal(battery, torch.BatteryLife);

        torch.LightOn = true;
        // 0.001 is less than one frame's drain of 0.1 × 0.02 = 0.002, so the battery runs out
        // within these frames and is expected to stop at 0, not below.
        torch.BatteryLife = 0.001f;
        Frames(2);
        Assert.Equal(0, torch.BatteryLife);
        Assert.Equal(0, light.intensity);
        Assert.False(torch.LightOn);
    }

    [Theory]
    [InlineData(typeof(LightFlicker))]
    [InlineData(typeof(flickeringlight))]
    public void FlickerPutsTheLightOutOnAboutOneStepInTen(Type script)
    {
        var light = Make("Lamp").AddComponent<Light>();
        script.GetField("flashinglight").SetValue(light.gameObject.AddComponent(script), light);
        int off = 0;
        // A thousand frames, with 50 to 150 off allowed around the expected hundred.
        for (int i = 0; i < 1000; i++)
        {
            Frames(1);
            if (!light.enabled) off++;
        }
        Assert.InRange(off, 50, 150);
    }

    [Fact]
    public void FlashlightEnablerTurnsTheFlickerOffAtLoadAndOnWhenEntered()
    {
        var flashlight = Make("Flashlight");
        var flicker = flashlight.AddComponent<flickeringlight>();
        flicker.flashinglight = flashlight.AddComponent<Light>();
        var zone = Make("Zone");
        zone.AddComponent<FlashlightEnabler>().Flashlight = flashlight.light;
        // The flashlight was made before the zone, so its flicker runs in this frame before the
        // enabler; only the state after the frame is checked.
        Frames(1);
        Assert.False(flicker.enabled);
        // The entering collider is one of the flashlight's own.
        zone.SendMessage("OnTriggerEnter", flashlight.AddComponent<Collider>());
        Assert.True(flicker.enabled);
    }

    /// <summary>
    /// Builds a player at z playerZ with a chaser child in the same spot, a near waypoint 2 past
    /// the player, a far one at z -10, an optional wall halfway, and count enemies at the origin.
    /// </summary>
    static SlenderAI[] Slendys(float playerZ, bool wall = false, int count = 1)
    {
        var player = Make("Player", playerZ, "Player");
        player.AddComponent<CharacterController>();
        Make("Chaser", playerZ, "slender chaser").transform.parent = player.transform;
        // A sphere of radius 0.5 halfway along z, on the straight line from the enemies at the
        // origin to the player.
        if (wall) Make("Wall", playerZ / 2).AddComponent<Collider>();
        Make("Waypoint near", playerZ + 2, "waypoint");
        Make("Waypoint far", -10, "waypoint");
        return Enumerable.Range(0, count).Select(i =>
        {
            var slendy = Make("Slendy");
            slendy.AddComponent<Collider>();
            var ai = slendy.AddComponent<SlenderAI>();
            ai.pointer = Make("Pointer");
            ai.moveSpeed = 5;
            ai.range = 20;
            ai.maxRange = 100;
            ai.scanInterval = 1000;
            return ai;
        }).ToArray();
    }

    [Fact]
    public void EnemyOutOfRangeRoamsToAWaypointAtItsSpeed()
    {
        var ai = Slendys(50)[0];
        Frames(1);
        Assert.Contains(ai.targetWaypoint, ai.wayPoints);
        Assert.False(ai.canSee);
        var target = ai.targetWaypoint.transform.position;
        // One frame at speed 5 brings the enemy, which starts at the origin, 5 × 0.02 = 0.1 nearer
        // the waypoint it chose: 9.9 from the far one at z -10, or 51.9 from the near one at z 52.
        Assert.Equal(target.magnitude - 5 * Time.deltaTime, Vector3.Distance(ai.transform.position, target), 4);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void EnemySeesThePlayerOnlyWithNothingBetweenAndHeadsForTheNearestWaypoint(bool wall, bool sees)
    {
        // Twenty enemies share one scene, and every one of them must pass each check.
        var enemies = Slendys(10, wall, 20);
        Frames(1);
        Assert.All(enemies, ai => Assert.Equal(sees, ai.canSee));
        if (sees) Assert.All(enemies, ai => Assert.Equal("Waypoint near", ai.targetWaypoint.name));
        Frames(1);
        Assert.All(enemies, ai => Assert.True(ai.isMoving));
    }

    [Fact]
    public void EnemyTeleportsOntoAWaypointWhenTooFar()
    {
        var ai = Slendys(50)[0];
        ai.maxRange = 10;
        ai.scanInterval = 0;
        Frames(1);
        // The player at 50 is past the maxRange of 10, so after the frame the enemy must be on a
        // waypoint, at most one 0.1 step off it, with 0.001 for rounding.
        Assert.Contains(ai.wayPoints, waypoint => Vector3.Distance(waypoint.transform.position, ai.transform.position) <= 5 * Time.deltaTime + 0.001f);
    }

    [Theory]
    [InlineData("Box", 0.298f)]
    [InlineData("Slendy", 0)]
    [InlineData(null, 0)]
    public void CameraShakesWithSomethingOtherThanSlendyAhead(string ahead, float intensity)
    {
        var camera = Make("Camera");
        var shake = camera.AddComponent<CameraShake>();
        shake.MainCamera = camera;
        // A sphere of radius 2 at z 4, straight ahead of the camera; named Slendy it must not
        // shake the camera, and with null nothing is ahead at all.
        if (ahead != null) Make(ahead, 4).AddComponent<Collider>().radius = 2;
        Frames(1);
        Assert.Equal(intensity, shake.shake_intensity, 4);
        // The camera starts at the origin, so any displacement shows as a nonzero sqrMagnitude.
        Assert.Equal(intensity > 0, camera.transform.position.sqrMagnitude > 0);
        Frames(1);
        Assert.Equal(0, shake.originPosition.sqrMagnitude);
    }

    [Fact]
    public void JumpScareTriggerPlaysBothSoundsAndDestroysTriggersAndModel()
    {
        var scare = Make("Scare").AddComponent<Trigger>();
        scare.trigger = scare.gameObject;
        scare.trigger2 = Make("Scare 2");
        scare.SlenderModel = Make("Model");
        (scare.Soundorigin = Make("Origin")).AddComponent<AudioSource>();
        (scare.Jumpscare = Make("Jumpscare")).AddComponent<AudioSource>();
        // An untagged collider is enough to set the scare off.
        scare.gameObject.SendMessage("OnTriggerEnter", Make("Player").AddComponent<Collider>());
        Assert.True(scare.Soundorigin.audio.isPlaying && scare.Jumpscare.audio.isPlaying);
        // Destroyed objects test false through the engine truth test.
        Assert.False(scare.trigger || scare.trigger2 || scare.SlenderModel);
    }

    [Fact]
    public void CameraCrackSwapsCamerasOnEnterAndRestoresOnExit()
    {
        var crack = Make("Crack zone").AddComponent<CameraCrackTrigger>();
        crack.trigger = Make("Crack trigger");
        (crack.screencrack = Make("Screen crack")).AddComponent<AudioSource>();
        (crack.Jumpscare = Make("Jumpscare")).AddComponent<AudioSource>();
        crack.CameraStart = Make("Start", 0, "MainCamera").AddComponent<Camera>();
        crack.CameraCrack = Make("Cracked", 0, "MainCamera").AddComponent<Camera>();
        // Start was made first and Cracked is inactive, so Camera.main gives Start until the zone
        // is entered.
        crack.CameraCrack.gameObject.active = false;
        var player = Make("Player").AddComponent<Collider>();
        crack.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Same(crack.CameraCrack, Camera.main);
        Assert.True(crack.screencrack.audio.isPlaying && crack.Jumpscare.audio.isPlaying);
        Assert.False(crack.trigger);
        crack.gameObject.SendMessage("OnTriggerExit", player);
        Assert.Same(crack.CameraStart, Camera.main);
    }

    [Fact]
    public void MusicTriggerPlaysItsClipAtThePointAndGoes()
    {
        var music = Make("Music zone").AddComponent<playmusic>();
        music.pickup = new AudioClip();
        music.locationofsound = Make("Speaker", 7);
        music.trigger = music.gameObject;
        music.gameObject.SendMessage("OnTriggerStay", Make("Player").AddComponent<Collider>());
        // PlayClipAtPoint's object, placed at the speaker's z of 7.
        var shot = GameObject.Find("One shot audio");
        Assert.Equal(7, shot.transform.position.z);
        Assert.Same(music.pickup, shot.audio.clip);
        Assert.False(music.trigger);
    }

    [Fact]
    public void SoundTriggerAlsoDestroysTheLightsAndTheMusic()
    {
        var dark = Make("Dark zone").AddComponent<playsound>();
        dark.locationofsound = Make("Speaker");
        // playsound's own GameObject fields, other than the sound's location, are each filled with
        // a fresh object; the count check makes sure the reflection found all fifteen.
        var removed = typeof(playsound).GetFields().Where(f => f.DeclaringType == typeof(playsound) && f.FieldType == typeof(GameObject) && f.Name != "locationofsound").ToArray();
        foreach (var field in removed) field.SetValue(dark, Make(field.Name));
        dark.gameObject.SendMessage("OnTriggerStay", Make("Player").AddComponent<Collider>());
        Assert.Equal(15, removed.Length);
        Assert.All(removed, field => Assert.False((GameObject)field.GetValue(dark)));
        Assert.True(GameObject.Find("One shot audio").audio.isPlaying);
    }

    [Fact]
    public void DoorTurnsWhileSomethingStaysUntilOpen()
    {
        var door = Make("Door zone").AddComponent<door>();
        door.ba = Make("Door").transform;
        door.doorsound = door.ba.gameObject;
        door.angleOpen = 5;
        var player = Make("Player").AddComponent<Collider>();
        door.gameObject.SendMessage("OnTriggerStay", player);
        // The assertion expects 50 degrees a second: 1 degree after one stay of 0.02 s.
        Assert.Equal(50 * Time.deltaTime, door.ba.localEulerAngles.y, 3);
        Assert.True(GameObject.Find("One shot audio").audio.isPlaying);
        // At that rate twenty more stays would give 21 degrees, yet the door must stop at the
        // angleOpen of 5, and the creak's one-shot must remain the only AudioSource.
        for (int i = 0; i < 20; i++) door.gameObject.SendMessage("OnTriggerStay", player);
        Assert.Equal(5, door.ba.localEulerAngles.y, 0);
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)));
    }

    [Theory]
    [InlineData(8, true)]
    [InlineData(0, false)]
    public void GrabberHoldsBodiesOfItsLayerAtTheAnchorUntilLetGo(int layer, bool grabbed)
    {
        var camera = Make("Camera", 0, "MainCamera");
        camera.AddComponent<Camera>();
        var grabber = camera.AddComponent<ObjectGrabber>();
        grabber.empty = Make("Anchor").transform;
        grabber.interactLayer = 1 << 8;
        var crate = Make("Crate", 4);
        crate.layer = layer;
        crate.AddComponent<Collider>();
        var body = crate.AddComponent<Rigidbody>();
        // The screen's centre gives a ray straight along the camera's forward z, which meets the
        // crate's 0.5 sphere at z 3.5.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Input.held.Add("Fire1");
        // Fire1 reads as pressed on the first of these frames and as held on the second.
        Frames(2);
        Assert.Equal(grabbed, body.isKinematic);
        Assert.Equal(grabbed ? grabber.empty : null, crate.transform.parent);
        if (!grabbed) return;
        // 3.5 is where the ray meets the crate: its z of 4 less its 0.5 radius.
        Assert.Equal(3.5f, grabber.empty.position.z, 3);
        // The mouse is moved off the crate and the button released, so the crate must be let go.
        Input.mousePosition = new Vector3();
        Input.held.Clear();
        Frames(1);
        Assert.False(body.isKinematic);
        Assert.Null(crate.transform.parent);
    }

    [Fact]
    public void SpawnerPutsThePlayerOnAnyOfTheFiveSpawnPoints()
    {
        // Spawn points at z 1 to 5; each player starts at z -1, on none of them.
        var points = Enumerable.Range(1, 5).Select(z => Make("Spawn", z).transform).ToArray();
        var players = Enumerable.Range(0, 100).Select(i =>
        {
            var spawner = Make("Spawner").AddComponent<PlayerSpawner>();
            (spawner.spawn1, spawner.spawn2, spawner.spawn3, spawner.spawn4, spawner.spawn5) = (points[0], points[1], points[2], points[3], points[4]);
            return spawner.Player = Make("Player", -1);
        }).ToArray();
        Frames(1);
        // Passes only when each of the five points got at least one of the hundred players and no
        // player landed anywhere else.
        Assert.Equal(points.Select(point => point.position), players.Select(player => player.transform.position).Distinct().OrderBy(position => position.z));
    }

    [Fact]
    public void FootstepsPlayFromAPressUntilNothingIsHeld()
    {
        var steps = Make("Player").AddComponent<footsteps>();
        steps.gameObject.AddComponent<AudioSource>();
        Input.held.Add("Horizontal");
        Frames(1);
        Assert.True(steps.audio.isPlaying);
        Input.held.Clear();
        Frames(1);
        Assert.False(steps.audio.isPlaying);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LandingPlaysOnlyWhileGrounded(bool grounded)
    {
        var player = Make("Player");
        player.AddComponent<CharacterController>().isGrounded = grounded;
        player.AddComponent<Animation>();
        player.AddComponent<Jump>();
        Frames(1);
        Assert.Equal(grounded, player.animation.IsPlaying("land"));
    }

    [Fact]
    public void StaticJumpsTheTextureAndAsksForTheMenuAfterTwoSeconds()
    {
        var screen = Make("StaticObject").AddComponent<Renderer>();
        Make("Static").AddComponent<Static>();
        // After one frame the screen is fully opaque and its offset is noted.
        Frames(1);
        var offset = screen.material.mainTextureOffset;
        Assert.Equal(1, screen.material.color.a);
        // 99 frames are 1.98 s, just short of two seconds, so no level has been asked for yet.
        Frames(98);
        Assert.NotEqual(offset, screen.material.mainTextureOffset);
        Assert.Null(Application.loadedLevelName);
        // Three more frames make 102, or 2.04 s, past the two seconds.
        Frames(3);
        Assert.Equal("Main Menu", Application.loadedLevelName);
    }

    [Fact]
    public void StaticWarnsWithoutAStaticObject()
    {
        var console = new StringWriter();
        // The warning goes to the console, so it is caught in a StringWriter, and standard output
        // is restored after the frame.
        Console.SetOut(console);
        Make("Static").AddComponent<Static>();
        Frames(1);
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("Warning: GameOject (StaticObject) could not be found", console.ToString());
    }
}
