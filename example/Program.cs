// Plays the engine's part: builds one scene on the stand-in, wires the scripts' fields as the
// editor would, runs frames with scripted input, sends clicks and contacts, and prints what came of it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Every object Make creates, so the end of the run can list those that scripts destroyed: a
// destroyed object stays in this list but tests false.
var made = new List<GameObject>();
GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
{
    var go = new GameObject(name) { tag = tag };
    go.transform.position = new Vector3(x, y, z);
    if (parent != null) go.transform.parent = parent.transform;
    made.Add(go);
    return go;
}
GameObject Sound(string name) { var go = Make(name); go.AddComponent<AudioSource>(); return go; }
// Application.LoadLevel and Quit only record the request here, so this prints what was recorded
// and then clears it, and each request shows once, under the step that made it.
void Report(string cause)
{
    if (Application.loadedLevelName != null) Console.WriteLine($"{Time.time:F2} s, {cause}: level \"{Application.loadedLevelName}\" asked for");
    if (Application.quitRequested) Console.WriteLine($"{Time.time:F2} s, {cause}: quitting asked for");
    Application.loadedLevelName = null;
    Application.quitRequested = false;
}

// The menu, then the level, inactive until the menu has been clicked through.
Make("Menu").AddComponent<ShowMouse>();
MonoBehaviour Button<T>() where T : MonoBehaviour => Make(typeof(T).Name + " button").AddComponent<T>();
var clicks = new[] { Button<Play>(), Button<Nightmare>(), Button<NoFlashlightLevelButton>(), Button<slendytwins>(), Button<back>(), Button<QuitButton>() };
var level = Make("Level");
// Inactive objects are skipped by the frame loop, so these three scripts get no Main, Start or
// Update until the clicks are done and the level is made active; the objects made below are not
// children of Level and run from the first frame.
level.active = false;
level.AddComponent<nomouse>();
level.AddComponent<MenuOnEscape>();
level.AddComponent<escape>();

// Made first, so its Main turns the flicker off before the flicker's own first frame.
var flashlightZone = Make("Flashlight zone");
var enabler = flashlightZone.AddComponent<FlashlightEnabler>();
var player = Make("Player", tag: "Player");
var body = player.AddComponent<CharacterController>();
body.isGrounded = true;
player.AddComponent<Animation>();
player.AddComponent<AudioSource>();
player.AddComponent<footsteps>();
player.AddComponent<Jump>();
Make("Chaser", parent: player, tag: "slender chaser");
// A child of the player, so when the spawner moves the player the camera and the flashlight below
// go with it.
var mainCamera = Make("Main Camera", 0, 1.5f, 0, player, "MainCamera");
var startCamera = mainCamera.AddComponent<Camera>();
var grabber = mainCamera.AddComponent<ObjectGrabber>();
grabber.empty = Make("Anchor").transform;
// 1 << 8 selects layer 8 alone, the layer the crate is put on below.
grabber.interactLayer = 1 << 8;
var flashlight = Make("Flashlight", 0, 1.5f, 0, mainCamera);
var flashlightCollider = flashlight.AddComponent<Collider>();
flashlightCollider.radius = 0.1f;
var torch = flashlight.AddComponent<flashlighttoggle>();
torch.soundTurnOn = new AudioClip { name = "click on" };
torch.soundTurnOff = new AudioClip { name = "click off" };
// One Light goes to both the enabler and the flicker, so both work on the same light.
var flashlightLight = enabler.Flashlight = flashlight.AddComponent<Light>();
var flicker = flashlight.AddComponent<flickeringlight>();
flicker.flashinglight = flashlightLight;
var lamp = Make("Lamp").AddComponent<Light>();
lamp.gameObject.AddComponent<LightFlicker>().flashinglight = lamp;
var crate = Make("Crate", 0, 0.5f, 3);
crate.layer = 8;
crate.AddComponent<Collider>();
var crateBody = crate.AddComponent<Rigidbody>();

var spawner = Make("Spawner").AddComponent<PlayerSpawner>();
spawner.Player = player;
spawner.spawn1 = Make("Spawn 1").transform;
spawner.spawn2 = Make("Spawn 2", z: -0.4f).transform;
spawner.spawn3 = Make("Spawn 3", z: -0.8f).transform;
spawner.spawn4 = Make("Spawn 4", z: -1.2f).transform;
spawner.spawn5 = Make("Spawn 5", z: -1.6f).transform;

var slendy = Make("Slendy", 15, 0, 20);
slendy.AddComponent<Collider>();
var ai = slendy.AddComponent<SlenderAI>();
ai.moveSpeed = 3;
ai.maxRange = 20;
ai.range = 30;
ai.scanInterval = 50;
ai.pointer = Make("Pointer", 15, 0, 20, slendy);
Make("Waypoint 1", 5, 0, 10, tag: "waypoint");
Make("Waypoint 2", 10, 0, 5, tag: "waypoint");
Make("Waypoint 3", -8, 0, 8, tag: "waypoint");
var noise = Make("StaticObject").AddComponent<Renderer>().material;
Make("Static").AddComponent<Static>();

// The jump scares, with a second camera that shakes while it looks at the cracked screen.
var crackCamera = Make("Crack Camera", 0, 1.5f, -10, tag: "MainCamera");
// Inactive at first; Main Camera was made earlier, and Camera.main takes the first enabled camera
// of an active MainCamera-tagged object in creation order, so it stays the start camera unless
// that one is turned off or made inactive.
crackCamera.active = false;
var shake = crackCamera.AddComponent<CameraShake>();
shake.MainCamera = crackCamera;
shake.Enemy = slendy;
var scare = Make("Scare zone").AddComponent<Trigger>();
// Each zone's trigger is the zone's own object, so a script that destroys its trigger removes the
// zone, and the frame loop skips it from then on.
scare.trigger = scare.gameObject;
scare.trigger2 = Make("Scare zone 2");
scare.Soundorigin = Sound("Scream");
scare.Jumpscare = Sound("Jumpscare");
scare.SlenderModel = Make("Slender model");
var crack = Make("Crack zone").AddComponent<CameraCrackTrigger>();
crack.trigger = Make("Crack trigger");
crack.screencrack = Sound("Screen crack");
// One unit in front of the crack camera at (0, 1.5, -10), on its forward line while it faces along
// z, with a 0.3 sphere, so a ray the camera casts straight ahead meets it.
crack.screencrack.transform.position = new Vector3(0, 1.5f, -9);
crack.screencrack.AddComponent<Collider>().radius = 0.3f;
crack.Jumpscare = scare.Jumpscare;
crack.CameraStart = startCamera;
crack.CameraCrack = crackCamera.AddComponent<Camera>();

var music = Make("Music zone").AddComponent<playmusic>();
music.pickup = new AudioClip { name = "music" };
music.locationofsound = Make("Speaker", 0, 2, 10);
music.trigger = music.gameObject;
var dark = Make("Dark zone").AddComponent<playsound>();
dark.pickup = new AudioClip { name = "scream" };
dark.locationofsound = music.locationofsound;
dark.music = Make("Music");
dark.trigger = dark.gameObject;
// Each public playsound field whose name starts with light gets its own object, named Light
// followed by the rest of the field's name; Substring(5) drops those five letters.
foreach (var field in typeof(playsound).GetFields().Where(f => f.Name.StartsWith("light")))
    field.SetValue(dark, Make("Light " + field.Name.Substring(5)));
var door = Make("Door zone").AddComponent<door>();
door.ba = Make("Door").transform;
door.angleOpen = 45;
door.pickup = new AudioClip { name = "creak" };
door.doorsound = door.ba.gameObject;
var exit = Make("Exit zone").AddComponent<MenuOnPlayerEnter>();
exit.trigger = exit.gameObject;
exit.thePlayer = player;
// Kept as objects rather than scripts, so the truth test on each object tells which zones have
// been destroyed.
var zones = new MonoBehaviour[] { scare, crack, music, dark, door, exit }.Select(zone => zone.gameObject).ToArray();

// The run, 0.02 s a frame.
Application.RunFrame();
Console.WriteLine($"cursor shown: {Screen.showCursor}");
foreach (var click in clicks)
{
    // Each click goes straight to the button's scripts as a mouse-down message, with no frame
    // between clicks, and is reported at once.
    click.gameObject.SendMessage("OnMouseDown");
    Report(click.GetType().Name + " clicked");
}
level.active = true;
int lampOff = 0;
Input.mousePosition = new Vector3(320, 128, 0);
// Frames 2 to 100 are the 99 frames the lamp count is out of.
for (int frame = 2; frame <= 100; frame++)
{
    // Input derives presses from the held set: a name added before a frame is down on that frame
    // and up on the first frame after it is removed, so F held over frame 10 alone gives one
    // press, and Fire1 comes up on frame 20.
    if (frame == 5) Input.held.Add("Fire1");
    if (frame == 20) Input.held.Remove("Fire1");
    if (frame == 10 || frame == 60) Input.held.Add("F");
    if (frame == 11 || frame == 61) Input.held.Remove("F");
    if (frame == 10) Input.held.Add("Vertical");
    if (frame == 25) Input.held.Remove("Vertical");
    // Escape stays held to the end of the loop but reads as down on frame 95 alone.
    if (frame == 95) Input.held.Add("Escape");
    Application.RunFrame();
    if (!lamp.enabled) lampOff++;
    Report("frame " + frame);

    if (frame == 2)
    {
        Console.WriteLine($"cursor shown: {Screen.showCursor}");
        Console.WriteLine($"player spawned at {player.transform.position}, landing played: {player.animation.IsPlaying("land")}");
        Console.WriteLine($"flashlight flicker on: {flicker.enabled}");
    }
    if (frame == 2 || frame == 100)
        Console.WriteLine($"Slendy at {slendy.transform.position}, heading for {ai.targetWaypoint.name}, sees the player: {ai.canSee}");
    if (frame == 15 || frame == 20)
        Console.WriteLine($"Fire1 {(frame == 15 ? "held" : "up")}: crate under {crate.transform.parent?.name ?? "nothing"}, kinematic {crateBody.isKinematic}, at {crate.transform.position}");
    if (frame == 10 || frame == 25)
        Console.WriteLine($"footsteps playing: {player.audio.isPlaying}");
    if (frame == 11 || frame == 61 || frame == 100)
        Console.WriteLine($"flashlight: battery {torch.BatteryLife:F3}, intensity {flashlightLight.intensity:F3}, on {torch.LightOn}, lit {flashlightLight.enabled}, clip {flashlight.audio.clip.name}");
    if (frame == 30)
    {
        flashlightZone.SendMessage("OnTriggerEnter", flashlightCollider);
        Console.WriteLine($"flashlight zone entered: flicker on {flicker.enabled}");
        // The player's CharacterController is a Collider, so it is the body every zone receives.
        foreach (var zone in zones) zone.SendMessage("OnTriggerEnter", body);
        Report("player entered the zones");
        Console.WriteLine($"crack zone entered: main camera {Camera.main.name}");
    }
    if (frame > 30 && frame < 90)
        foreach (var zone in zones.Where(zone => zone)) zone.SendMessage("OnTriggerStay", body);
    if (frame == 50)
        Console.WriteLine($"crack camera shaking: intensity {shake.shake_intensity:F3}, moved to {crackCamera.transform.position}");
    if (frame == 90)
    {
        foreach (var zone in zones.Where(zone => zone)) zone.SendMessage("OnTriggerExit", body);
        Console.WriteLine($"crack zone left: main camera {Camera.main.name}");
    }
}
Console.WriteLine($"lamp flickered off in {lampOff} of 99 frames");
Console.WriteLine($"door at {door.ba.localEulerAngles.y:F1} degrees");
Console.WriteLine($"static texture offset ({noise.mainTextureOffset.x:F2}, {noise.mainTextureOffset.y:F2}), alpha {noise.color.a}");
var playing = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(source => source.isPlaying);
Console.WriteLine("sounds started: " + string.Join(", ", playing.Select(source => source.name + (source.clip ? " (" + source.clip.name + ")" : "")).Distinct()));
Console.WriteLine("destroyed: " + string.Join(", ", made.Where(go => !go).Select(go => go.name)));
// Escape is released, so no key stays down while the run waits.
Input.held.Clear();
while (Application.loadedLevelName == null) Application.RunFrame();
Report("static screen");
