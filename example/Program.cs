// The example program: it does the engine's part for the game's scripts (project settings, assets, the scenes'
// objects, frames) and hands them a player's typed input: touches on buttons and sticks, and the collisions that
// the physics engine would report. Commands are listed in the README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Game
{
    static readonly List<(string name, GameObject go, Action click)> buttons = new List<(string, GameObject, Action)>();

    static void Main()
    {
        Boot("playerprefs.txt");
        string line;
        while (!AndroidJavaObject.calls.Contains("Quit()") && (line = Console.ReadLine()) != null)
        {
            try
            {
                var said = Run(line);
                if (said != "")
                    Console.WriteLine(said);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>Starts the game on a fresh engine, with its saves in saveFile (in memory when null).</summary>
    public static void Boot(string saveFile)
    {
        Engine.Reset();
        buttons.Clear();
        PlayerPrefs.Open(saveFile);
        Engine.layers["Ground"] = 8;
        Engine.layers["Collider"] = 9;
        Engine.layers["man"] = 10;
        Engine.layers["Aircraft"] = 11;
        foreach (var clip in new[] { "link", "win", "failed" })
            Resources.assets["AudioClips/" + clip] = new AudioClip { name = clip };
        for (int lv = 1; lv <= 10; lv++)
            Resources.assets["Mission/Lv_" + lv] = GameObject.Prefab("Lv_" + lv, Route);
        Engine.scenes["Boot"] = BootScene;
        Engine.scenes["Main"] = MainScene;
        Engine.scenes["SlelectAirPlane"] = SelectAirPlaneScene;
        Engine.scenes["SelectLv"] = SelectLvScene;
        Engine.scenes["Game"] = GameScene;
        SceneManager.LoadScene("Boot");
        // The boot scene loads, it asks for Main, Main loads, Main starts.
        for (int i = 0; i < 3; i++)
            Engine.Frame();
    }

    /// <summary>Runs one frame with the command as its input (a wait runs its own frames); returns what it has to say.</summary>
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";
        if (words[0] == "wait")
        {
            for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0; i--)
                Engine.Frame();
            return "";
        }
        string said = "";
        Engine.Frame(() => said = Do(words[0], words.Skip(1).ToArray()));
        return said;
    }

    static string Do(string command, string[] args)
    {
        string name = args.FirstOrDefault();
        switch (command)
        {
            case "look":
                return Look();
            case "tap":
                var button = buttons.FirstOrDefault(b => b.name == name && b.go && b.go.activeInHierarchy);
                if (button.go == null)
                    return $"no button {name} is shown";
                button.click();
                return "";
            case "drag":
            case "release":
                var control = GameObject.Find(name == "stick" ? "Stick" : name == "height" ? "HeightStick" : name == "view" ? "ViewPanel" : "");
                if (control == null)
                    return $"no {name} control is shown";
                var at = control.transform.position;
                if (command == "release")
                    Touch<IEndDragHandler>(control, at, h => h.OnEndDrag);
                else if (name == "view")
                {
                    Drag(control, at, new Vector3(at.x + float.Parse(args[1]), at.y, 0));
                    Touch<IEndDragHandler>(control, at, h => h.OnEndDrag);
                }
                else if (name == "height")
                    Drag(control, at, new Vector3(at.x, at.y + (args[1] == "up" ? 50 : -50), 0));
                else
                {
                    float radius = control.GetComponent<JoyStick>().bg.rect.width / 2;
                    var to = at + new Vector3(float.Parse(args[1]), float.Parse(args[2]), 0) * radius;
                    Drag(control, to, to);
                }
                return "";
            case "hit":
            case "enter":
                var other = GameObject.Find(name ?? "");
                if (other == null || !AirPlane.Instance)
                    return $"nothing named {name} to {command} here";
                if (command == "hit")
                    AirPlane.Instance.gameObject.SendMessage("OnCollisionEnter", new Collision(other, new Vector3(0, args.Length > 1 ? float.Parse(args[1]) : 1, 0)));
                else
                    AirPlane.Instance.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
                return "";
        }
        return $"unknown command {command}";
    }

    /// <summary>A touch that lands at from and moves to to, as the event system hands it to the drag handlers.</summary>
    static void Drag(GameObject control, Vector3 from, Vector3 to)
    {
        Touch<IBeginDragHandler>(control, from, h => h.OnBeginDrag);
        Touch<IDragHandler>(control, to, h => h.OnDrag, to - from);
    }

    static void Touch<T>(GameObject control, Vector3 position, Func<T, Action<PointerEventData>> handler, Vector3 delta = default)
    {
        foreach (var h in control.GetComponents<T>())
            handler(h)(new PointerEventData { position = position, delta = delta });
    }

    /// <summary>The screen: each shown object by its path, place and text; in the game also the aircraft.</summary>
    static string Look()
    {
        var screen = new StringBuilder($"scene {SceneManager.GetActiveScene().name}, music {(AudioMgr.ins.music_audio.isPlaying ? "playing" : "stopped")}\n");
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            var path = t.name;
            for (var p = t.parent; p != null; p = p.parent)
                path = p.name + "/" + path;
            var text = t.GetComponent<Text>();
            screen.AppendLine($"{path} {t.position}{(text ? $" \"{text.text}\"" : "")}");
        }
        if (SceneManager.GetActiveScene().name == "Game")
        {
            var plane = AirPlane.Instance;
            screen.Append($"aircraft at {plane.transform.position} heading {plane.transform.localEulerAngles.y:F1}, {plane.plane_state}, {plane.plane_height_state}, ");
            screen.Append($"mission {Mission.Instance.curMissionIndex} of {Mission.Instance.point.Count}, time scale {Time.timeScale}");
        }
        return screen.ToString().TrimEnd();
    }
}
