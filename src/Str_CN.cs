/*
 * Builds a fixed table that maps pinyin keys to the Chinese names of animals, fruits, vegetables
 * and vehicles when the component starts. It then writes the table as JSON with LitJson to
 * Str_CNConfig.json in a CreatConfig folder. Str_EN writes the same 50 keys with English values,
 * so both files can be read with one key.
 */
using LitJson;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Str_CN : MonoBehaviour
{

    /// <summary>
    /// Keys must stay unique: Add throws on a repeat, which would stop the method before the file
    /// is written.
    /// </summary>
    Dictionary<string, string> Str_CNConfig = new Dictionary<string, string>();

    // Use this for initialization
    void Start()
    {
        Creat_Str_CNConfig();
    }

    /// <summary>
    /// Must run only once per instance, because a second call would add the first key again and
    /// throw.
    /// </summary>
    void Creat_Str_CNConfig()
    {
        Str_CNConfig.Add("banma", "斑马");
        Str_CNConfig.Add("daxiang", "大象");
        Str_CNConfig.Add("gongji", "公鸡");
        Str_CNConfig.Add("haishi", "海狮");
        Str_CNConfig.Add("haitun", "海豚");
        Str_CNConfig.Add("hudie", "蝴蝶");
        Str_CNConfig.Add("jinyu", "金鱼");
        Str_CNConfig.Add("kongque", "孔雀");
        Str_CNConfig.Add("mao", "猫");
        Str_CNConfig.Add("mianyang", "绵羊");
        Str_CNConfig.Add("meihualu", "梅花鹿");
        Str_CNConfig.Add("qie", "企鹅");
        Str_CNConfig.Add("shudaixiong", "树袋熊");
        Str_CNConfig.Add("songshu", "松鼠");
        Str_CNConfig.Add("tuzi", "兔子");
        Str_CNConfig.Add("wugui", "乌龟");
        Str_CNConfig.Add("gou", "狗");
        Str_CNConfig.Add("xingxing", "猩猩");
        Str_CNConfig.Add("xiongmao", "熊猫");
        Str_CNConfig.Add("yangtuo", "羊驼");
        Str_CNConfig.Add("zhu", "猪");
        Str_CNConfig.Add("laohu", "老虎");
        Str_CNConfig.Add("konglong", "恐龙");
        Str_CNConfig.Add("yanzi", "燕子");
        Str_CNConfig.Add("huluobo", "胡萝卜");
        Str_CNConfig.Add("xihongshi", "西红柿");
        Str_CNConfig.Add("yangcong", "洋葱");
        Str_CNConfig.Add("tudou", "土豆");
        Str_CNConfig.Add("qiezi", "茄子");
        Str_CNConfig.Add("huanggua", "黄瓜");
        Str_CNConfig.Add("nangua", "南瓜");
        Str_CNConfig.Add("lajiao", "辣椒");
        Str_CNConfig.Add("xigua", "西瓜");
        Str_CNConfig.Add("ningmeng", "柠檬");
        Str_CNConfig.Add("xiangjiao", "香蕉");
        Str_CNConfig.Add("li", "梨");
        Str_CNConfig.Add("chengzi", "橙子");
        Str_CNConfig.Add("putao", "葡萄");
        Str_CNConfig.Add("pingguo", "苹果");
        Str_CNConfig.Add("yangtao", "杨桃");
        Str_CNConfig.Add("juzi", "橘子");
        Str_CNConfig.Add("caomei", "草莓");
        Str_CNConfig.Add("taozi", "桃子");
        Str_CNConfig.Add("mihoutao", "猕猴桃");

        // Vehicle entries follow the animals and produce; a key spelled differently here than in
        // Str_EN would not match across the two files.
        Str_CNConfig.Add("feiji", "飞机");
        Str_CNConfig.Add("youting", "游艇");
        Str_CNConfig.Add("xiaofangche", "消防车");
        Str_CNConfig.Add("wajueji", "挖掘机");
        Str_CNConfig.Add("gongjiaoche", "公交车");
        Str_CNConfig.Add("jingche", "警车");

        // The path climbs two levels above the data folder, so the file lands outside the project
        // assets in the CreatConfig folder, made if it does not exist; WriteAllText replaces any
        // earlier file.
        Directory.CreateDirectory(Application.dataPath + "/StreamingAssets/../../CreatConfig");
        // JsonMapper.ToJson turns the dictionary into a single JSON object whose member names are
        // the keys above.
        File.WriteAllText(Application.dataPath + "/StreamingAssets/../../CreatConfig/Str_CNConfig.json", JsonMapper.ToJson(Str_CNConfig));

    }
}
