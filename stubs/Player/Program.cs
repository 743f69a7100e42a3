// Stand-in for the host's part of Unity's player: loads the first scene, runs frames in real time,
// prints the app's Debug output and plays typed commands, one a line, from standard input.
//
//   dotnet run --project stubs/Player -- [--data DIR] [--cache DIR] [--version V] [--add TYPE]...
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

static class Program
{
    const float FrameTime = 1f / 30;
    static readonly Dictionary<string, Func<string[], string>> commands = new Dictionary<string, Func<string[], string>>();

    static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        string root = FindRoot();
        var added = new List<string>();
        Application.dataPath = Path.Combine(root, "Assets");
        Application.persistentDataPath = Path.Combine(root, ".player", "data");
        Application.temporaryCachePath = Path.Combine(root, ".player", "cache");
        for (int i = 0; i < args.Length; i++)
        {
            string value = i + 1 < args.Length ? args[i + 1] : "";
            switch (args[i])
            {
                case "--data": Application.persistentDataPath = Path.GetFullPath(value); i++; break;
                case "--cache": Application.temporaryCachePath = Path.GetFullPath(value); i++; break;
                case "--version": Application.version = value; i++; break;
                case "--add": added.Add(value); i++; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        Directory.CreateDirectory(Application.temporaryCachePath);
        Debug.Sink = line => { lock (commands) Console.WriteLine(line); };
        Engine.SceneBuilder = name => LoadScene(root, name);

        foreach (string assembly in new[] { "Plugins", "Assembly-CSharp" }) System.Reflection.Assembly.Load(assembly);
        Commands();
        LoadScene(root, "Start");
        foreach (string type in added)
        {
            Type t = Layout.FindType(type);
            if (t == null || !typeof(Component).IsAssignableFrom(t)) { Console.Error.WriteLine("no component type " + type); return 2; }
            new GameObject(type).AddComponent(t);
        }

        var input = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) input.Add(l); input.CompleteAdding(); }) { IsBackground = true }.Start();
        Engine.Frame(FrameTime);
        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!Engine.QuitRequested)
        {
            if (clock.Elapsed.TotalSeconds >= waitUntil)
            {
                if (input.IsCompleted) break;
                if (input.TryTake(out string line))
                {
                    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0) continue;
                    if (words[0] == "quit") break;
                    if (words[0] == "wait") waitUntil = clock.Elapsed.TotalSeconds + double.Parse(words.ElementAtOrDefault(1) ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                    else Say("> " + line + "\n" + Run(words));
                }
            }
            double now = clock.Elapsed.TotalSeconds;
            if (now - last < FrameTime) { Thread.Sleep(TimeSpan.FromSeconds(FrameTime - (now - last))); now = clock.Elapsed.TotalSeconds; }
            Engine.Frame((float)Math.Min(now - last, 0.1));
            last = now;
        }
        Engine.Shutdown();
        return 0;
    }

    static void Say(string text) { lock (commands) Console.WriteLine(text.TrimEnd()); }

    static string Run(string[] words)
    {
        if (!commands.TryGetValue(words[0], out Func<string[], string> command)) return "unknown command " + words[0];
        try { return command(words.Length > 1 ? words[1].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0]); }
        catch (Exception e) { return "Error: " + e.Message; }
    }

    static void Commands()
    {
        commands["show"] = a => Show();
        commands["key"] = a => { Input.PressKey(Enum.Parse<KeyCode>(a[0], true)); return "pressed " + a[0]; };
        commands["net"] = a =>
        {
            Application.internetReachability = a[0] == "none" ? NetworkReachability.NotReachable
                : a[0] == "mobile" ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.ReachableViaLocalAreaNetwork;
            return "network " + Application.internetReachability;
        };
    }

    /// <summary>The active objects under the scene roots, one a line, indented by depth.</summary>
    static string Show()
    {
        var sb = new StringBuilder();
        void Walk(Transform t, int depth)
        {
            if (!t.gameObject.activeInHierarchy) return;
            sb.Append(new string(' ', depth * 2)).Append(t.name).AppendLine(Describe(t.gameObject));
            foreach (Transform c in t) Walk(c, depth + 1);
        }
        foreach (GameObject r in Engine.Roots) Walk(r.transform, 0);
        return sb.ToString();
    }

    static string Describe(GameObject go)
    {
        var text = go.GetComponent<UnityEngine.UI.Text>();
        return text != null ? " \"" + text.text + "\"" : "";
    }

    static bool LoadScene(string root, string name)
    {
        string file = Path.Combine(root, "stubs", "Player", "Scenes", name + ".scene");
        if (!File.Exists(file)) return false;
        Layout.Build(File.ReadAllText(file), Path.GetFileName(file), true, (path, type) => Resources.Load(path, type));
        return true;
    }

    /// <summary>The repository: the folder above this program that holds Assets and stubs.</summary>
    static string FindRoot()
    {
        for (string d = AppContext.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
            if (Directory.Exists(Path.Combine(d, "stubs")) && Directory.Exists(Path.Combine(d, "src"))) return d;
        return Directory.GetCurrentDirectory();
    }
}
