/*
 * Runs the server executable as a child process on three loopback ports chosen free, then copies
 * StreamingAssets into a fresh folder and writes a config pointing at those ports. Start is ready
 * once the first output line begins with "server on", and it kills any earlier process first.
 * Restart reuses the ports already chosen.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Tests
{
    /// <summary>The server stand-in on loopback ports of the test's own, and a StreamingAssets copy whose config points at them.</summary>
    sealed class ServerProcess : IDisposable
    {
        Process process;
        public int Port { get; private set; }
        public int CheckPort { get; private set; }
        public int HttpPort { get; private set; }
        public readonly string Streaming = Player.NewFolder();

        public ServerProcess(params string[] options)
        {
            // A port found free can be taken by another test's connection before the server binds it: then other ports are tried.
            for (int tries = 1; ; tries++)
            {
                (Port, CheckPort, HttpPort) = (FreePort(), FreePort(), FreePort());
                if (Start(options)) break;
                // Each retry's Start kills the process left by the failed attempt before launching
                // again.
                if (tries == 5) throw new InvalidOperationException("the server did not start");
            }
            CopyFolder(Path.Combine(Player.Root, "Assets", "StreamingAssets"), Streaming);
            File.WriteAllText(Path.Combine(Streaming, "config", "config.txt"),
                $"server = 127.0.0.1\nport = {Port}\ncheckPort = {CheckPort}\nhttp = http://127.0.0.1:{HttpPort}\n");
        }

        /// <summary>Starts the server (again, on the same ports, with only what its options give).</summary>
        public void Restart(params string[] options)
        {
            if (!Start(options)) throw new InvalidOperationException("the server did not start");
        }

        bool Start(string[] options)
        {
            if (process != null) Dispose();
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Server.dll"));
            foreach (string o in new[] { "--port", Port.ToString(), "--check-port", CheckPort.ToString(), "--http-port", HttpPort.ToString() }) info.ArgumentList.Add(o);
            foreach (string o in options) info.ArgumentList.Add(o);
            process = Process.Start(info);
            // A server that exits before printing anything gives null here, which counts as a
            // failed start.
            if (process.StandardOutput.ReadLine()?.StartsWith("server on") != true) return false;
            // The rest of the output is read and discarded so that a full pipe never blocks the
            // server.
            _ = process.StandardOutput.ReadToEndAsync();
            return true;
        }

        static void CopyFolder(string from, string to)
        {
            // Replace swaps the source root for the target root, and directories are created
            // before the files copied into them.
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories)) Directory.CreateDirectory(dir.Replace(from, to));
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories)) File.Copy(file, file.Replace(from, to));
        }

        public static int FreePort()
        {
            // Port 0 lets the OS pick a free port; the listener is stopped so the server can bind
            // that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// This needs a process that Start has launched.
        /// </summary>
        public void Dispose() { process.Kill(); process.WaitForExit(); process.Dispose(); }
    }
}
