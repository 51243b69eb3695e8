// The start: builds the scene, plays a frame a line of input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Example
{
    public static GameObject player;
    public static Text score, high;
    public static SpriteRenderer start, end;

    /// <summary>
    /// Each new GameObject adds itself to Engine.objects, and adding the component sends it Awake
    /// right away.
    /// </summary>
    static T Make<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    static void Build()
    {
        Make<SoundCon>();
        var prefab = Make<OBS>().gameObject;
        // The template is taken off the object list, so it never gets Start or Update and is not
        // counted by Obstacles.
        Engine.objects.Remove(prefab);
        var spawner = Make<pipe>();
        spawner.transform.position = new Vector3(6, 0, 0);
        spawner.spawnpipe = prefab;
        player = Make<Rigidbody2D>().gameObject;
        var move = player.AddComponent<Move>();
        move.chophep = spawner.gameObject;
        move.massage = (start = Make<SpriteRenderer>()).gameObject;
        var points = player.AddComponent<tinhdiem>();
        points.points = score = Make<Text>();
        points.highScoreText = high = Make<Text>();
        points.massagend = (end = Make<SpriteRenderer>()).gameObject;
    }

    public static IEnumerable<GameObject> Obstacles() => Engine.objects.Where(o => o.GetComponent<OBS>() != null);

    public static void Load()
    {
        SceneManager.scenes["game"] = Build;
        // LoadScene only queues Build; the zero-length frame then clears the objects, builds the
        // scene and runs Start and Update while no time passes and nothing falls.
        SceneManager.LoadScene("game");
        Engine.Frame(0, new());
    }

    public static void Run(TextReader input)
    {
        // Each line is one frame of 0.1 s: words naming a KeyCode, in any case, count as pressed,
        // and any other word first touches the player with a new object tagged with it, as a
        // trigger for diem and a collision otherwise, so a line such as space wall presses Space
        // and sends OnCollisionEnter2D with tag wall.
        for (string line; (line = input.ReadLine()) != null;)
        {
            var keys = new List<KeyCode>();
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                if (Enum.TryParse(word, true, out KeyCode key)) keys.Add(key);
                else Engine.Touch(player, new GameObject { tag = word }, word == "diem");
            Engine.Frame(0.1f, keys);
            var places = Obstacles().Select(o => $" {o.transform.position.x:0.0},{o.transform.position.y:0.0}");
            Console.WriteLine($"y {player.transform.position.y:0.00} | obstacles{string.Concat(places)} | score {score.text} {high.text} | start {start.enabled} | end {end.enabled}");
        }
    }

    static void Main()
    {
        Load();
        Run(Console.In);
    }
}
