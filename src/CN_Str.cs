using System.Collections.Generic;
using UnityEngine;
using System.IO;
using LitJson;

/// <summary>
/// Editor helper. On Start it builds the map from spoken Chinese word to card key and writes it to
/// CN_StrConfig.json.
/// </summary>
public class CN_Str : MonoBehaviour
{
    Dictionary<string, string> CN_StrConfig = new Dictionary<string, string>();
    // Use this for initialization
    void Start()
    {
        CreatCN_StrConfig();
    }
    /// <summary>
    /// Keys may appear only once, because Dictionary.Add throws ArgumentException on a duplicate
    /// and the file would not be written. A second call on the same component throws for the same
    /// reason, since the field keeps its entries. In the editor the path climbs out of Assets, so
    /// the file lands in CreatConfig beside Assets, made if it is missing. WriteAllText replaces an
    /// existing file.
    /// </summary>
    void CreatCN_StrConfig()
    {
        CN_StrConfig.Add("梅花鹿", "meihualu");
        CN_StrConfig.Add("斑马", "banma");
        CN_StrConfig.Add("大象", "daxiang");
        CN_StrConfig.Add("公鸡", "gongji");
        CN_StrConfig.Add("海狮", "haishi");
        CN_StrConfig.Add("海豚", "haitun");
        CN_StrConfig.Add("蝴蝶", "hudie");
        CN_StrConfig.Add("金鱼", "jinyu");
        CN_StrConfig.Add("孔雀", "kongque");
        CN_StrConfig.Add("猫", "mao");
        CN_StrConfig.Add("绵羊", "mianyang");
        CN_StrConfig.Add("企鹅", "qie");
        CN_StrConfig.Add("树袋熊", "shudaixiong");
        CN_StrConfig.Add("松鼠", "songshu");
        CN_StrConfig.Add("兔子", "tuzi");
        CN_StrConfig.Add("乌龟", "wugui");
        CN_StrConfig.Add("狗", "gou");
        CN_StrConfig.Add("猩猩", "xingxing");
        CN_StrConfig.Add("熊猫", "xiongmao");
        CN_StrConfig.Add("羊驼", "yangtuo");
        CN_StrConfig.Add("猪", "zhu");
        CN_StrConfig.Add("老虎", "laohu");

        // Homophones of four names map to the same keys, so a misheard word still finds its card.
        // Values may repeat; keys may not.
        CN_StrConfig.Add("攻击", "gongji");
        CN_StrConfig.Add("还是", "haishi");
        CN_StrConfig.Add("绵阳", "mianyang");
        CN_StrConfig.Add("星星", "xingxing");

        CN_StrConfig.Add("恐龙", "konglong");
        CN_StrConfig.Add("燕子", "yanzi");

        CN_StrConfig.Add("胡萝卜", "huluobo");
        CN_StrConfig.Add("西红柿", "xihongshi");
        CN_StrConfig.Add("洋葱", "yangcong");
        CN_StrConfig.Add("土豆", "tudou");
        CN_StrConfig.Add("茄子", "qiezi");
        CN_StrConfig.Add("黄瓜", "huanggua");
        CN_StrConfig.Add("南瓜", "nangua");
        CN_StrConfig.Add("辣椒", "lajiao");
        CN_StrConfig.Add("西瓜", "xigua");
        CN_StrConfig.Add("柠檬", "ningmeng");
        CN_StrConfig.Add("香蕉", "xiangjiao");
        CN_StrConfig.Add("离", "li");
        CN_StrConfig.Add("橙子", "chengzi");
        CN_StrConfig.Add("葡萄", "putao");
        CN_StrConfig.Add("苹果", "pingguo");
        CN_StrConfig.Add("杨桃", "yangtao");
        CN_StrConfig.Add("橘子", "juzi");
        CN_StrConfig.Add("草莓", "caomei");
        CN_StrConfig.Add("桃子", "taozi");
        CN_StrConfig.Add("猕猴桃", "mihoutao");

        CN_StrConfig.Add("飞机", "feiji");
        CN_StrConfig.Add("游艇", "youting");
        CN_StrConfig.Add("消防车", "xiaofangche");
        CN_StrConfig.Add("挖掘机", "wajueji");
        CN_StrConfig.Add("公交车", "gongjiaoche");
        CN_StrConfig.Add("警车", "jingche");

        //写入字符串文件
        Directory.CreateDirectory(Application.dataPath + "/StreamingAssets/../../CreatConfig");
        File.WriteAllText(Application.dataPath + "/StreamingAssets/../../CreatConfig/CN_StrConfig.json", JsonMapper.ToJson(CN_StrConfig));
    }
}
