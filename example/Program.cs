// Stands in for the engine's scene and frame loop: builds the level in code and runs its frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static GameObject player, hazard, finish, text;
    /// <summary>
    /// Every object Add creates; Send walks it in creation order: camera, music, player, hazard,
    /// finish, text.
    /// </summary>
    static List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Overlap with the hazard and the finish on the previous frame, which Enters needs so that it
    /// reports only the first frame of an overlap.
    /// </summary>
    static bool onHazard, onFinish;

    public static void Load(int level)
    {
        // deltaTime stays fixed, so each Frame is a 0.1 s step; with the camera's orthographicSize
        // of 5, the screen set below is 10 units high and 10 × 1280 / 720 ≈ 17.78 units wide.
        Application.loadedLevel = level;
        Time.timeSinceLevelLoad = 0;
        Time.deltaTime = 0.1f;
        Screen.width = 1280;
        Screen.height = 720;
        // Drops the previous level's objects so Send no longer reaches them, and clears the
        // overlap flags so an overlap left from that level cannot hide the first entry in this
        // one.
        objects.Clear();
        onHazard = onFinish = false;

        GameObject camera = Add("Main Camera", 0);
        Camera.main = camera.AddComponent<Camera>();
        camera.AddComponent<GameManager>();
        camera.AddComponent<CameraMove>();
        camera.AddComponent<GetColorFree>().CameraBGOn = true;

        // Three seconds, looping: 110 Hz, then 1 kHz, then 6 kHz, one second each.
        AudioClip clip = AudioClip.Create("music", 48000, 1, 16000, false);
        float[] samples = new float[48000];
        for (int i = 0; i < samples.Length; i++)
        {
            // Spectrum bins are 16000 / 512 = 31.25 Hz wide, so 110 Hz falls in the bass band, 1
            // kHz in the middle band and 6 kHz in the treble band: each second drives one colour.
            samples[i] = 0.5f * (float)Math.Sin(2 * Math.PI * (i < 16000 ? 110 : i < 32000 ? 1000 : 6000) * i / 16000);
        }
        clip.SetData(samples, 0);
        GameObject music = Add("Music", 0);
        music.AddComponent<AudioSource>().clip = clip;
        music.AddComponent<MusicAnalyzerFree>();

        player = Add("Player", 0);
        player.tag = "Player";
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Rigidbody2D>();
        TouchInput buttons = player.AddComponent<TouchInput>();
        buttons.leftTex = new Texture { name = "left", width = 64, height = 64 };
        buttons.rightTex = new Texture { name = "right", width = 64, height = 64 };
        buttons.jumpTex = new Texture { name = "jump", width = 64, height = 64 };
        buttons.leftPos = new Vector2(20, 600);
        buttons.rightPos = new Vector2(120, 600);
        buttons.jumpPos = new Vector2(1160, 600);
        player.AddComponent<PlayerControl>();

        // Walking 0.5 per frame from x 0, the seventh left frame reaches −3.5, the first position
        // within 1 of −4; −3.0 is exactly 1 away and does not count.
        hazard = Add("Hazard", -4);
        hazard.AddComponent<SpriteRenderer>();
        hazard.AddComponent<DeathCollision>();
        hazard.AddComponent<SpriteVisable>().delay = 2;

        // Likewise the finish is first entered on the 39th right frame, at x 19.5.
        finish = Add("Finish", 20);
        finish.AddComponent<Collider2D>();
        finish.AddComponent<FinishTrigger>();

        text = Add("Text", 0);
        text.AddComponent<Text>();
        text.AddComponent<GetColorFree>().isEmissive = true;

        // Every Awake runs before any Start, so fields set in Awake, such as
        // MusicAnalyzerFree.instance, are ready in each Start.
        Send("Awake");
        Send("Start");
    }

    // One frame of 0.1 s: 'l' and 'r' hold a Stationary touch on their button, 'j' a Began one.
    public static void Frame(string keys)
    {
        Time.timeSinceLevelLoad += Time.deltaTime;
        TouchInput buttons = player.GetComponent<TouchInput>();
        List<Touch> touches = new List<Touch>();
        foreach (char key in keys)
        {
            if ("lrj".IndexOf(key) >= 0)
            {
                Vector2 button = key == 'l' ? buttons.leftPos : key == 'r' ? buttons.rightPos : buttons.jumpPos;
                // Presses 30 pixels right of the button's position; other characters add no touch.
                touches.Add(new Touch { position = new Vector2(button.x + 30, button.y), phase = key == 'j' ? TouchPhase.Began : TouchPhase.Stationary });
            }
        }
        // Replaced each frame, so an empty line lifts every finger.
        Input.touches = touches.ToArray();
        Send("Update");

        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Gravity acts after Update has set the velocity: a jump's 8 becomes 7.02, which lifts the
        // player 0.702 in its first frame.
        body.velocity.y -= 9.8f * Time.deltaTime;
        Transform transform = player.transform;
        transform.position.x += body.velocity.x * Time.deltaTime;
        transform.position.y += body.velocity.y * Time.deltaTime;
        // Landing clears the fall speed so gravity does not build up while the player stands.
        if (transform.position.y < 0)
        {
            transform.position.y = 0;
            body.velocity.y = 0;
        }
        if (Enters(hazard, ref onHazard))
        {
            hazard.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
        }
        if (Enters(finish, ref onFinish))
        {
            finish.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        }
        Send("OnGUI");
    }

    public static void Main(string[] args)
    {
        // The level comes from the first argument, else 1; each input line is one frame until
        // input ends.
        Load(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Frame(line);
            Console.WriteLine($"t {Time.timeSinceLevelLoad:F1} player {player.transform.position} camera {Camera.main.transform.position} {GameManager.GameStatus()} hazard {(hazard.GetComponent<SpriteRenderer>().enabled ? "on" : "off")} background {Camera.main.backgroundColor} text {text.GetComponent<Text>().color}");
        }
        Console.WriteLine("CountOpenLevels " + PlayerPrefs.GetInt("CountOpenLevels"));
    }

    static GameObject Add(string name, float x)
    {
        GameObject created = new GameObject(name);
        created.transform.position = new Vector3(x, 0, 0);
        objects.Add(created);
        return created;
    }

    static void Send(string message)
    {
        objects.ForEach(created => created.SendMessage(message));
    }

    // True on the frame the player starts to overlap the object (within 1 unit).
    static bool Enters(GameObject other, ref bool overlapping)
    {
        bool before = overlapping;
        Vector3 a = player.transform.position, b = other.transform.position;
        overlapping = Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1;
        return overlapping && !before;
    }
}
