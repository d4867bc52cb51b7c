// The host's part: builds the scene, runs the frame loop at a fixed step, takes the player's input as typed commands and prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    // The game runs in real time: between commands the frames go on, as they do while a player thinks.
    public static void Main()
    {
        Host host = new Host { realTime = true };
        System.Collections.Concurrent.BlockingCollection<string> lines = new System.Collections.Concurrent.BlockingCollection<string>();
        System.Threading.Tasks.Task.Run(() =>
        {
            string read;
            while ((read = Console.ReadLine()) != null) lines.Add(read);
            lines.CompleteAdding();
        });
        while (!UnityEngine.Application.quitting && !lines.IsCompleted)
        {
            if (!lines.TryTake(out string line)) { host.Frames(1); continue; }
            string output = host.Command(line);
            if (output == null) break;
            if (output.Length > 0) Console.Write(output);
        }
    }
}

public class Host
{
    public const float Step = 1f / 60f;

    // Settings come from the environment: GAME_DATA (the data folder); GAME_MUSIC_SERVER (a folder that the music server
    // stand-in serves on the loopback port of http_proxy); GAME_FTP (read by the action log).
    public Host()
    {
        string data = Environment.GetEnvironmentVariable("GAME_DATA");
        if (!string.IsNullOrEmpty(data)) UnityEngine.Application.persistentDataPath = data;
        string served = Environment.GetEnvironmentVariable("GAME_MUSIC_SERVER");
        if (!string.IsNullOrEmpty(served)) Servers.MusicServer.Start(served, new Uri(Environment.GetEnvironmentVariable("http_proxy")).Port);
        // The game writes its beat curves to Assets/Resources and lists the device's songs from the folder it names, both under the working directory.
        Directory.CreateDirectory("Assets/Resources");
        Directory.CreateDirectory("C:\\Users\\demo\\Downloads");
        SceneManager.scenes["Game"] = () => Scene.Build(false);
        SceneManager.scenes["GameVR"] = () => Scene.Build(true);
        SceneManager.LoadNow("Game");
        Frames(1);
    }

    // When set, each frame takes at least its step of real time.
    public bool realTime;
    readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

    public void Frames(int count)
    {
        for (int i = 0; i < count && !UnityEngine.Application.quitting; i++)
        {
            long start = clock.ElapsedMilliseconds;
            EngineLoop.Step(Step);
            int rest = (int)(Step * 1000 - (clock.ElapsedMilliseconds - start));
            if (realTime && rest > 0) System.Threading.Thread.Sleep(rest);
        }
    }

    public void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Round(seconds / Step))); }

    // One command a line; null ends the run.
    public string Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait": Wait(F(arg)); return "";
            case "screen": return Screen();
            case "click": return Click(arg);
            case "drag": return Drag(arg);
            case "key": Input.PressKey(arg); Frames(1); return "";
            case "hold": return Hold(arg);
            case "gaze": return Gaze(arg);
            case "tilt":
                string[] v = arg.Split(' ');
                Input.acceleration = new Vector3(F(v[0]), F(v[1]), F(v[2]));
                Frames(1);
                return "";
            case "quit": return null;
            default: return "unknown command: " + words[0] + "\n";
        }
    }

    static float F(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

    // Presses and releases the pointer over the named object, through the first camera whose ray reaches it.
    public string Click(string name)
    {
        string missed = Press(name);
        if (missed.Length == 0) Release();
        return missed;
    }

    // Presses the pointer over the named object, moves it DY pixels up (down when negative) over ten frames, and releases it.
    public string Drag(string arg)
    {
        int space = arg.LastIndexOf(' ');
        string missed = Press(arg.Substring(0, space));
        if (missed.Length > 0) return missed;
        Vector3 start = Input.mousePosition;
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = start + new Vector3(0, F(arg.Substring(space + 1)) * i / 10, 0);
            Frames(1);
        }
        Release();
        return "";
    }

    // "PARENT/NAME" names a child, where two active objects share a name (the menu's ButtonBack and the music list's).
    static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject go = GameObject.Find(names[0]);
        for (int i = 1; i < names.Length && go != null; i++)
        {
            Transform parent = go.transform;
            go = null;
            for (int c = 0; c < parent.childCount; c++)
                if (parent.GetChild(c).gameObject.name == names[i] && parent.GetChild(c).gameObject.activeInHierarchy) go = parent.GetChild(c).gameObject;
        }
        return go;
    }

    string Press(string name)
    {
        GameObject target = Find(name);
        if (target == null) return "no active object named " + name + "\n";
        foreach (GameObject go in new List<GameObject>(EngineLoop.AllObjects))
        {
            Camera cam = go.GetComponent<Camera>();
            if (cam == null || !go.activeInHierarchy) continue;
            Vector3 point = cam.WorldToScreenPoint(target.transform.position);
            if (point.z <= 0 || point.x < 0 || point.y < 0 || point.x > UnityEngine.Screen.width || point.y > UnityEngine.Screen.height
                || !Physics.Raycast(cam.ScreenPointToRay(point), out RaycastHit hit) || hit.transform != target.transform) continue;
            Input.mousePosition = new Vector3(point.x, point.y, 0);
            Input.SetMouseButton(0, true);
            Frames(1);
            return "";
        }
        return "nothing reaches " + name + "\n";
    }

    void Release()
    {
        Input.SetMouseButton(0, false);
        Frames(1);
    }

    // Holds the pointer down at a screen point (pixels from the bottom left) for some game time: the on-screen pad.
    public string Hold(string arg)
    {
        string[] v = arg.Split(' ');
        Input.mousePosition = new Vector3(F(v[0]), F(v[1]), 0);
        Input.SetMouseButton(0, true);
        Wait(F(v[2]));
        Input.SetMouseButton(0, false);
        Frames(1);
        return "";
    }

    // In VR the player turns the head: the rig moves so that its gaze cursor rests on the named object.
    public string Gaze(string name)
    {
        GameObject rig = GameObject.Find("CameraMenuVR"), target = Find(name);
        if (rig == null || target == null) return "nothing to gaze at: " + name + "\n";
        Transform cursor = rig.GetComponent<ControlModeVR>().Cursor;
        rig.transform.position += target.transform.position - cursor.position;
        Frames(1);
        return "";
    }

    public string Screen()
    {
        StringBuilder text = new StringBuilder();
        text.AppendLine("--- time " + Time.time.ToString("0.0"));
        GameObject menu = GameObject.FindGameObjectWithTag("Menu"), health = GameObject.FindGameObjectWithTag("Health");
        GameObject story = GameObject.Find("Story"), score = GameObject.FindGameObjectWithTag("Score");
        if (menu != null) text.AppendLine("state: " + menu.GetComponent<Menu>()._stateGame);
        if (score != null) text.AppendLine("score: " + (int)score.GetComponent<Score>().scoreCurrent);
        if (story != null) text.AppendLine("level: " + story.GetComponent<Story>().GetNumberLevel());
        if (health != null) text.AppendLine("lives: " + health.GetComponent<LifeAfterDeath>().GetCurrentLife());
        foreach (GameObject go in new List<GameObject>(EngineLoop.AllObjects))
        {
            TextMesh mesh = go.GetComponent<TextMesh>();
            Renderer shown = go.GetComponent<Renderer>();
            if (mesh != null && go.activeInHierarchy && (shown == null || shown.enabled) && !string.IsNullOrWhiteSpace(mesh.text))
                text.AppendLine(go.name + ": " + mesh.text.Replace("\n", " / "));
        }
        return text.ToString();
    }
}
