// Stand-in for the server's articles: the boards' lists page by page (ArticleListMsg) from
// articles.json beside this file, and the download host's blank placeholder pictures and sounds for
// the URLs that file names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Google.Protobuf;
using Priravel;
using XMessage;

public static partial class Server
{
    /// <summary>The data file's text, its "/media/..." URLs on the download host.</summary>
    static string articlesJson;
    static readonly Dictionary<string, List<ArticleInfoMsg>> boards = new Dictionary<string, List<ArticleInfoMsg>>();

    // ArticleListMsg carries no token: anyone may read a board.
    static partial void ArticleHandlers()
    {
        articlesJson = File.ReadAllText(Path.Combine(Path.GetDirectoryName(assets), "stubs", "Server", "articles.json")).Replace("\"/media/", "\"" + http + "/media/");
        foreach (JsonProperty board in JsonDocument.Parse(articlesJson).RootElement.EnumerateObject())
            boards[board.Name] = board.Value.EnumerateArray().Select(a => JsonParser.Default.Parse<ArticleInfoMsg>(a.GetRawText())).ToList();
        handlers[PacketType.ArticleListMsg] = body =>
        {
            ArticleListMsg req = ArticleListMsg.Parser.ParseFrom(body);
            List<ArticleInfoMsg> all = boards.TryGetValue(req.BoardID, out var list) ? list : new List<ArticleInfoMsg>();
            int page = int.Parse(req.Page), size = int.Parse(req.PageSize);
            var answer = new ArticleListMsg { BoardID = req.BoardID, Total = all.Count.ToString(), Page = req.Page, PageSize = req.PageSize, PageCount = ((all.Count + size - 1) / size).ToString() };
            answer.ArticleList.AddRange(all.Skip((page - 1) * size).Take(size));
            return answer;
        };
    }

    static partial void ArticleFiles(string path, ref byte[] body)
    {
        if (!path.StartsWith("/media/") || !articlesJson.Contains(http + path + "\"")) return;
        body = path.EndsWith(".png") ? new UnityEngine.Texture2D(1, 1).EncodeToPNG() : new byte[0];
    }
}
