using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>Runs the Player as its own process with a script of commands and a data folder of its own.</summary>
    static class Player
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string d = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "App.slnx"))) d = Path.GetDirectoryName(d);
            return d;
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A data folder whose stored user data is given, as an earlier run left it (an earlier activation).</summary>
        public static string WithUserData(string json)
        {
            string data = NewFolder();
            Directory.CreateDirectory(Path.Combine(data, "appdata"));
            File.WriteAllText(Path.Combine(data, "appdata", "UserData.ky"), json);
            return data;
        }

        /// <summary>The Player's output for the script; the data folder is persistentDataPath.</summary>
        public static string Run(string data, string script, params string[] options) { return Run(data, script, null, options); }

        /// <summary>The same, handing each output line as it comes to onLine (to act on the server mid-run).</summary>
        public static string Run(string data, string script, Action<string> onLine, params string[] options)
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
            foreach (string o in new[] { "--data", data, "--cache", Path.Combine(data, "cache") }) info.ArgumentList.Add(o);
            foreach (string o in options) info.ArgumentList.Add(o);
            using Process p = Process.Start(info);
            var error = p.StandardError.ReadToEndAsync();
            p.StandardInput.Write(script.Replace("; ", "\n") + "\nquit\n");
            p.StandardInput.Close();
            var output = new System.Text.StringBuilder();
            for (string line; (line = p.StandardOutput.ReadLine()) != null; onLine?.Invoke(line)) output.Append(line).Append('\n');
            if (!p.WaitForExit(120_000)) p.Kill();
            return output + error.Result;
        }
    }
}
