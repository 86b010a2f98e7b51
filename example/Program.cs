// example host standing in for the Unity engine's part: builds the two scenes and plays them from typed keys
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static System.Console;

// A load takes effect only on the next frame, so one frame is run to build the menu before any
// input is read.
SceneManager.scenes = Scenes.all;
SceneManager.LoadScene(0);
Engine.Run(1);
for (string line; !Application.quit && (line = ReadLine()) != null;)
{
    // a line is a tenth of a second with its keys held; play and quit click the menu's buttons
    Input.keys = new(line.Split(' '));
    // Looked up on every line, because a scene load replaces every object; it is null while the
    // level is active.
    var menu = UnityEngine.Object.FindObjectOfType<mainMenu>();
    if (Input.GetKey("play"))
    {
        menu?.GamingTime();
    }
    if (Input.GetKey("quit"))
    {
        menu?.GameEnd();
    }
    // Five frames of 0.02 seconds make up the tenth of a second that a line stands for.
    Engine.Run(5);
    WriteLine(SceneManager.GetActiveScene().name + string.Concat(Engine.objects.Select(g => $" | {g.name} {g.transform.position} {g.transform.eulerAngles}")));
}

// the scenes in the build: 0 the menu, 1 the level
public static class Scenes
{
    public static readonly List<(string name, Action build)> all = new() { ("Menu", () => new GameObject("Menu").AddComponent<mainMenu>()), ("Level", Level) };

    static void Level()
    {
        // This is the only box that holds the player up. Its top is at y 0 and it spans x from -5
        // to 5, so a player beyond that falls.
        Box("Ground", 0, -0.5f, -10, new(10, 1, 150), false);
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        var movement = player.AddComponent<Player_Movement>();
        movement.rb = player.AddComponent<Rigidbody>();
        new GameObject("Camera").AddComponent<Camera_Follow>().player = player.transform;
        new GameObject("GameManager").AddComponent<GameManager>();
        var ramp = Box("Ramp", 0, 0, 10, new(4, 1, 4));
        var boost = ramp.gameObject.AddComponent<player_speedboost>();
        boost.player = movement;
        boost.ramp = ramp;
        var saw = Box("Saw", 0, 0.5f, -40, new(2, 2, 2)).gameObject;
        saw.AddComponent<saw_spin_move>();
        saw.AddComponent<AudioSource>();
        saw.AddComponent<killed_by_object>();
        new GameObject("Wall").AddComponent<movingBar_Movement>().transform.position = new Vector3(3, 1, 50);
        new GameObject("Bar").AddComponent<spinningBar_Movement>();
    }

    static Collider Box(string name, float x, float y, float z, Vector3 size, bool isTrigger = true)
    {
        var box = new GameObject(name).AddComponent<Collider>();
        box.transform.position = new Vector3(x, y, z);
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }
}
