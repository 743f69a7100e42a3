/*
 * Tests of the reading boards (rhymes, classics and stories) run end to end from HomeView, plus
 * one in-process test of AppDataMgr's article cache. Reading.Run gives each run its own server and
 * an activated data folder, and counts the saved Audio files when a delete click is echoed. The
 * tests assert on raw Split("> show") parts, so a part also holds the output of the commands after
 * its show.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    static class Reading
    {
        /// <summary>
        /// Guest login, confirm and a wait to reach HomeView; the trailing "; " lets a script
        /// follow directly.
        /// </summary>
        public const string Home = Logins.GuestLogin + "; click SureBtn; wait 2.5; ";

        /// <summary>A run behind the activation check (skin 5); the audio files counted when the delete is asked and what is left at the end.</summary>
        public static (string output, int saved, string data) Run(string script)
        {
            using var server = new ServerProcess();
            string data = Player.WithUserData("{\"activeSkins\":[5]}");
            // Stays -1 if the delete click is never echoed, which fails the check for 2.
            int saved = -1;
            // Each delete echo overwrites the count; in both scripts the last one comes before
            // SureBtn confirms the delete.
            string output = Player.Run(data, Home + script,
                line => { if (line == "> click ArticleItem_0/DeleteBtn") saved = Files(data, "Audio").Length; }, "--streaming", server.Streaming);
            return (output, saved, data);
        }

        public static string[] Files(string data, string kind) { return Directory.GetFiles(Path.Combine(data, "MultimediaData", kind)).Select(Path.GetFileName).ToArray(); }

        /// <summary>RhymesView or SinologyView: play, the tabs, like and unlike, delete, the list's end, back, and the offline hints.</summary>
        public static void Reader(string button, string speech, string noDownloads)
        {
            // The script's parts: the list (1), an item opened (2), the Downloaded tab after play
            // (3), the liked item (4), after the unlike (5), the delete question (6), the list's
            // end and back (7), HomeView (8), the board offline (9) and its Downloaded tab (10).
            var (output, saved, data) = Run("click " + button + "; wait 1; show; click ArticleItem_0; wait 0.5; show; click PlayBtn; click DownloadedToggle; show; "
                + "click ArticleItem_0/LikeBtn; click LikesToggle; show; click ArticleItem_0/UnlikeBtn; show; click DownloadedToggle; click ArticleItem_0/DeleteBtn; click TipAndCallView(Clone)/BG/CloseBtn; click ArticleItem_0/DeleteBtn; wait 1; show; "
                + "click SureBtn; click AllToggle; drag Scrollbar 0 5; show; click BackBtn; show; net none; click " + button + "; show; click DownloadedToggle; show");
            string[] shows = output.Split("> show");
            // The title is the fourth quote-separated piece of speech: for the rhymes string,
            // piece 0 is "Text ", 1 the verse, 2 the text up to Title's quote, 3 "小星星".
            string title = speech.Split('"')[3];
            Assert.Contains("ArticleItem_1", shows[1]);
            Assert.Contains(speech, shows[2]);
            Assert.Contains("DeleteBtn", shows[3]);
            Assert.DoesNotContain("ArticleItem_1", shows[3]);
            Assert.Contains("Title \"" + title + "\"\n" + new string(' ', 16) + "UnlikeBtn", shows[4]);
            // With the newline only a line ending in ArticleItem_0 matches, so after the unlike
            // the Likes list holds no first item.
            Assert.DoesNotContain("ArticleItem_0\n", shows[5]);
            Assert.Contains("Content \"真的要删除" + title + "吗？", shows[6]);
            Assert.Contains("Text \"已经到底了哦！\"", shows[7]);
            // Part 7 is cut at the BackBtn echo, and what follows it must include an
            // AudioManager::Play() line.
            Assert.Contains("AudioManager::Play()", shows[7].Split("> click BackBtn")[1]);
            Assert.Contains("  HomeView(Clone)\n", shows[8]);
            Assert.Contains("TipNoStorys \"没有网络，呜呜~\"", shows[9]);
            Assert.Contains("TipNoStorys \"" + noDownloads + "\"", shows[10]);
            // Two audio files existed when the delete was asked, and none remain once it was
            // confirmed.
            Assert.Equal(2, saved);
            Assert.Empty(Files(data, "Audio"));
        }
    }

    public class RhymesTest
    {
        [Fact]
        public void Rhymes_play_with_their_words_and_are_downloaded_liked_and_deleted()
        {
            Reading.Reader("RhymeBtn", "Text \"一闪一闪亮晶晶，满天都是小星星。\"\n      Title\n        Text \"小星星\"", "还没有下载童谣哦");
        }
    }

    public class SinologyTest
    {
        [Fact]
        public void Chinese_classics_do_the_same_on_their_own_board()
        {
            Reading.Reader("SinologyBtn", "Text \"人之初，性本善。性相近，习相远。\"\n              Title \"三字经\"", "还没有下载国学篇章哦");
        }
    }

    public class StoryTest
    {
        [Fact]
        public void A_storys_pages_show_their_pictures_with_audio_turning_by_themselves_or_by_hand()
        {
            // Parts: the list (1), page one (2), page two turned by the wait (3), page one with
            // autoplay on (4), NextPageBtn to page two (5), the last-page tip and page one after
            // LastPageBtn (6), the liked item (7), HomeView (8).
            var (output, saved, data) = Reading.Run("click StoryBtn; wait 1; show; click ArticleItem_0; wait 0.5; show; wait 2; show; "
                + "click CoverBtn; click CoverBtn; click AutoPlayToggle; click PlayBtn; wait 1.5; show; click NextPageBtn; wait 0.3; show; click NextPageBtn; click LastPageBtn; wait 0.3; show; "
                + "click ArticleItem_0/LikeBtn; click LikesToggle; show; click DownloadedToggle; click ArticleItem_0/DeleteBtn; click TipAndCallView(Clone)/BG/CloseBtn; click ArticleItem_0/DeleteBtn; wait 1; click SureBtn; click BackBtn; show");
            string[] shows = output.Split("> show");
            Assert.Contains("Title \"三只小猪\"", shows[1]);
            Assert.Contains("RawImage <52-1-1>", shows[2]);
            Assert.Contains("RawImage <52-1-2>", shows[3]);
            Assert.Contains("RawImage <52-1-1>", shows[4]);
            Assert.Contains("AutoPlayToggle [on]", shows[4]);
            Assert.Contains("RawImage <52-1-2>", shows[5]);
            Assert.Contains("Text \"已经是最后一页了哦\"", shows[6]);
            Assert.Contains("RawImage <52-1-1>", shows[6]);
            Assert.Contains("Title \"小兔子乖乖\"\n" + new string(' ', 18) + "UnlikeBtn", shows[7]);
            Assert.Contains("AudioManager::Play()", shows[7].Split("> click BackBtn")[1]);
            Assert.Contains("  HomeView(Clone)\n", shows[8]);
            // Deleting removes the story's audio, while the two Texture files stay.
            Assert.Equal(2, saved);
            Assert.Empty(Reading.Files(data, "Audio"));
            Assert.Equal(new[] { "52-1.png", "52-2.png" }, Reading.Files(data, "Texture").OrderBy(f => f));
        }
    }

    public class StoryPageFailureTest
    {
        [Fact]
        public void A_page_that_cannot_be_loaded_stops_the_story_and_play_asks_for_it_again()
        {
            using var server = new ServerProcess();
            int shows = 0;
            string output = Player.Run(Player.WithUserData(Logins.Unlocked), Reading.Home + "click StoryBtn; wait 1; show; wait 1; click ArticleItem_0; wait 1; click CoverBtn; click CoverBtn; show; click PlayBtn; wait 1; show",
                line =>
                {
                    // ++shows counts every show echo: the first show moves the server's HTTP to a
                    // free port, so the following page load fails, and the second restarts it
                    // without options, so PlayBtn can ask for the page again.
                    if (line == "> show" && ++shows == 1) server.Restart("--http-port", ServerProcess.FreePort().ToString());
                    if (line == "> show" && shows == 2) server.Restart();
                }, "--streaming", server.Streaming);
            string[] shown = Player.Shows(output);
            // Part 2: the failed page leaves PlayBtn with its play icon; part 3: after PlayBtn the
            // page plays and shows.
            Assert.Contains("PlayBtn\n              Icon <play_icon>\n", shown[2]);
            Assert.Contains("[playing 52-1-1]", shown[3]);
            Assert.Contains("RawImage <52-1-1>", shown[3]);
        }
    }

    [Collection("engine")]
    public class StoryCacheTest
    {
        /// <summary>
        /// An article as the cache expects it: a Title, an empty ThumbImg and one page per
        /// ImgUrl/AudioUrl pair; no urls gives an empty PageList, and an odd count throws on urls[i
        /// + 1].
        /// </summary>
        static Hashtable Article(string title, params string[] urls)
        {
            var pages = new ArrayList();
            for (int i = 0; i < urls.Length; i += 2) pages.Add(new Hashtable { ["ImgUrl"] = urls[i], ["AudioUrl"] = urls[i + 1] });
            return new Hashtable { ["Title"] = title, ["ThumbImg"] = "", ["PageList"] = pages };
        }

        [Fact]
        public void Articles_are_cached_once_by_title_liked_by_title_and_removed_with_every_pages_files()
        {
            InProcess.Start();
            InProcess.Skin("coach");
            AppDataMgr mgr = AppDataMgr.Instance;
            string dir = Player.NewFolder();
            string[] urls = new[] { "p1.png", "p1.mp3", "p2.png", "p2.mp3", "p3.mp3" }.Select(f => { File.WriteAllText(Path.Combine(dir, f), f); return "file://" + Path.Combine(dir, f); }).ToArray();
            foreach (string url in urls)
            {
                // WWW is polled until done so the save below gets a finished download.
                var www = new WWW(url);
                while (!www.isDone) System.Threading.Thread.Sleep(1);
                if (url.EndsWith(".png")) mgr.SaveStoryData<Texture2D>(www); else mgr.SaveStoryData<AudioClip>(www);
            }
            string[] saved = urls.Select(mgr.GetStoryData).ToArray();
            Assert.All(saved, path => Assert.True(File.Exists(path)));

            Hashtable story = Article("小兔子乖乖", urls.Take(4).ToArray()), again = Article("小兔子乖乖"), missing = Article("小星星", "file:///never.png", urls[4]);
            mgr.AddLocalArticles(story, "91");
            // A second article with the same title is not added: the list keeps the first
            // Hashtable.
            mgr.AddLocalArticles(again, "91");
            Assert.Same(story, Assert.Single(mgr.GetLocalArticles("91")));

            mgr.AddLikeArticles(story, "91");
            // Likes are matched by title too: the empty again counts as liked, and unliking it
            // unlikes story.
            Assert.True(mgr.IsLikeArticle(again, "91"));
            mgr.RemoveLikeArticles(again, "91");
            Assert.False(mgr.IsLikeArticle(story, "91"));

            mgr.RemoveLocalArticles(story, "91");
            Assert.Empty(mgr.GetLocalArticles("91"));
            // Removing the article deletes all four page files and forgets their URLs.
            Assert.All(saved.Take(4), path => Assert.False(File.Exists(path)));
            Assert.All(urls.Take(4), url => Assert.Null(mgr.GetStoryData(url)));

            // A page whose picture was never saved (rhymes load none): its sound still goes.
            mgr.AddLocalArticles(missing, "91");
            mgr.RemoveLocalArticles(missing, "91");
            Assert.Empty(mgr.GetLocalArticles("91"));
            Assert.False(File.Exists(saved[4]));

            // A page with no sound link at all is removed as well.
            mgr.AddLocalArticles(Article("两只老虎", "file:///never.png", null), "91");
            mgr.RemoveLocalArticles(mgr.GetLocalArticles("91")[0] as Hashtable, "91");
            Assert.Empty(mgr.GetLocalArticles("91"));
        }
    }
}
