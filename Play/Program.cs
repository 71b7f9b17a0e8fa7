// The host's part, and the program's start: loads MAIN MENU as a built game does, then reads typed
// commands, one a line, until the input or play ends. The commands are the keyboard, the physics
// engine's contacts, the UI's clicks, frames, and a printout of the scene.
using System;
using System.Globalization;
using System.Linq;
using SmoothShakeFree;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// Main reads commands until the input ends or play stops; tests call Start and Run directly to
/// drive the same path one command at a time.
/// </summary>
public static class Play
{
    public static void Main()
    {
        Start();
        // Playing is checked before each read, so once a command ends play no further line is
        // read: with the input "click Menu ExitGame" followed by "show", the show line is never
        // read.
        for (string line; Engine.Playing && (line = Console.ReadLine()) != null; )
        {
            Run(line);
        }
    }

    public static void Start() => Engine.Start(Scenes.BuildSettings);

    public static void Run(string line)
    {
        // Runs of spaces are dropped, so "move  1   0" gives three words. A blank line gives none,
        // which FirstOrDefault turns into null for the case below to ignore.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "move":
                    // The first PlayerInput found receives the move; MAIN MENU has none, so there
                    // the command only prints a notice.
                    PlayerInput input = UnityEngine.Object.FindFirstObjectByType<PlayerInput>();
                    if (input == null)
                    {
                        Console.WriteLine("no player in this scene");
                        return;
                    }
                    input.gameObject.SendMessage("OnMove", new InputValue(new Vector2(Number(words[1]), Number(words[2]))));
                    return;
                case "wait":
                    // The frame count is the seconds times 50, rounded: "wait 1" runs 50 frames,
                    // "wait 0.02" runs one and "wait 0.005" runs none. Frames still run at time
                    // scale 0, though Engine then advances no time, and the loop stops early if
                    // play ends.
                    for (int frames = (int)Math.Round(Number(words[1]) * 50); frames > 0 && Engine.Playing; frames--)
                    {
                        Engine.Frame();
                    }
                    return;
                case "hit":
                    // Named prints a notice for a missing name; because of the &&, the second name
                    // is not looked up when the first is missing.
                    if (Named(words[1]) is GameObject a && Named(words[2]) is GameObject b)
                    {
                        // The normal lies in the XZ plane, and each side receives the other object
                        // with the mirrored normal: "hit Player Enemy1 -1 0" gives Player (-1, 0,
                        // 0) and Enemy1 (1, 0, 0).
                        Vector3 normal = new Vector3(Number(words[3]), 0, Number(words[4]));
                        // DontRequireReceiver lets an object with no OnCollisionEnter, such as the
                        // menu camera, take the contact without an error.
                        a.SendMessage("OnCollisionEnter", new Collision(b, normal), SendMessageOptions.DontRequireReceiver);
                        b.SendMessage("OnCollisionEnter", new Collision(a, -normal), SendMessageOptions.DontRequireReceiver);
                    }
                    return;
                case "enter":
                    // The second name is the trigger and the first is the object entering it, as
                    // in "enter Enemy1 DeathZone". Both need a collider, and each is sent the
                    // other's collider.
                    if (Named(words[1]) is GameObject entering && Named(words[2]) is GameObject trigger
                        && ColliderOf(entering) is Collider enteringCollider && ColliderOf(trigger) is Collider triggerCollider)
                    {
                        trigger.SendMessage("OnTriggerEnter", enteringCollider, SendMessageOptions.DontRequireReceiver);
                        entering.SendMessage("OnTriggerEnter", triggerCollider, SendMessageOptions.DontRequireReceiver);
                    }
                    return;
                case "click":
                    // Calls the named method with an optional integer argument, as in "click Menu
                    // LoadScene 1"; a missing object is reported by Named and skipped.
                    Named(words[1])?.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3], CultureInfo.InvariantCulture) : null);
                    return;
                case "show":
                    Show();
                    return;
                default:
                    Console.WriteLine($"unknown command: {line}");
                    return;
            }
        }
        catch (Exception exception) when (exception is FormatException || exception is IndexOutOfRangeException)
        {
            Console.WriteLine($"cannot read: {line}");
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under every machine locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Named(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine($"no object named {name}");
        }
        return found;
    }

    static Collider ColliderOf(GameObject gameObject)
    {
        Collider collider = gameObject.GetComponent<Collider>();
        if (collider == null)
        {
            Console.WriteLine($"{gameObject.name} has no collider");
        }
        return collider;
    }

    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine(FormattableString.Invariant($"scene {scene.name} ({scene.buildIndex}), time {Time.time:0.00}, time scale {Time.timeScale}, playing {Engine.Playing}"));
        // Prints one line per object in creation order, appending only the parts that apply to
        // that object.
        foreach (GameObject gameObject in Engine.Objects)
        {
            string line = $"{gameObject.name}: tag {gameObject.tag}, layer {LayerMask.LayerToName(gameObject.layer)}, active {gameObject.activeSelf}, position {gameObject.transform.position}";
            if (gameObject.GetComponent<Rigidbody>() is Rigidbody body)
            {
                line += $", velocity {body.velocity}";
            }
            if (gameObject.GetComponent<AnimalStateManager>()?.CurrentState is AnimalBaseState state)
            {
                line += $", state {state.GetType().Name}";
            }
            if (gameObject.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying)
            {
                line += $", played {(audio.clip != null ? audio.clip.name : "its sound")}";
            }
            if (gameObject.GetComponent<ParticleSystem>() is ParticleSystem particle && particle.isPlaying)
            {
                line += ", particle played";
            }
            if (gameObject.GetComponent<SmoothShake>() is SmoothShake shake && shake.isShaking)
            {
                line += ", shaking";
            }
            // A Transform enumerates only its direct children, so one level is listed.
            if (gameObject.transform.Cast<Transform>().Any())
            {
                line += $", children {string.Join(", ", gameObject.transform.Cast<Transform>().Select(child => child.gameObject.name))}";
            }
            Console.WriteLine(line);
        }
    }
}
