/*
 * Builds a map from each object key to an effect color name and writes it as a JSON object, such
 * as {"banma":"Blue",...}, to Str_EffectConfig.json in a CreatConfig folder when the component
 * starts. Start calls the builder once, which fills the dictionary first and writes only after
 * every entry is added.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using LitJson;

public class EffectConfig : MonoBehaviour
{
    /// <summary>
    /// Keyed by the _Str names, with values Blue or Green. The field keeps its entries, so building
    /// a second time on one instance would throw on the first Add.
    /// </summary>
    Dictionary<string, string> EffectPermission = new Dictionary<string, string>();

    // Use this for initialization
    void Start()
    {
        CreatEffectConfig();
    }
    void CreatEffectConfig()
    {
        // Add throws ArgumentException on a repeated key, which stops the method before the file
        // is written, so every key must appear once.
        EffectPermission.Add("banma", "Blue");
        EffectPermission.Add("daxiang", "Blue");
        EffectPermission.Add("gongji", "Blue");
        EffectPermission.Add("haishi", "Blue");
        EffectPermission.Add("haitun", "Blue");
        EffectPermission.Add("hudie", "Blue");
        EffectPermission.Add("jinyu", "Blue");
        EffectPermission.Add("kongque", "Blue");
        EffectPermission.Add("mao", "Blue");
        EffectPermission.Add("mianyang", "Blue");
        EffectPermission.Add("meihualu", "Blue");
        EffectPermission.Add("qie", "Blue");
        EffectPermission.Add("shudaixiong", "Blue");
        EffectPermission.Add("songshu", "Blue");
        EffectPermission.Add("tuzi", "Blue");
        EffectPermission.Add("wugui", "Blue");
        EffectPermission.Add("gou", "Blue");
        EffectPermission.Add("xingxing", "Blue");
        EffectPermission.Add("xiongmao", "Blue");
        EffectPermission.Add("yangtuo", "Blue");
        EffectPermission.Add("zhu", "Blue");
        EffectPermission.Add("laohu", "Blue");
        EffectPermission.Add("konglong", "Blue");
        EffectPermission.Add("yanzi", "Blue");

        // Produce entries get Green, and all other groups get Blue.
        EffectPermission.Add("huluobo", "Green");
        EffectPermission.Add("xihongshi", "Green");
        EffectPermission.Add("yangcong", "Green");
        EffectPermission.Add("tudou", "Green");
        EffectPermission.Add("qiezi", "Green");
        EffectPermission.Add("huanggua", "Green");
        EffectPermission.Add("nangua", "Green");
        EffectPermission.Add("lajiao", "Green");
        EffectPermission.Add("xigua", "Green");
        EffectPermission.Add("ningmeng", "Green");
        EffectPermission.Add("xiangjiao", "Green");
        EffectPermission.Add("li", "Green");
        EffectPermission.Add("chengzi", "Green");
        EffectPermission.Add("putao", "Green");
        EffectPermission.Add("pingguo", "Green");
        EffectPermission.Add("yangtao", "Green");
        EffectPermission.Add("juzi", "Green");
        EffectPermission.Add("caomei", "Green");
        EffectPermission.Add("taozi", "Green");
        EffectPermission.Add("mihoutao", "Green");

        EffectPermission.Add("feiji", "Blue");
        EffectPermission.Add("youting", "Blue");
        EffectPermission.Add("xiaofangche", "Blue");
        EffectPermission.Add("wajueji", "Blue");
        EffectPermission.Add("gongjiaoche", "Blue");
        EffectPermission.Add("jingche", "Blue");
        //写入字符串文件
        Directory.CreateDirectory(Application.dataPath + "/StreamingAssets/../../CreatConfig");
        File.WriteAllText(Application.dataPath + "/StreamingAssets/../../CreatConfig/Str_EffectConfig.json", JsonMapper.ToJson(EffectPermission));
    }
}
