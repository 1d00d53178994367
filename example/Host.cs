// Does the part of the host that Unity plays: the build's scenes, each scene's objects as its
// scene file would hold them, the first room, the frames, and the door trigger that physics reports.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Plays the host for the game's scripts: Main loads Room1, runs eight half-second frames, and on
/// loop pass 3 hands door 1 the player's collider as physics would on contact, printing room,
/// player position and message after each frame.
/// </summary>
public static class Host {
    static readonly string[] Rooms = { "LoadingScreen", "Room1", "Room2" };
    static void Main() {
        Start();
        for (int frame = 0; frame < 8; frame++) {
            // Sent before Frame, so any scene load the door asks for is taken up at the start of
            // that same pass's Engine.Frame.
            if (frame == 3) Door(1).SendMessage("OnTriggerEnter", Player.instance.GetComponent<Collider>());
            Frame();
        }
    }
    public static void Start() {
        // The scene list and sceneLoaded must be set before LoadScene, which only marks build
        // index 1 pending; Frame then clears old objects, calls Build for Room1 and runs the first
        // Start pass.
        SceneManager.scenes = Rooms;
        SceneManager.sceneLoaded = Build;
        SceneManager.LoadScene(1);
        Frame();
    }
    public static void Frame() {
        Engine.Frame(0.5f);
        string line = SceneManager.GetActiveScene().name;
        // In the LoadingScreen scene Player.instance still points at a removed player, but the
        // engine's == counts a removed object as null, so nothing is appended.
        if (Player.instance != null) line += " player at " + Player.instance.transform.position;
        if (MessageEffect.instance != null) line += " " + MessageEffect.instance.MessageText.text;
        Console.WriteLine(line.Replace('\n', ' '));
    }
    public static RoomPortal Door(int index) {
        foreach (GameObject d in GameObject.FindGameObjectsWithTag("Door")) {
            if (d.GetComponent<RoomPortal>().Index == index) return d.GetComponent<RoomPortal>();
        }
        return null;
    }
    /// <summary>
    /// Called once per load, after objects not kept across loads are gone; build index 0 gets only
    /// the LoadingScreen object.
    /// </summary>
    static void Build(Scene scene) {
        if (scene.buildIndex == 0) {
            new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
            return;
        }
        new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<CameraFollow>();
        new GameObject("Canvas").AddComponent<Canvas>();
        GameObject message = new GameObject("Message");
        message.AddComponent<MessageEffect>().MessageText = message.AddComponent<Text>();
        GameObject player = new GameObject("Player");
        // Player's Awake runs on adding, but its Start waits for the frame loop, so the Character,
        // WeaponSwitcher and Collider added below exist by then.
        player.AddComponent<Player>();
        player.AddComponent<Character>().HP = new Meter(10);
        player.AddComponent<WeaponSwitcher>();
        player.AddComponent<Collider>();
        // Two doors on the x axis, each leading to the door with the same index in the other room.
        for (int i = 0; i < 2; i++) {
            GameObject door = new GameObject("Door" + i) { tag = "Door" };
            // Door 0 sits at x = -5 and door 1 at x = 5; their exits at -3 and 3 face the origin.
            door.transform.position = new Vector3(i * 10 - 5, 0, 0);
            RoomPortal portal = door.AddComponent<RoomPortal>();
            portal.Index = i;
            // 3 minus the build index swaps the rooms: Room1 (1) leads to Rooms[2], Room2, and
            // Room2 (2) to Rooms[1], Room1.
            portal.TargetRoom = Rooms[3 - scene.buildIndex];
            portal.TargetDoorIndex = i;
            portal.TargetLocation = new GameObject("Door" + i + "Exit").transform;
            portal.TargetLocation.position = new Vector3(i * 6 - 3, 0, 0);
            portal.TargetLocation.LookAt(new Vector3(0, 0, 0));
        }
        SpawnManager spawn = new GameObject("SpawnManager").AddComponent<SpawnManager>();
        Vector3[] sides = { new Vector3(0, 0, 4), new Vector3(4, 0, 0), new Vector3(0, 0, -4), new Vector3(-4, 0, 0) };
        for (int i = 0; i < 4; i++) {
            spawn.SpawnPoints[i] = new GameObject("Spawn" + (CARDINALDIRECTIONS)i).transform;
            spawn.SpawnPoints[i].position = sides[i];
        }
        LevelManager level = new GameObject("LevelManager").AddComponent<LevelManager>();
        level.MapLocation = new Vector2(scene.buildIndex - 1, 0);
        // A LevelManager from a later load destroys its own object in Awake, so only the first
        // room's movers keep running.
        level.Movers = new[] { new MapMover(new Vector2(3, 0)) { StartTimer = 1, MoveRate = 1, SpawnObject = new GameObject("Monster").transform, SpawnEffect = new GameObject("Smoke").transform } };
        new GameObject("HallucinationManager").AddComponent<HallucinationManager>();
        new GameObject("GameManager").AddComponent<GameManager>();
    }
}
