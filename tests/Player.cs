using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tests
{
    /// <summary>Runs the Player as its own process with a script of commands and a data folder of its own.</summary>
    static class Player
    {
        public static readonly string Root = Host.Root;

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Whether the n-th command has been played: its echo and a line after it (what it printed) are out.</summary>
        static bool Played(string output, int n)
        {
            MatchCollection echoes = Regex.Matches(output, "^> .*\n", RegexOptions.Multiline);
            return echoes.Count >= n && output.Length > echoes[n - 1].Index + echoes[n - 1].Length;
        }

        /// <summary>What each `show` of a run printed, in order (index 0 is what came before the first).</summary>
        public static string[] Shows(string output)
        {
            return output.Split("> show\n").Select((part, i) => i == 0 || part.IndexOf("\n> ") < 0 ? part : part.Substring(0, part.IndexOf("\n> "))).ToArray();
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

        /// <summary>
        /// The same, handing each output line as it comes to onLine (to act on the server mid-run). A command
        /// goes in once the one before it has been played; "{sms}" in it stands for the last SMS code printed.
        /// </summary>
        public static string Run(string data, string script, Action<string> onLine, params string[] options)
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
            foreach (string o in new[] { "--data", data, "--cache", Path.Combine(data, "cache") }) info.ArgumentList.Add(o);
            foreach (string o in options) info.ArgumentList.Add(o);
            using Process p = Process.Start(info);
            var error = p.StandardError.ReadToEndAsync();
            var output = new System.Text.StringBuilder();
            var reader = System.Threading.Tasks.Task.Run(() =>
            {
                for (string line; (line = p.StandardOutput.ReadLine()) != null; onLine?.Invoke(line))
                    lock (output) output.Append(line).Append('\n');
            });
            string Output() { lock (output) return output.ToString(); }
            int played = 0;
            foreach (string command in (script + "; quit").Split("; "))
            {
                string line = command.Replace("{sms}", Regex.Match(Output(), @"SMS to \d+: code (\d+)", RegexOptions.RightToLeft).Groups[1].Value);
                p.StandardInput.WriteLine(line);
                p.StandardInput.Flush();
                if (line.StartsWith("wait") || line == "quit") continue;
                played++;
                for (var clock = Stopwatch.StartNew(); !Played(Output(), played) && clock.ElapsedMilliseconds < 30000; )
                    System.Threading.Thread.Sleep(10);
            }
            p.StandardInput.Close();
            if (!p.WaitForExit(120_000)) p.Kill();
            reader.Wait();
            return Output() + error.Result;
        }
    }
}
