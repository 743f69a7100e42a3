/*
 * Runs the CN_Str scene in the Player and checks the JSON map it writes. The old file is deleted
 * first so a stale copy cannot pass. The test then checks two entries, the count of 54, and an
 * exact text match with the Coach skin's shipped copy.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class GeneratorTests
    {
        [Fact]
        public void CN_Str_run_in_the_Player_writes_the_spoken_word_map()
        {
            string file = Path.Combine(Player.Root, "CreatConfig", "CN_StrConfig.json");
            File.Delete(file);
            Player.Run(Player.NewFolder(), "wait 0.1", "--add", "CN_Str");
            var map = LitJson.JsonMapper.ToObject<System.Collections.Generic.Dictionary<string, string>>(File.ReadAllText(file));
            Assert.Equal("laohu", map["老虎"]);
            Assert.Equal("gongji", map["攻击"]);
            Assert.Equal(54, map.Count);
            Assert.Equal(File.ReadAllText(Path.Combine(Player.Root, "Assets", "StreamingAssets", "DefaultARConfig_Coach", "CN_StrConfig.json")), File.ReadAllText(file));
        }
    }
}
