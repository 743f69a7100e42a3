// Stand-in for the native bridge Ane (Android/iOS): a real downloader, and the phone's WeChat, SMS, speech and gallery fed by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using UnityEngine;

public static class Ane
{
    static readonly HttpClient http = new HttpClient();
    static readonly Dictionary<string, string> smsCodes = new Dictionary<string, string>();
    static string speechObject, speechMethod;

    /// <summary>UnitySendMessage: the named object's method gets the text at the next frame, on the main thread.</summary>
    static void Send(string goName, string method, string text)
    {
        Engine.Post(() => GameObject.Find(goName)?.SendMessage(method, text));
    }

    static bool Offline { get { return Application.internetReachability == NetworkReachability.NotReachable; } }

    /// <summary>Downloads the URL into destDir in the background (and unpacks it there when flag is "1"), reporting {"type":1|2|3|-1,"fileLen":n,"done":n}.</summary>
    public static void statrDownloader(string url, string fileName, string destDir, string flag, string goName, string method)
    {
        Task.Run(async () =>
        {
            long fileLen = 0, done = 0;
            DateTime last = DateTime.MinValue;
            void Report(int type, bool force)
            {
                if (!force && (DateTime.UtcNow - last).TotalMilliseconds < 100) return;
                last = DateTime.UtcNow;
                Send(goName, method, "{\"type\":" + type + ",\"fileLen\":" + fileLen + ",\"done\":" + done + "}");
            }
            try
            {
                if (Offline) throw new IOException("network unreachable");
                Directory.CreateDirectory(destDir);
                string file = Path.Combine(destDir, fileName);
                var uri = new Uri(url);
                using (HttpResponseMessage response = uri.IsFile ? null : await http.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead))
                {
                    response?.EnsureSuccessStatusCode();
                    fileLen = uri.IsFile ? new FileInfo(uri.LocalPath).Length : response.Content.Headers.ContentLength ?? 0;
                    using (Stream source = uri.IsFile ? File.OpenRead(uri.LocalPath) : await response.Content.ReadAsStreamAsync())
                    using (FileStream target = File.Create(file + ".part"))
                    {
                        var buffer = new byte[81920];
                        for (int n; (n = await source.ReadAsync(buffer, 0, buffer.Length)) > 0; )
                        {
                            if (Offline) throw new IOException("network lost");
                            await target.WriteAsync(buffer, 0, n);
                            done += n;
                            Report(1, false);
                        }
                    }
                }
                File.Move(file + ".part", file, true);
                fileLen = done;
                Report(1, true);
                if (flag == "1")
                {
                    using (ZipArchive zip = ZipFile.OpenRead(file))
                    {
                        fileLen = 0; done = 0;
                        foreach (ZipArchiveEntry e in zip.Entries) fileLen += e.Length;
                        foreach (ZipArchiveEntry e in zip.Entries)
                        {
                            string path = Path.Combine(destDir, e.FullName);
                            if (e.FullName.EndsWith("/")) { Directory.CreateDirectory(path); continue; }
                            Directory.CreateDirectory(Path.GetDirectoryName(path));
                            e.ExtractToFile(path, true);
                            done += e.Length;
                            Report(2, done == fileLen);
                        }
                    }
                    File.Delete(file);
                }
                Report(3, true);
            }
            catch (Exception e)
            {
                Engine.Post(() => Debug.Log("Ane.statrDownloader " + url + " failed: " + e.Message));
                Report(-1, true);
            }
        });
    }

    /// <summary>
    /// The WeChat SDK is installed: the phone's WeChat signs its user in with the WeChat API (the
    /// server side's HTTP address in config/config.txt) and calls back {"type":1,"code":"..."} with
    /// the code handed out, or {"type":-1} when it cannot reach it.
    /// </summary>
    public static bool wxSendAuth(string goName, string method)
    {
        Task.Run(async () =>
        {
            try
            {
                string config = File.ReadAllText(Path.Combine(Application.persistentDataPath, "config", "config.txt"));
                string api = System.Text.RegularExpressions.Regex.Match(config, @"^\s*http\s*=\s*(\S+)", System.Text.RegularExpressions.RegexOptions.Multiline).Groups[1].Value;
                string code = await http.GetStringAsync(api + "/sns/connect?device=" + Uri.EscapeDataString(SystemInfo.deviceUniqueIdentifier));
                Send(goName, method, "{\"type\":1,\"code\":\"" + code + "\"}");
            }
            catch (Exception e) when (e is IOException || e is HttpRequestException || e is UriFormatException || e is InvalidOperationException)
            {
                Send(goName, method, "{\"type\":-1}");
            }
        });
        return true;
    }

    /// <summary>The SMS SDK "sends" a code (printed) and calls back {"type":1}, or {"type":1,"error":...} offline.</summary>
    public static void getVerificationCode(string goName, string method, string countryCode, string phone)
    {
        if (Offline) { Send(goName, method, "{\"type\":1,\"error\":\"network unreachable\"}"); return; }
        string code = RandomNumberGenerator.GetInt32(1000, 10000).ToString();
        smsCodes[countryCode + " " + phone] = code;
        Debug.Log("SMS to " + phone + ": code " + code);
        Send(goName, method, "{\"type\":1}");
    }

    /// <summary>Accepts only the code last sent to that number: {"type":2}, else {"type":2,"error":...}.</summary>
    public static void submitVerificationCode(string goName, string method, string countryCode, string phone, string code)
    {
        string key = countryCode + " " + phone;
        if (Offline) Send(goName, method, "{\"type\":2,\"error\":\"network unreachable\"}");
        else if (smsCodes.TryGetValue(key, out string sent) && sent == code) { smsCodes.Remove(key); Send(goName, method, "{\"type\":2}"); }
        else Send(goName, method, "{\"type\":2,\"error\":\"wrong verification code\"}");
    }

    /// <summary>A WeChat link share; calls back {"type":1} (done).</summary>
    public static void urlWxShare(string title, string url, string thumb, string scene, string goName, string method)
    {
        Debug.Log("WeChat share of " + url + " (" + title + ")");
        Send(goName, method, "{\"type\":1}");
    }

    /// <summary>A WeChat picture share; calls back {"type":1} (done).</summary>
    public static void photoWxShare(string imagePath, string scene, string goName, string method)
    {
        Debug.Log("WeChat share of " + imagePath);
        Send(goName, method, "{\"type\":1}");
    }

    /// <summary>Listens: the next thing the host's `say` hears goes to the named object's method.</summary>
    public static void startSpeech(string goName, string method) { speechObject = goName; speechMethod = method; }

    public static void stopSpeech() { speechObject = speechMethod = null; }

    /// <summary>Called by the host (say): what was heard ("" nothing, "-1" offline) goes to the listener; what happened.</summary>
    public static string Hear(string words)
    {
        if (speechObject == null) return "nobody is listening";
        string text = Offline ? "-1" : words, target = speechObject + "." + speechMethod;
        Send(speechObject, speechMethod, text);
        stopSpeech();
        return "heard \"" + text + "\", sent to " + target;
    }

    /// <summary>The gallery album's folder (made if missing): persistentDataPath/Gallery/dirName.</summary>
    public static string getPhotoDirPath(string dirName)
    {
        string dir = Path.Combine(Application.persistentDataPath, "Gallery", dirName);
        Directory.CreateDirectory(dir);
        return dir;
    }
}
