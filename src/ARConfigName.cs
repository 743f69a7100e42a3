/// <summary>
/// Holds fixed names for 50 AR objects in three parallel sets, plus three color names. For each
/// object, a Chinese display name (_CN), an English name (_EN) and a lookup key (_Str) share one
/// field prefix, so a caller can move between the sets by that prefix. The _Str values are the
/// strings CN_Str writes as JSON values and EffectConfig uses as keys. The Blue and Green values
/// match what EffectConfig assigns, though both generators use their own literals rather than these
/// constants.
/// </summary>
public class ARConfigName
{
    /// <summary>
    /// These are capitalized color names. EffectConfig writes "Blue" for animals, the two extra
    /// creatures and vehicles, and "Green" for produce. Because the config files are built from
    /// literals, editing a value here does not change the generated JSON, and ordinary string
    /// equality against the JSON is case-sensitive.
    /// </summary>
    public const string Color_Blue = "Blue";
    public const string Color_Green = "Green";
    public const string Color_magenta = "Magenta";

    /// <summary>
    /// Chinese names fall into four groups that the _EN and _Str sets repeat in the same order: 22
    /// animals, two more creatures, 20 fruits and vegetables, and 6 vehicles. As const fields,
    /// their values are copied into each call site at compile time, so code that reads them must be
    /// rebuilt after an edit. CN_Str uses most of these strings as keys mapped to the matching _Str
    /// value, for example 斑马 to banma.
    /// </summary>
    public const string banma_CN = "斑马";
    public const string daxiang_CN = "大象";
    public const string gongji_CN = "公鸡";
    public const string haishi_CN = "海狮";
    public const string haitun_CN = "海豚";
    public const string hudie_CN = "蝴蝶";
    public const string jinyu_CN = "金鱼";
    public const string kongque_CN = "孔雀";
    public const string mao_CN = "猫";
    public const string mianyang_CN = "绵羊";
    public const string meihualu_CN = "梅花鹿";
    public const string qie_CN = "企鹅";
    public const string shudaixiong_CN = "树袋熊";
    public const string songshu_CN = "松鼠";
    public const string tuzi_CN = "兔子";
    public const string wugui_CN = "乌龟";
    public const string gou_CN = "狗";
    public const string xingxing_CN = "猩猩";
    public const string xiongmao_CN = "熊猫";
    public const string yangtuo_CN = "羊驼";
    public const string zhu_CN = "猪";
    public const string laohu_CN = "老虎";

    /// <summary>
    /// These are kept apart from the animal block, yet EffectConfig still gives konglong and yanzi
    /// the Blue effect like the animals.
    /// </summary>
    public const string konglong_CN = "恐龙";
    public const string yanzi_CN = "燕子";

    /// <summary>
    /// Fruits and vegetables are the only group EffectConfig assigns Green.
    /// </summary>
    public const string huluobo_CN = "胡萝卜";
    public const string xihongshi_CN = "西红柿";
    public const string yangcong_CN = "洋葱";
    public const string tudou_CN = "土豆";
    public const string qiezi_CN = "茄子";
    public const string huanggua_CN = "黄瓜";
    public const string nangua_CN = "南瓜";
    public const string lajiao_CN = "辣椒";
    public const string xigua_CN = "西瓜";
    public const string ningmeng_CN = "柠檬";
    public const string xiangjiao_CN = "香蕉";
    public const string li_CN = "梨";
    public const string chengzi_CN = "橙子";
    public const string putao_CN = "葡萄";
    public const string pingguo_CN = "苹果";
    public const string yangtao_CN = "杨桃";
    public const string juzi_CN = "橘子";
    public const string caomei_CN = "草莓";
    public const string taozi_CN = "桃子";
    public const string mihoutao_CN = "猕猴桃";

    /// <summary>
    /// EffectConfig assigns the vehicles Blue as well.
    /// </summary>
    public const string feiji_CN = "飞机";
    public const string youting_CN = "游艇";
    public const string xiaofangche_CN = "消防车";
    public const string wajueji_CN = "挖掘机";
    public const string gongjiaoche_CN = "公交车";
    public const string jingche_CN = "警车";

    /// <summary>
    /// English names are lowercase and some contain spaces, such as "sea lion" and "fire fighting
    /// truck", so they are not interchangeable with the single-word _Str keys.
    /// </summary>
    public const string banma_EN = "zebra";
    public const string daxiang_EN = "elephant";
    public const string gongji_EN = "cock";
    public const string haishi_EN = "sea lion";
    public const string haitun_EN = "dolphin";
    public const string hudie_EN = "butterfly";
    public const string jinyu_EN = "goldfish";
    public const string kongque_EN = "peacock";
    public const string mao_EN = "cat";
    public const string mianyang_EN = "sheep";
    public const string meihualu_EN = "sika deer";
    public const string qie_EN = "penguin";
    public const string shudaixiong_EN = "koala bear";
    public const string songshu_EN = "squirrel";
    public const string tuzi_EN = "rabbit";
    public const string wugui_EN = "tortoise";
    public const string gou_EN = "dog";
    public const string xingxing_EN = "orangutan";
    public const string xiongmao_EN = "panda";
    public const string yangtuo_EN = "alpaca";
    public const string zhu_EN = "pig";
    public const string laohu_EN = "tiger";

    public const string konglong_EN = "dinosaur";
    public const string yanzi_EN = "swallow";

    public const string huluobo_EN = "carrot";
    public const string xihongshi_EN = "tomato";
    public const string yangcong_EN = "onion";
    public const string tudou_EN = "potato";
    public const string qiezi_EN = "eggplant";
    public const string huanggua_EN = "cucumber";
    public const string nangua_EN = "pumpkin";
    public const string lajiao_EN = "hot pepper";
    public const string xigua_EN = "water melon";
    public const string ningmeng_EN = "lemon";
    public const string xiangjiao_EN = "banana";
    public const string li_EN = "pear";
    public const string chengzi_EN = "orange";
    public const string putao_EN = "grape";
    public const string pingguo_EN = "apple";
    public const string yangtao_EN = "carambola";
    public const string juzi_EN = "mandarin";
    public const string caomei_EN = "strawberry";
    public const string taozi_EN = "peach";
    public const string mihoutao_EN = "kiwi fruit";

    public const string feiji_EN = "airplane";
    public const string youting_EN = "yacht";
    public const string xiaofangche_EN = "fire fighting truck";
    public const string wajueji_EN = "excavator";
    public const string gongjiaoche_EN = "bus";
    public const string jingche_EN = "police car";

    /// <summary>
    /// Lookup keys are lowercase ASCII with no spaces, each equal to its field prefix; for example,
    /// banma_Str is "banma". These are the values CN_Str writes and the keys in
    /// Str_EffectConfig.json. A key renamed here no longer matches the entries in those files
    /// unless both generators change too.
    /// </summary>
    public const string banma_Str = "banma";
    public const string daxiang_Str = "daxiang";
    public const string gongji_Str = "gongji";
    public const string haishi_Str = "haishi";
    public const string haitun_Str = "haitun";
    public const string hudie_Str = "hudie";
    public const string jinyu_Str = "jinyu";
    public const string kongque_Str = "kongque";
    public const string mao_Str = "mao";
    public const string mianyang_Str = "mianyang";
    public const string meihualu_Str = "meihualu";
    public const string qie_Str = "qie";
    public const string shudaixiong_Str = "shudaixiong";
    public const string songshu_Str = "songshu";
    public const string tuzi_Str = "tuzi";
    public const string wugui_Str = "wugui";
    public const string gou_Str = "gou";
    public const string xingxing_Str = "xingxing";
    public const string xiongmao_Str = "xiongmao";
    public const string yangtuo_Str = "yangtuo";
    public const string zhu_Str = "zhu";
    public const string laohu_Str = "laohu";

    public const string konglong_Str = "konglong";
    public const string yanzi_Str = "yanzi";

    public const string huluobo_Str = "huluobo";
    public const string xihongshi_Str = "xihongshi";
    public const string yangcong_Str = "yangcong";
    public const string tudou_Str = "tudou";
    public const string qiezi_Str = "qiezi";
    public const string huanggua_Str = "huanggua";
    public const string nangua_Str = "nangua";
    public const string lajiao_Str = "lajiao";
    public const string xigua_Str = "xigua";
    public const string ningmeng_Str = "ningmeng";
    public const string xiangjiao_Str = "xiangjiao";
    public const string li_Str = "li";
    public const string chengzi_Str = "chengzi";
    public const string putao_Str = "putao";
    public const string pingguo_Str = "pingguo";
    public const string yangtao_Str = "yangtao";
    public const string juzi_Str = "juzi";
    public const string caomei_Str = "caomei";
    public const string taozi_Str = "taozi";
    public const string mihoutao_Str = "mihoutao";

    public const string feiji_Str = "feiji";
    public const string youting_Str = "youting";
    public const string xiaofangche_Str = "xiaofangche";
    public const string wajueji_Str = "wajueji";
    public const string gongjiaoche_Str = "gongjiaoche";
    public const string jingche_Str = "jingche";
}
