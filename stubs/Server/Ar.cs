// The server stand-in's AR content: the AR version of each skin (ARVersionMsg, packet 504) and, on the
// download host, the skin's AR package, packed on request: for each card of the skin's data set its
// model bundle and sound bundle, the collection's atlas bundle, and the data set with its tables.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Priravel;
using XMessage;

public static partial class Server
{
    /// <summary>Each skin's AR version, by the skin's name as the app sends it.</summary>
    static readonly Dictionary<string, string> arVersions = new Dictionary<string, string>
    {
        ["test"] = "2.0", ["capable"] = "2.0", ["cappp"] = "2.0", ["clothe"] = "2.0", ["coach"] = "2.0", ["instead"] = "2.0", ["jalnetia"] = "2.0",
    };

    static partial void ArHandlers()
    {
        handlers[PacketType.ARVersionMsg] = body =>
        {
            VersionMsg req = VersionMsg.Parser.ParseFrom(body);
            string skin = req.Version.Substring(0, req.Version.LastIndexOf('_')), have = req.Version.Substring(skin.Length + 1);
            string version = arVersions[skin];
            return new VersionMsg { Version = version, Type = req.Type, Url = Older(have, version) ? http + "/ar/" + skin + "_" + version + ".zip" : "" };
        };
    }

    static partial void ArFiles(string path, ref byte[] body)
    {
        if (path.StartsWith("/ar/")) body = ArPackage(path.Substring(4, path.LastIndexOf('_') - 4));
    }

    /// <summary>
    /// The package unpacked into the app's AssetBundles/: &lt;skin&gt;/&lt;card&gt; (the model),
    /// &lt;skin&gt;/&lt;card&gt;_ (clips &lt;card&gt;_0 to _4), &lt;skin&gt;/atlas_&lt;skin&gt; (a sprite per card and
    /// &lt;skin&gt;_Atlas), and ARConfig_&lt;Skin&gt;/ (the skin's default data set and tables).
    /// </summary>
    static byte[] ArPackage(string skin)
    {
        // The folder suffix as DownARConfig.GetSkinName gives it.
        string Skin = new[] { "test", "capable", "cappp", "clothe", "coach", "instead", "kacc" }.Contains(skin) ? char.ToUpper(skin[0]) + skin.Substring(1) : "Test";
        string config = Path.Combine(assets, "StreamingAssets", "DefaultARConfig_" + Skin);
        string[] cards = XDocument.Load(Path.Combine(config, "KaYun.xml")).Descendants("ImageTarget").Select(t => (string)t.Attribute("name")).ToArray();
        byte[] model = File.ReadAllBytes(Path.Combine(assets, "AssetBundles", "ar", "model.prefab")), blank = new byte[0];
        var files = new List<(string, byte[])>();
        foreach (string card in cards)
        {
            files.Add((skin + "/" + card, Zip(new[] { (card + ".prefab", model) })));
            files.Add((skin + "/" + card + "_", Zip(Enumerable.Range(0, 5).Select(i => (card + "_" + i + ".mp3", blank)))));
        }
        files.Add((skin + "/atlas_" + skin, Zip(cards.Append(skin + "_Atlas").Select(c => (c + ".png", blank)))));
        foreach (string f in new[] { "KaYun.dat", "KaYun.xml", "Str_CNConfig.json", "CN_StrConfig.json", "Str_ENConfig.json", "Str_EffectConfig.json" })
            files.Add(("ARConfig_" + Skin + "/" + f, File.ReadAllBytes(Path.Combine(config, f))));
        return Zip(files);
    }
}
