// The start: does Unity's part for Level_1. It builds the scene's objects, runs the frames, presses the
// keys and sends the physics messages; what it prints comes from the scripts of src/.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    public static void Main()
    {
        // LoadScene only names the scene and marks a load; Frame(0) ends that load by clearing the
        // scene, so the level must be built after it, or that clear would remove it.
        SceneManager.LoadScene("Level_1");
        Engine.Frame(0);
        BuildLevel1();
        GameObject player = GameObject.Find("Player");
        // The first 0.1 s frame runs each new behaviour's Start and then its Update, before any
        // message reaches the scripts.
        Engine.Frame(0.1f);
        Print("start");
        // Nothing simulates physics, so the landing is delivered by hand as a collision with the
        // Floor.
        player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Floor")));
        Hold(KeyCode.D, 10, "lands on the Floor, holds D for 1 s");
        Hold(KeyCode.Space, 1, "jumps with Space");
        Hold(KeyCode.D, 3, "holds D in the air for 0.3 s");
        player.SendMessage("OnTriggerEnter2D", GameObject.Find("enemy").GetComponent<Collider2D>());
        Print("touches the enemy");
        // This frame lets a LoadScene started by the hit clear the scene at its end; the level is
        // then made again, as loading Level_1 would.
        Engine.Frame(0.1f);
        BuildLevel1();
        Engine.Frame(0.1f);
        GameController controller = GameObject.Find("Canvas").GetComponent<GameController>();
        Print($"Level_1 again: life icons {controller.life1.enabled}, {controller.life2.enabled}, {controller.life3.enabled}");
    }

    /// <summary>
    /// Makes Level_1's objects as its scene holds them.
    /// </summary>
    public static void BuildLevel1()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        Animator animator = player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Collider2D>();
        player.AddComponent<PlayerController>();
        player.AddComponent<Resta>().golpe = player.AddComponent<AudioSource>();

        GameController controller = new GameObject("Canvas").AddComponent<GameController>();
        controller.life1 = new GameObject("life1").AddComponent<Image>();
        controller.life2 = new GameObject("life2").AddComponent<Image>();
        controller.life3 = new GameObject("life3").AddComponent<Image>();
        controller.gameOver = new GameObject("gameOver").AddComponent<Text>();
        controller.restart = new GameObject("restart").AddComponent<Text>();
        controller.gameOver.enabled = controller.restart.enabled = false;
        Set(controller, "plyer", player.transform);
        Set(controller, "anim", animator);

        GameObject camera = new GameObject("Main Camera");
        // The camera sits 10 units back; CameraFollow expects that z to be kept while x and y
        // follow.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        Set(camera.AddComponent<CameraScript>(), "target2Follow", player.transform);

        new GameObject("Floor") { tag = "Floor" }.AddComponent<Collider2D>();
        new GameObject("enemy") { tag = "enemy" }.AddComponent<Collider2D>();
    }

    /// <summary>
    /// Sets a [SerializeField] field as the scene would.
    /// </summary>
    public static void Set(object component, string field, object value)
    {
        // GetField gives null for a name that matches no field, and that ends in a
        // NullReferenceException; private fields declared in a base class are not found this way.
        component.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(component, value);
    }

    static void Hold(KeyCode key, int frames, string step)
    {
        // Press marks the key held and pressed; the pressed mark is cleared at the end of the
        // first frame, so GetKeyDown is true only then, and GetKey until Release.
        Input.Press(key);
        for (int i = 0; i < frames; i++) Engine.Frame(0.1f);
        Input.Release(key);
        Print(step);
    }

    static void Print(string step)
    {
        GameObject player = GameObject.Find("Player");
        // With no saved life value the line shows 3.
        string lives = PlayerPrefs.HasKey("life") ? PlayerPrefs.GetInt("life").ToString() : "3";
        Console.WriteLine($"{Time.time:0.0} s, {step}: player at {player.transform.position}, State {player.GetComponent<Animator>().GetInteger("State")}, "
            + $"lives {lives}, camera at {Camera.main.transform.position}, scene {SceneManager.GetActiveScene().name}");
    }
}
