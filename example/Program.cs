/*
 * The example program: it does the engine's part for the game's scripts. It builds the scene that
 * they expect, runs frames at 1/60 s through the stand-in's frame loop, and turns commands read
 * from standard input (start, tap N, wait S, esc) into clicks, taps and keys, printing after each
 * one line of what the screen shows.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using renvalix.api;

public class Program
{
    public const float FrameTime = 1f / 60;

    public GameObject[] Panels;
    public GameStarter Starter;
    public ParticleManager Particles;
    public Text TimeText;
    public Text ResultText;

    public static Program BuildScene()
    {
        Engine.NewScene();
        var scene = new Program();

        // A phone's upright view.
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.orthographicSize = 5;
        camera.aspect = 9f / 16;

        scene.Particles = new GameObject("ParticleManager").AddComponent<ParticleManager>();

        scene.TimeText = new GameObject("TimeText").AddComponent<Text>();
        new GameObject("TimeManager").AddComponent<TimeManager>().TextTime = new[] { scene.TimeText };

        scene.Panels = new GameObject[(int)ParticleManager.GameState.COUNT];
        for (int i = 0; i < scene.Panels.Length; i++)
        {
            scene.Panels[i] = new GameObject(((ParticleManager.GameState)i).ToString());
        }
        scene.ResultText = new GameObject("ResultText").AddComponent<Text>();
        scene.Starter = new GameObject("GameStarter").AddComponent<GameStarter>();
        scene.Starter.Panels = scene.Panels;
        scene.Starter.ResultText = scene.ResultText;

        // The sound's art is missing: blank clips named after Sound's fields.
        var sound = new GameObject("Sound").AddComponent<Sound>();
        sound._BGM = new AudioClip { name = "_BGM" };
        sound._click = new AudioClip { name = "_click" };
        sound._ingameSE = new AudioClip { name = "_ingameSE" };

        new GameObject("ResetToTitle").AddComponent<ResetToTitle>();
        return scene;
    }

    public static ParticleBase[] OnScreen()
    {
        return GameObject.FindObjectsOfType<ParticleBase>();
    }

    public void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
        {
            Engine.RunFrame(FrameTime);
        }
    }

    public void Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);

        if (words.Length == 1 && words[0] == "start")
        {
            // The start button is on the start panel: it takes a click only while that is shown.
            if (!Panels[(int)ParticleManager.GameState.StateStart].activeSelf)
            {
                Console.WriteLine("the start button is not shown");
                return;
            }
            Starter.OnClickStart();
            Wait(FrameTime);
        }
        else if (words.Length == 2 && words[0] == "tap" && int.TryParse(words[1], out int n))
        {
            var particles = OnScreen();
            if (n < 0 || n >= particles.Length)
            {
                Console.WriteLine("there is no particle " + n);
                return;
            }
            particles[n].gameObject.SendMessage("OnMouseDown");
            Wait(FrameTime);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Wait(seconds);
        }
        else if (words.Length == 1 && words[0] == "esc")
        {
            Engine.RunFrame(FrameTime, KeyCode.Escape);
        }
        else
        {
            Console.WriteLine("unknown command: " + command);
        }
    }

    public string Screen()
    {
        var panel = Array.Find(Panels, p => p.activeSelf);
        return "panel " + (panel == null ? "-" : panel.name)
            + " | state " + Particles.CurrentState + " | level " + Particles.CurrentLevel
            + " | score " + Singleton<ScoreManager>.Instance.GetScore()
            + " | time " + TimeText.text
            + " | particles " + OnScreen().Length
            + " | result " + ResultText.text
            + " | scene " + (SceneManager.LoadedScene ?? "-");
    }

    public static void Main()
    {
        var scene = BuildScene();
        scene.Wait(FrameTime);
        Console.WriteLine(scene.Screen());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            scene.Run(line);
            Console.WriteLine(scene.Screen());
        }
    }
}
