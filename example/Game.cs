// The start: lays the scene out, reads keyboard lines and runs frames on the stand-in engine, and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
    public PlayerController player;
    public WordManager wordManager;
    public InputField inputField;
    public Camera camera;
    public List<WordEnemy> enemies = new List<WordEnemy>();

    public Game()
    {
        // Engine keeps its scene in static lists, so each new Game first empties them; otherwise
        // objects from an earlier game would keep updating.
        Engine.Clear();
        wordManager = new GameObject("WordManager").AddComponent<WordManager>();
        player = new GameObject("Player").AddComponent<PlayerController>();
        player.speed = 3;
        player.flySpeed = 8;
        player.wordManager = wordManager;
        GameObject ring = new GameObject("DetectionRing");
        ring.transform.parent = player.transform;
        ring.AddComponent<DetectionRing>().wordManager = wordManager;
        // The ring is a child of the player, so its centre follows the player. An enemy word
        // collider of the default radius 0.5 touches it when the two centres are closer than 3.5.
        ring.AddComponent<SphereCollider>().radius = 3;
        inputField = new GameObject("InputField").AddComponent<InputField>();
        inputField.textComponent = inputField.gameObject.AddComponent<Text>();
        ControlManager controlManager = new GameObject("ControlManager").AddComponent<ControlManager>();
        controlManager.player = player;
        controlManager.inputUI = inputField.gameObject;
        controlManager.TextUI = inputField.textComponent;
        camera = new GameObject("Camera").AddComponent<Camera>();
        CameraFollow cameraFollow = camera.gameObject.AddComponent<CameraFollow>();
        cameraFollow.camera = camera;
        cameraFollow.player = player.gameObject;
        // Each enemy starts at its first point and patrols between the two points given.
        AddEnemy(new Vector3(-6, 0, -1), new Vector3(-6, 0, 1));
        AddEnemy(new Vector3(0, 0, 8), new Vector3(4, 0, 8));
        AddEnemy(new Vector3(8, 0, -2), new Vector3(8, 0, 2));
    }

    /// <summary>
    /// The root carries the AI components. A child tagged "EnemyWord" carries the word, its
    /// collider and a hidden text child, which the ring can show.
    /// </summary>
    void AddEnemy(params Vector3[] points)
    {
        GameObject root = new GameObject("Enemy");
        AIPatrol patrol = root.AddComponent<AIPatrol>();
        patrol.velocity = 1;
        // The object initializer sets each new point object's position through its transform.
        patrol.points = points.Select(p => new GameObject("PatrolPoint") { transform = { position = p } }.transform).ToArray();
        AISeek seek = root.AddComponent<AISeek>();
        seek.velocity = 1;
        AIController controller = root.AddComponent<AIController>();
        controller.target = player.transform;
        // These controller fields are non-public, so they are filled by reflection.
        Serialize(controller, "patrolBehaviour", patrol);
        Serialize(controller, "seekBehaviour", seek);
        Serialize(controller, "lookTowardsBehaviour", root.AddComponent<LookTowardsComponent>());
        Serialize(controller, "distanceBeforeSeek", 4f);
        GameObject word = new GameObject("Word") { tag = "EnemyWord" };
        word.transform.parent = root.transform;
        word.AddComponent<WordComponent>();
        word.AddComponent<SphereCollider>();
        WordEnemy enemy = word.AddComponent<WordEnemy>();
        enemy.displayText = new GameObject("Text") { activeSelf = false };
        enemy.displayText.transform.parent = word.transform;
        enemy.displayText.AddComponent<TextMesh>();
        // The root is placed after its children are parented, so the children, which keep a zero
        // offset, move with it.
        root.transform.position = points[0];
        enemies.Add(enemy);
    }

    /// <summary>
    /// Looks up a non-public instance field on the component's own type. A name that is not found
    /// makes GetField return null, and SetValue then throws.
    /// </summary>
    static void Serialize(object component, string field, object value) => component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    /// <summary>
    /// Each frame is 0.05 s, so 20 frames make one second.
    /// </summary>
    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(0.05f);
    }

    public static void Play(string line)
    {
        // Each space-separated word is parsed case-insensitively with "Arrow" appended, so "left"
        // gives LeftArrow. Any word that is not an arrow, including the empty word from "",
        // becomes Return.
        KeyCode[] keys = line.Split(' ').Select(k => Enum.TryParse(k + "Arrow", true, out KeyCode key) ? key : KeyCode.Return).ToArray();
        // "enter" presses Return for one frame. A line made only of arrow words holds those keys.
        // Any other line, typed text or empty, feeds one character per frame as inputString.
        if (line == "enter")
            Input.pressed.Add(KeyCode.Return);
        else if (line != "" && !keys.Contains(KeyCode.Return))
            Input.held.UnionWith(keys);
        else
            foreach (char c in line)
            {
                Input.inputString = c.ToString();
                Run(1);
            }
        // Arrow and typed lines then run ten more frames, half a second, before the held keys are
        // released.
        Run(line == "enter" ? 1 : 10);
        Input.held.Clear();
    }

    public string Screen()
    {
        string screen = $"player {player.transform.position} {player.state}, camera {camera.transform.position}, input " + (inputField.gameObject.activeSelf ? $"\"{inputField.text}\"" : "hidden");
        // The overloaded == makes a destroyed enemy compare equal to null, so it prints as
        // destroyed instead of a position.
        foreach (WordEnemy enemy in enemies)
            screen += "\nenemy " + (enemy == null ? "destroyed" : enemy.transform.position + (enemy.displayText.activeSelf ? " " + enemy.displayText.GetComponent<TextMesh>().text : ""));
        screen += "\ntargets: " + string.Join(", ", wordManager.targetList.Select(t => t.GetComponent<WordComponent>().word));
        foreach (WordAttack attack in UnityEngine.Object.FindObjectsOfType<WordAttack>())
            screen += $"\nword {attack.textObject.text} at {attack.transform.position}";
        return screen;
    }

    public static void Main(string[] args)
    {
        if (args.Length > 0)
            UnityEngine.Random.InitState(int.Parse(args[0]));
        Game game = new Game();
        // One frame runs before the first print so that every Start method has already run.
        Run(1);
        Console.WriteLine(game.Screen());
        for (string line; (line = Console.ReadLine()) != null; )
        {
            Play(line.Trim());
            Console.WriteLine("> " + line + "\n" + game.Screen());
        }
    }
}
