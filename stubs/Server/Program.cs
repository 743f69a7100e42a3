// Stand-in for the app's server side, on loopback only: the game server (business port), the check
// server (check port) and one HTTP port for the download host and the WeChat API. It speaks
// NetSystem's framing (length, packet number, protobuf body; big-endian), answers each packet the
// app sends from its own state, and a request it cannot serve with ErrorMsg (packet 999) and the
// app's error codes (SendErrorMgr).
//
//   dotnet run --project stubs/Server -- [--port 8889] [--check-port 8100] [--http-port 8890]
//                                        [--closed MESSAGE] [--state FILE] [--skin-version 2.0]
//                                        [--app-version 1.0] [--renew 1] [--share-limit 1]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Priravel;
using XMessage;

public class Account
{
    public string Id { get; set; } = "";
    public string Unique { get; set; } = "";
    public string OpenId { get; set; } = "";
    public string Mobile { get; set; } = "";
    public string Password { get; set; } = "";
    public string LoginType { get; set; } = "";
    public string Token { get; set; } = "";
    public string NickName { get; set; } = "";
    public string HeadImg { get; set; } = "";
    public int Sex { get; set; }
    public Dictionary<int, int> Points { get; set; } = new Dictionary<int, int>();
    public Dictionary<int, string> Headimgs { get; set; } = new Dictionary<int, string>();
    public string SharedOn { get; set; } = "";
    public int SharesThatDay { get; set; }
}

public class State
{
    public List<Account> Accounts { get; set; } = new List<Account>();
    public List<WeChatUser> WeChatUsers { get; set; } = new List<WeChatUser>();
}

public static partial class Server
{
    static State state = new State();
    static string stateFile, closedMessage, skinVersion = "2.0", appVersion = "1.0", http;
    static int renew = 1;
    static readonly object gate = new object();
    static readonly Dictionary<PacketType, Func<byte[], IMessage>> handlers = new Dictionary<PacketType, Func<byte[], IMessage>>();

    /// <summary>A request the server refuses: the answer is ErrorMsg with the app's code.</summary>
    class Refused : Exception
    {
        public readonly string Code;
        public Refused(string code, string message) : base(message) { Code = code; }
    }

    static int Main(string[] args)
    {
        int port = 8889, checkPort = 8100, httpPort = 8890;
        for (int i = 0; i + 1 < args.Length; i += 2)
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--check-port": checkPort = int.Parse(args[i + 1]); break;
                case "--http-port": httpPort = int.Parse(args[i + 1]); break;
                case "--closed": closedMessage = args[i + 1]; break;
                case "--state": stateFile = args[i + 1]; break;
                case "--skin-version": skinVersion = args[i + 1]; break;
                case "--app-version": appVersion = args[i + 1]; break;
                case "--renew": renew = int.Parse(args[i + 1]); break;
                case "--share-limit": shareLimit = int.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        if (stateFile != null && File.Exists(stateFile)) state = JsonSerializer.Deserialize<State>(File.ReadAllText(stateFile));
        http = "http://127.0.0.1:" + httpPort;
        Handlers();
        Listen(port, false);
        Listen(checkPort, true);
        var listener = new HttpListener();
        listener.Prefixes.Add(http + "/");
        listener.Start();
        Task.Run(() => Serve(listener));
        Console.WriteLine("server on 127.0.0.1: business " + port + ", check " + checkPort + ", http " + httpPort);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    static void Handlers()
    {
        handlers[PacketType.VersionMsg] = body =>
        {
            VersionMsg req = VersionMsg.Parser.ParseFrom(body);
            string skin = req.Version.Substring(0, req.Version.LastIndexOf('_')), have = req.Version.Substring(skin.Length + 1);
            return new VersionMsg { Version = skinVersion, Type = req.Type, Url = Older(have, skinVersion) ? http + "/skin/" + skin + "_" + skinVersion + ".zip" : "" };
        };
        handlers[PacketType.AppVersionMsg] = body =>
        {
            AppVersionMsg req = AppVersionMsg.Parser.ParseFrom(body);
            bool older = Older(req.Version, appVersion);
            return new AppVersionMsg { Version = appVersion, Type = req.Type, Url = older ? http + "/app/" + appVersion : "", Renew = older ? renew : 0 };
        };
        // The licence check: no serial is ever accepted here (DESIGN.md).
        handlers[PacketType.SerialnoMsg] = body =>
        {
            ByToken(SerialnoMsg.Parser.ParseFrom(body).Token, "201");
            throw new Refused("20103", "barcode already used");
        };
        handlers[PacketType.SearchUserInfoMsg] = body =>
        {
            UserInfoMsg req = UserInfoMsg.Parser.ParseFrom(body);
            return UserInfo(ByToken(req.Token, "103"), req.NowModelID);
        };
        AccountHandlers();
        ArticleHandlers();
        ArHandlers();
    }

    // The packets of the other jobs, each area in a file of its own beside this one.
    static partial void AccountHandlers();
    static partial void ArticleHandlers();
    static partial void ArHandlers();
    // The download host's other files: the article's pages, the AR package.
    static partial void ArticleFiles(string path, ref byte[] body);
    static partial void ArFiles(string path, ref byte[] body);

    /// <summary>Whether version a is older than b, comparing their numbers part by part ("*" counts as 0).</summary>
    static bool Older(string a, string b)
    {
        string[] x = a.Split('.'), y = b.Split('.');
        for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
        {
            int.TryParse(i < x.Length ? x[i] : "0", out int m);
            int.TryParse(i < y.Length ? y[i] : "0", out int n);
            if (m != n) return m < n;
        }
        return false;
    }

    /// <summary>The account of a token, or the packet's "token invalid" error (code packet + "02").</summary>
    static Account ByToken(string token, string packet)
    {
        return state.Accounts.Find(a => a.Token == token && token != "") ?? throw new Refused(packet + "02", "token invalid");
    }

    static UserInfoMsg UserInfo(Account a, int nowModel)
    {
        var info = new UserInfoMsg { Token = a.Token, NickName = a.NickName, HeadImg = a.HeadImg, Sex = a.Sex, GameID = a.Id, NowModelID = nowModel };
        foreach (var p in a.Points) info.UserPoints.Add(new UserPointsMsg { ModelID = p.Key, Points = p.Value });
        foreach (var h in a.Headimgs) info.UserHeadimg.Add(new UserHeadimgMsg { ModelID = h.Key, Headimg = h.Value });
        return info;
    }

    static void Listen(int port, bool check)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                new Thread(() => Talk(client, check)) { IsBackground = true }.Start();
            }
        });
    }

    /// <summary>One connection: a frame in, a frame out, until the app closes it.</summary>
    static void Talk(TcpClient client, bool check)
    {
        using (client)
        {
            Stream s = client.GetStream();
            byte[] head = new byte[8];
            try
            {
                while (true)
                {
                    s.ReadExactly(head, 0, 8);
                    byte[] body = new byte[ReadInt(head, 0) - 4];
                    s.ReadExactly(body, 0, body.Length);
                    var type = (PacketType)ReadInt(head, 4);
                    (PacketType answerType, IMessage answer) = check ? (PacketType.ServiceMsg, Service(type)) : Answer(type, body);
                    Console.WriteLine((check ? "check " : "") + type + " -> " + answerType + " " + answer);
                    byte[] bytes = answer.ToByteArray(), frame = new byte[8 + bytes.Length];
                    WriteInt(frame, 0, 4 + bytes.Length);
                    WriteInt(frame, 4, (int)answerType);
                    bytes.CopyTo(frame, 8);
                    s.Write(frame, 0, frame.Length);
                }
            }
            catch (IOException) { }
        }
    }

    static IMessage Service(PacketType type)
    {
        if (type != PacketType.ServiceMsg) throw new IOException("the check port answers ServiceMsg only");
        return closedMessage == null ? new ServiceMsg { Type = 0 } : new ServiceMsg { Type = 1, Msg = closedMessage };
    }

    static (PacketType, IMessage) Answer(PacketType type, byte[] body)
    {
        lock (gate)
            try
            {
                if (!handlers.TryGetValue(type, out var handler)) throw new Refused("999", "cannot serve " + type);
                IMessage answer = handler(body);
                if (stateFile != null) File.WriteAllText(stateFile, JsonSerializer.Serialize(state));
                return (type, answer);
            }
            catch (Refused r)
            {
                return (PacketType.ErrorMsg, new ErrorMsg { ErrorCode = r.Code, ErrorMessage = r.Message, ErrorType = (int)type });
            }
    }

    static async Task Serve(HttpListener listener)
    {
        while (true)
        {
            HttpListenerContext c = await listener.GetContextAsync();
            string path = c.Request.Url.AbsolutePath;
            Console.WriteLine("http " + path);
            byte[] body = path.StartsWith("/sns/") ? WeChatApi(path, c.Request.QueryString) : path.StartsWith("/skin/") ? SkinPackage(path.Substring(6, path.LastIndexOf('_') - 6)) : null;
            if (body == null) ArticleFiles(path, ref body);
            if (body == null) ArFiles(path, ref body);
            if (body == null) c.Response.StatusCode = 404;
            else await c.Response.OutputStream.WriteAsync(body);
            c.Response.Close();
        }
    }

    static readonly string assets = FindAssets();
    static string FindAssets()
    {
        for (string d = AppContext.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
            if (Directory.Exists(Path.Combine(d, "Assets", "AssetBundles"))) return Path.Combine(d, "Assets");
        throw new DirectoryNotFoundException("Assets/AssetBundles");
    }

    /// <summary>A zip of files, each under its name.</summary>
    static byte[] Zip(IEnumerable<(string name, byte[] data)> files)
    {
        var buffer = new MemoryStream();
        using (var zip = new System.IO.Compression.ZipArchive(buffer, System.IO.Compression.ZipArchiveMode.Create, true))
            foreach (var (name, data) in files)
                using (Stream s = zip.CreateEntry(name).Open()) s.Write(data);
        return buffer.ToArray();
    }

    /// <summary>A folder of Assets/AssetBundles packed as one bundle (a zip of its files).</summary>
    static byte[] Bundle(string folder)
    {
        string dir = Path.Combine(assets, "AssetBundles", folder);
        var files = new List<(string, byte[])>();
        foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            files.Add((Path.GetRelativePath(dir, f).Replace('\\', '/'), File.ReadAllBytes(f)));
        return Zip(files);
    }

    /// <summary>A skin's package: its folder with the bundle of the skin's screens, the manifest bundle and the bundle test's model.</summary>
    static byte[] SkinPackage(string skin)
    {
        byte[] manifest = Zip(new[] { ("AssetBundleManifest.manifest", System.Text.Encoding.UTF8.GetBytes(skin + ":\n")) });
        return Zip(new[] { (skin + "/AssetBundles", manifest), (skin + "/" + skin, Bundle("views")), (skin + "/monster", Bundle("monster")) });
    }

    static void WriteInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
    static int ReadInt(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
}
