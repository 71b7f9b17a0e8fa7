// The host's part: the game's two scenes, each built as its scene file would hold it, in the order
// of the build settings.
using System;
using SmoothShakeFree;
using UnityEngine;
using UnityEngine.InputSystem;

public static class Scenes
{
    /// <summary>
    /// The position in this array is the scene's build index: Engine.Start loads entry 0, and
    /// "click Menu LoadScene 1" asks for the Arena. Each builder only creates objects. Engine runs
    /// Awake after the builder returns, so Awake sees the whole scene.
    /// </summary>
    public static readonly (string name, Action build)[] BuildSettings = { ("MAIN MENU", MainMenu), ("Arena", Arena) };

    static void MainMenu()
    {
        new GameObject("Camera").AddComponent<AudioListener>();
        MakeMenu();
        Set(new GameObject("CharacterLoader").AddComponent<CharacterLoader>(), "loadCharacters", true);
        for (int i = 1; i <= 3; i++)
        {
            // Launched animals sit at y 2 and x = 3i - 6, that is -3, 0 and 3.
            GameObject animal = Make($"Launched{i}", "Untagged", new Vector3(i * 3 - 6, 2, 0));
            animal.AddComponent<Rigidbody>();
            animal.AddComponent<AudioSource>();
            // Set returns its component, so field assignments can be chained.
            Set(Set(animal.AddComponent<RandomLaunch>(), "velocity", 5f), "rotationVelocity", 1);
        }
        Set(new GameObject("Credits").AddComponent<creditsScroll>(), "speed", 20f);
        new GameObject("CharacterSelectMenu").AddComponent<CharacterSelectMenu>();
        for (int i = 1; i <= 3; i++)
        {
            // All three selectors sit at the origin with the "Character Selector" tag; MenuTests
            // expects CharacterSelectMenu to gather three buttons.
            Make($"Selector{i}", "Character Selector", Vector3.zero).AddComponent<NewMonoBehaviourScript>();
        }
    }

    static void Arena()
    {
        // The camera starts at (0, 10, -10) with the player at the origin; CameraMovement's test
        // expects this offset's height and depth to be kept.
        GameObject camera = Make("Camera", "MainCamera", new Vector3(0, 10, -10));
        camera.AddComponent<CameraMovement>();
        camera.AddComponent<SmoothShake>();
        AudioListener listener = camera.AddComponent<AudioListener>();
        new GameObject("GameManager").AddComponent<GameManager>();
        Menu menu = MakeMenu();
        // Menu gets the camera's listener, which pause and resume switch off and on in MatchTests.
        menu.cameraAudioListener = listener;
        // MatchTests reads the clip names "win" and "lose" back from the Menu's AudioSource.
        Set(Set(menu, "winSFX", new AudioClip { name = "win" }), "loseSFX", new AudioClip { name = "lose" });

        GameObject deathZone = Make("DeathZone", "Untagged", new Vector3(0, -5, 0));
        // The collider lets "enter X DeathZone" pass the host's ColliderOf check.
        deathZone.AddComponent<Collider>();
        // The particle and the sound are children at the zone's own position; only the particle is
        // wired in through a field.
        ParticleSystem particle = Child(deathZone, "DeathParticle").AddComponent<ParticleSystem>();
        Child(deathZone, "DeathSound").AddComponent<AudioSource>();
        Set(deathZone.AddComponent<DeathZone>(), "deathParticle", particle);
        new GameObject("CentreBase");

        // All bumpers share the Bumper tag, a collider and an AudioSource but differ in script:
        // the first also has its own SmoothShake, the second carries a camera shake preset, and
        // the third has neither.
        GameObject bumper = Bumper(1, new Vector3(6, 0, 6));
        bumper.AddComponent<bumperScript>();
        bumper.AddComponent<SmoothShake>();
        Set(Bumper(2, new Vector3(-6, 0, 6)).AddComponent<animalBumperScript>(), "cameraShakePreset",
            new SmoothShakeFreePreset { name = "CameraShake", duration = 0.3f, strength = 0.2f });
        Bumper(3, new Vector3(0, 0, -6)).AddComponent<enemyBumperScript>();

        GameObject player = Animal("Player", Vector3.zero);
        player.AddComponent<PlayerInput>();
        player.AddComponent<PlayerController>();
        player.AddComponent<PlayerPhysics>();
        player.AddComponent<AnimalStateManager>();
        // Enemy i starts at places[i - 1]: (0, 0, 4), (-4, 0, 0) and (4, 0, 0).
        Vector3[] places = { new Vector3(0, 0, 4), new Vector3(-4, 0, 0), new Vector3(4, 0, 0) };
        for (int i = 1; i <= 3; i++)
        {
            GameObject enemy = Animal($"Enemy{i}", places[i - 1]);
            Set(enemy.AddComponent<AnimalAI>(), "targetDetectionRadius", 10f);
            enemy.AddComponent<EnemyPhysics>();
            enemy.AddComponent<AnimalStateManager>();
        }
    }

    /// <summary>
    /// Both scenes build the same Menu with the same four named children, so Menu's object fields
    /// are filled the same way in either scene.
    /// </summary>
    static Menu MakeMenu()
    {
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.pauseMenu = Child(menu.gameObject, "PauseMenu");
        menu.pauseButton = Child(menu.gameObject, "PauseButton");
        menu.winMenu = Child(menu.gameObject, "WinMenu");
        menu.loseMenu = Child(menu.gameObject, "LoseMenu");
        return menu;
    }

    static GameObject Animal(string name, Vector3 position)
    {
        GameObject animal = Make(name, "Animal", position);
        animal.AddComponent<Rigidbody>();
        animal.AddComponent<Collider>();
        return animal;
    }

    static GameObject Bumper(int number, Vector3 position)
    {
        GameObject bumper = Make($"Bumper{number}", "Bumper", position);
        bumper.AddComponent<Collider>();
        bumper.AddComponent<AudioSource>();
        return bumper;
    }

    static GameObject Make(string name, string tag, Vector3 position)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        return gameObject;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Passing false for worldPositionStays keeps the child's local position at zero, so the
        // child sits exactly at its parent's position.
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    // Sets a serialized field, public or private, as the scene file does.
    static T Set<T>(T component, string field, object value)
    {
        // GetField searches the instance fields of T, but not the private fields of T's base
        // classes. A wrong name gives null, and SetValue then throws NullReferenceException.
        typeof(T).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
            .SetValue(component, value);
        return component;
    }
}
