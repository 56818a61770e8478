// Does the engine's part: builds the scenes as the editor wires them, runs frames, and turns typed lines into input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scripts in the order Add registered them, which is the order every message reaches them:
/// AudioManager, Circle, the eight Fragments, Ball, UIManager, GameManager.
/// </summary>
public class Scene
{
    readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    /// <summary>
    /// Scripts that have already had Start. HashSet.Add returns false for one already here, so Send
    /// gives Start once per script, on the first frame that script is active.
    /// </summary>
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    public AudioManager audio;
    public Circle circle;
    public Ball ball;
    public UIManager ui;
    public GameManager game;

    T Add<T>(GameObject obj) where T : MonoBehaviour, new()
    {
        T script = obj.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    static GameObject NewObject(string name, bool active)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    // Like the engine, calls a script's message by name, private or not.
    static void Message(MonoBehaviour script, string name, params object[] args)
    {
        // A script with no method of that name gets null from GetMethod, and the call is skipped.
        // args must fit that method's parameters, as OnCollisionEnter2D takes one Collision2D.
        script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }

    void Send(string name)
    {
        // The active scripts are picked and copied before any is called. A script switched on
        // during this pass gets the message only from the next Send.
        foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf).ToList())
            if (name != "Start" || started.Add(script))
                Message(script, name);
    }

    /// <summary>
    /// The splash is the only script in this scene, so one frame gives it Start and Update. Main
    /// then reads Application.loadedLevelName to decide whether to go on.
    /// </summary>
    public void ShowSplash()
    {
        Add<Splash>(new GameObject("Splash"));
        Frame();
    }

    /// <summary>
    /// Fills each script's fields as the editor would, then sends Awake and runs a first frame.
    /// Awake goes only to active scripts, so Ball, made inactive, never gets one; it gets Start on
    /// its first active frame.
    /// </summary>
    public void LoadGame()
    {
        // Hold and Main place the pointer against these sizes. The middle row is y 960, and Main's
        // left and right holds fall at x 270 and 810.
        Screen.width = 1080;
        Screen.height = 1920;

        audio = Add<AudioManager>(new GameObject("AudioManager"));
        audio._source = audio.gameObject.AddComponent<AudioSource>();
        audio.buttonSound = new AudioClip { name = "button" };
        audio.destroySound = new AudioClip { name = "destroy" };
        audio.correctSound = new AudioClip { name = "correct" };
        audio.soundImage = new GameObject("SoundButton").AddComponent<Image>();
        audio.soundOn = new Sprite { name = "soundOn" };
        audio.soundOff = new Sprite { name = "soundOff" };

        circle = Add<Circle>(new GameObject("Circle"));
        circle._speed = 180;
        circle._fragment = new GameObject[8];
        for (int i = 0; i < circle._fragment.Length; i++)
        {
            circle._fragment[i] = new GameObject("Fragment" + i) { tag = "Fragment" };
            circle._fragment[i].AddComponent<SpriteRenderer>();
            Add<Fragment>(circle._fragment[i]);
        }

        ball = Add<Ball>(NewObject("Ball", false));
        ball.gameObject.AddComponent<Rigidbody2D>();
        ball.speed = 5;
        ball.SharpEffect = new GameObject("SharpEffect");
        ball._circle = circle;

        ui = Add<UIManager>(new GameObject("UIManager"));
        ui.scoreText = new GameObject("ScoreText").AddComponent<Text>();
        ui.bestScoreText = new GameObject("BestScoreText").AddComponent<Text>();

        game = Add<GameManager>(new GameObject("GameManager"));
        game._ball = ball.gameObject;
        game._circle = circle.gameObject;
        game.home = NewObject("Home", true);
        game.gameOver = NewObject("GameOver", false);
        game.Restart = NewObject("Restart", false);
        game._scoreText = new GameObject("Score").AddComponent<TextMesh>();
        game.uiManager = ui;
        game.facebookLink = "https://facebook.example/grayarc";
        game.InstagramLink = "https://instagram.example/grayarc";
        game.rateLink = "https://store.example/app/id0000000000";
        game.admob = game.gameObject.AddComponent<AndroidAdMobBannerInterstitial>();

        Send("Awake");
        Frame();
    }

    public void Frame()
    {
        // Every frame is a fixed 1/60 s step, so the effect of a held pointer depends only on the
        // frame count.
        Time.deltaTime = 1.0F / 60;
        Send("Start");
        Send("Update");
    }

    /// <summary>
    /// Holds mouse button 0 at x, on the screen's middle row, for the given frames, then releases
    /// it. Zero frames only sets and clears the input.
    /// </summary>
    public void Hold(float x, int frames)
    {
        Input.mousePosition = new Vector3(x, Screen.height / 2, 0);
        Input.buttonHeld = true;
        for (int i = 0; i < frames; i++)
            Frame();
        Input.buttonHeld = false;
    }

    public void Hit(int fragment)
    {
        // A hidden ball can't collide, so hits outside a run do nothing.
        if (!ball.gameObject.activeSelf)
            return;
        // Enter and Exit are sent back to back with the same collision and no frame between them.
        Collision2D col = new Collision2D { gameObject = circle._fragment[fragment] };
        Message(ball, "OnCollisionEnter2D", col);
        Message(ball, "OnCollisionExit2D", col);
    }

    public string Status()
    {
        // W when a fragment's colour equals Color.white exactly, B for any other colour.
        string arcs = string.Concat(circle._fragment.Select(f => f.GetComponent<SpriteRenderer>().color == Color.white ? 'W' : 'B'));
        GameObject[] shown = { game.home, game.gameOver, game.Restart, game._circle, game._scoreText.gameObject, game._ball };
        return game.currentState + " | score " + game._scoreText.text + " | ring " + circle.transform.rotation.eulerAngles.z.ToString("0.#") + " " + arcs
            + " | shown: " + string.Join(" ", shown.Where(o => o.activeSelf).Select(o => o.name))
            + " | results " + ui.scoreText.text + " best " + ui.bestScoreText.text + " | " + audio.soundImage.sprite.name;
    }
}

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        Console.WriteLine("Splash shown, waiting...");
        scene.ShowSplash();
        // If the splash frame did not load the level named Game, there is nothing more to run.
        if (Application.loadedLevelName != "Game")
            return;
        scene = new Scene();
        scene.LoadGame();
        Console.WriteLine(scene.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // n stays -1 unless the line has exactly two words. int.TryParse sets n to 0 when the
            // second word is not a number, so "left abc" holds for zero frames.
            int n = -1;
            if (words.Length == 2)
                int.TryParse(words[1], out n);
            switch (words.FirstOrDefault())
            {
                case "play": scene.ui.PlayGame(); break;
                case "replay": scene.ui.RePlay(); break;
                case "sound": scene.audio.ToggleSound(); break;
                case "leaderboard": scene.game.showLeaderBoard(); break;
                case "facebook": scene.game.ShowFb(); break;
                case "instagram": scene.game.ShowInsta(); break;
                case "rate": scene.game.Rate(); break;
                case "share": scene.game.ShareScreehshot(); break;
                case "left" when n >= 0: scene.Hold(Screen.width / 4, n); break;
                case "right" when n >= 0: scene.Hold(Screen.width * 3 / 4, n); break;
                case "hit" when n >= 0 && n < scene.circle._fragment.Length: scene.Hit(n); break;
                default:
                    Console.WriteLine("commands: play replay sound leaderboard facebook instagram rate share, left N, right N, hit 0-7");
                    // continue skips the frame and the status print, so bad input doesn't advance
                    // the game.
                    continue;
            }
            // After every accepted command, one extra frame runs with the button released, then
            // the status line prints.
            scene.Frame();
            Console.WriteLine(scene.Status());
        }
    }
}
