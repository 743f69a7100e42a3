/*
 * Builds the English counterpart of the Str_CN table on Start, mapping the same 50 pinyin keys to
 * English names. It then writes the table as JSON with LitJson to Str_ENConfig.json in the shared
 * CreatConfig folder.
 */
using LitJson;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Str_EN : MonoBehaviour
{
    /// <summary>
    /// Holds one entry per key; a duplicate Add throws and stops the method before anything is
    /// written.
    /// </summary>
    Dictionary<string, string> Str_ENConfig = new Dictionary<string, string>();

    // Use this for initialization
    void Start()
    {
        CreatStr_ENConfig();
    }



    /// <summary>
    /// Entries are added in a slightly different order than in Str_CN, where meihualu comes before
    /// qie rather than after laohu. Lookup by key is unaffected.
    /// </summary>
    void CreatStr_ENConfig()
    {
        Str_ENConfig.Add("banma", "zebra");
        Str_ENConfig.Add("daxiang", "elephant");
        Str_ENConfig.Add("gongji", "cock");
        Str_ENConfig.Add("haishi", "sea lion");
        Str_ENConfig.Add("haitun", "dolphin");
        Str_ENConfig.Add("hudie", "butterfly");
        Str_ENConfig.Add("jinyu", "goldfish");
        Str_ENConfig.Add("kongque", "peacock");
        Str_ENConfig.Add("mao", "cat");
        Str_ENConfig.Add("mianyang", "sheep");
        Str_ENConfig.Add("qie", "penguin");
        Str_ENConfig.Add("shudaixiong", "koala bear");
        Str_ENConfig.Add("songshu", "squirrel");
        Str_ENConfig.Add("tuzi", "rabbit");
        Str_ENConfig.Add("wugui", "tortoise");
        Str_ENConfig.Add("gou", "dog");
        Str_ENConfig.Add("xingxing", "orangutan");
        Str_ENConfig.Add("xiongmao", "panda");
        Str_ENConfig.Add("yangtuo", "alpaca");
        Str_ENConfig.Add("zhu", "pig");
        Str_ENConfig.Add("laohu", "tiger");
        Str_ENConfig.Add("meihualu", "sika deer");
        Str_ENConfig.Add("konglong", "dinosaur");
        Str_ENConfig.Add("yanzi", "swallow");
        Str_ENConfig.Add("huluobo", "carrot");
        Str_ENConfig.Add("xihongshi", "tomato");
        Str_ENConfig.Add("yangcong", "onion");
        Str_ENConfig.Add("tudou", "potato");
        Str_ENConfig.Add("qiezi", "eggplant");
        Str_ENConfig.Add("huanggua", "cucumber");
        Str_ENConfig.Add("nangua", "pumpkin");
        Str_ENConfig.Add("lajiao", "hot pepper");
        Str_ENConfig.Add("xigua", "water melon");
        Str_ENConfig.Add("ningmeng", "lemon");
        Str_ENConfig.Add("xiangjiao", "banana");
        Str_ENConfig.Add("li", "pear");
        Str_ENConfig.Add("chengzi", "orange");
        Str_ENConfig.Add("putao", "grape");
        Str_ENConfig.Add("pingguo", "apple");
        Str_ENConfig.Add("yangtao", "carambola");
        Str_ENConfig.Add("juzi", "mandarin");
        Str_ENConfig.Add("caomei", "strawberry");
        Str_ENConfig.Add("taozi", "peach");
        Str_ENConfig.Add("mihoutao", "kiwi fruit");

        // Multi-word values such as fire fighting truck stay single strings and are written as
        // they are.
        Str_ENConfig.Add("feiji", "airplane");
        Str_ENConfig.Add("youting", "yacht");
        Str_ENConfig.Add("xiaofangche", "fire fighting truck");
        Str_ENConfig.Add("wajueji", "excavator");
        Str_ENConfig.Add("gongjiaoche", "bus");
        Str_ENConfig.Add("jingche", "police car");

        // Output sits two levels above the data folder in CreatConfig, made if it does not exist;
        // each run overwrites the previous file.
        Directory.CreateDirectory(Application.dataPath + "/StreamingAssets/../../CreatConfig");
        // Str_CN writes a separately named file to the same folder, so each component replaces
        // only its own file and neither overwrites the other.
        File.WriteAllText(Application.dataPath + "/StreamingAssets/../../CreatConfig/Str_ENConfig.json", JsonMapper.ToJson(Str_ENConfig));
    }

}
