/*
 * On Start, writes two permission name lists as JSON arrays into a CreatConfig folder. The
 * folder's path climbs out of StreamingAssets and then one more level, so it ends up beside the
 * data folder. The test coroutine copies Str_CNConfig.json from that folder into a clone file.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

public class editortest : MonoBehaviour
{
    private string str;
    List<string> PermissionsName = new List<string>();
    List<string> PermissionsNameTest = new List<string>();

    private string PermissionsStr_shiwan = "[\"laohu\"]";
    private string PermissionsStr_zhengshi = "[\"qq1234g\"]";
    // Use this for initialization
    void Start()
    {
        CreatJson();
    }

    IEnumerator test()
    {
        WWW wwwdat = new WWW(Application.dataPath + "/StreamingAssets/../../CreatConfig/Str_CNConfig.json");

        yield return wwwdat;

        File.WriteAllBytes(Application.dataPath + "/StreamingAssets/../../CreatConfig/Str_CNConfigClone.json", wwwdat.bytes);




    }

    
    

    void CreatJson()
    {
        PermissionsName.Add("qq1234h");

        PermissionsNameTest.Add("laohu");

        // WriteAllText throws when the folder is missing, so the folder is created first;
        // CreateDirectory does nothing if it already exists.
        Directory.CreateDirectory(Application.dataPath + "/StreamingAssets/../../CreatConfig");
        // JsonMapper turns each one-item List<string> into a JSON array, and WriteAllText replaces
        // any earlier file.
        File.WriteAllText(Application.dataPath + "/StreamingAssets/../../CreatConfig/PermissionListName(test).json", JsonMapper.ToJson(PermissionsNameTest));
        File.WriteAllText(Application.dataPath + "/StreamingAssets/../../CreatConfig/PermissionListName.json", JsonMapper.ToJson(PermissionsName));

    }

}
