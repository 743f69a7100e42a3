using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using Vuforia;

/// <summary>
/// The skin's AR configuration, as DownARConfig lays it out: the KaYun data set and the four
/// dictionaries from AssetBundles/ARConfig_&lt;Skin&gt;/ when a downloaded one is complete, else from
/// DefaultARConfigClone_&lt;Skin&gt;/, and the unlocked cards from the clone's PermissionListName.json.
/// It sits in the AR scene: on Start it loads them, activates the data set, puts the trackable
/// handler on each target and tells ARViewContr to build the collection.
/// </summary>
public class LoadARConfig : MonoBehaviour
{
    static LoadARConfig _instance;
    public static LoadARConfig Instance { get { return _instance; } }

    DataSet m_DataSet;
    List<string> m_PermissionsName = new List<string>();
    Dictionary<string, string> m_EffectPermission = new Dictionary<string, string>();
    Dictionary<string, string> m_Str_CNConfig = new Dictionary<string, string>();
    Dictionary<string, string> m_Str_ENConfig = new Dictionary<string, string>();
    Dictionary<string, string> m_CN_StrConfig = new Dictionary<string, string>();

    public DataSet GetDataSet { get { return m_DataSet; } }
    /// <summary>One shared list: the trackable handler adds to it and ARViewContr writes it back.</summary>
    public List<string> GetPermissionsName { get { return m_PermissionsName; } }
    public Dictionary<string, string> GetEffectPermission { get { return m_EffectPermission; } }
    public Dictionary<string, string> GetStr_CNConfig { get { return m_Str_CNConfig; } }
    public Dictionary<string, string> GetStr_ENConfig { get { return m_Str_ENConfig; } }
    public Dictionary<string, string> GetCN_StrConfig { get { return m_CN_StrConfig; } }

    void Awake()
    {
        _instance = this;
    }

    IEnumerator Start()
    {
        string skin = DownARConfig.Instance.GetSkinName();
        string clone = Application.persistentDataPath + "/DefaultARConfigClone_" + skin + "/";
        string dir = DownARConfig.Instance.IsHave_ARConfig() ? Application.persistentDataPath + "/AssetBundles/ARConfig_" + skin + "/" : clone;
        m_Str_CNConfig = ReadTable(dir + "Str_CNConfig.json");
        m_Str_ENConfig = ReadTable(dir + "Str_ENConfig.json");
        m_CN_StrConfig = ReadTable(dir + "CN_StrConfig.json");
        m_EffectPermission = ReadTable(dir + "Str_EffectConfig.json");
        if (File.Exists(clone + "PermissionListName.json"))
        {
            m_PermissionsName = JsonMapper.ToObject<List<string>>(File.ReadAllText(clone + "PermissionListName.json"));
        }

        ObjectTracker tracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
        DataSet dataSet = tracker.CreateDataSet();
        if (dataSet.Load(dir + "KaYun.xml", VuforiaUnity.StorageType.STORAGE_ABSOLUTE))
        {
            m_DataSet = dataSet;
            foreach (ImageTargetBehaviour target in FindObjectsOfType<ImageTargetBehaviour>())
            {
                if (target.GetComponent<DefaultTrackableEventHandlerVELRETRA>() == null)
                {
                    target.gameObject.AddComponent<DefaultTrackableEventHandlerVELRETRA>();
                }
            }
            tracker.ActivateDataSet(dataSet);
        }

        while (ARViewContr.GetInstance == null)
        {
            yield return null;
        }
        ARViewContr.GetInstance.GetStartCreatAtlas = true;
    }

    static Dictionary<string, string> ReadTable(string path)
    {
        return File.Exists(path) ? JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
    }
}
