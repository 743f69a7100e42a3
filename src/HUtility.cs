/*
 * Builds platform-dependent file paths under Unity's persistent data folder and reads, writes and
 * deletes files there. The format strings choose a different layout in the editor, for example one
 * folder level higher or .txt instead of .ky, at field-initialisation time. The path getters
 * format a path and create its parent folder when no file exists there yet; they return an empty
 * string if that fails. The file methods catch exceptions, log them and return false.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Galsaro;

public class HUtility : Singleton<HUtility>
{
    //用户本地数据文件存储格式
    string _dataFormatPC = Application.isEditor == true ? "{0}/../appdata/{1}.txt" : "{0}/../appdata/{1}.ky";
    /// <summary>
    /// In the editor, user data goes to {persistentDataPath}/appdata/{name}.txt; elsewhere the
    /// extension is .ky.
    /// </summary>
    string _dataFormatMB = Application.isEditor == true ? "{0}/appdata/{1}.txt" : "{0}/appdata/{1}.ky";


    //文件下载路径格式
    string _assetsBundleFormat = "{0}/AssetBundles/{1}/{2}";

    //图片储存格式
    string _localTextureFormat = Application.isEditor == true ? "{0}/../MultimediaData/Texture/{1}" : "{0}/MultimediaData/Texture/{1}";

    //音频储存格式
    string _localAudioFormat = Application.isEditor == true ? "{0}/../MultimediaData/Audio/{1}" : "{0}/MultimediaData/Audio/{1}";



    #region -------------------单机本地存储相关操作－-----------------------

    //各种平台存储路径获得
    public string GetUserConfigPath(string fileName)
    {
        // This call creates the folder for persistentDataPath/fileName; the returned path is then
        // rebuilt from _dataFormatMB, so "save" gives {persistentDataPath}/appdata/save.ky outside
        // the editor.
        string filePath = GetPersistentDataPath(fileName);
        filePath = string.Format(_dataFormatMB, Application.persistentDataPath, fileName);

        return filePath;
    }

    //保证文件所在的文件夹存在
    public bool AutoCreateFolderByPath(string path)
    {
        try
        {
            // Takes everything before the last '/', or before the last '\\' when there is no '/',
            // so "a/b/c.txt" gives "a/b". With neither separator, pos is -1, Substring throws, and
            // the method logs and returns false.
            int pos = path.LastIndexOf("/");
            if (pos == -1)
            {
                pos = path.LastIndexOf("\\");
            }
            string folderPath = path.Substring(0, pos);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
                return true;
            }
        }
        catch (Exception error)
        {
            LoggerSystem.Instance.Error(error.ToString());
            return false;
        }

        // Reached when the folder already existed, so true means the folder is present, whether it
        // was just created or not.
        return true;
    }


    /// <summary>   
    ///  获得AssestBundles下载到的路径文件夹     
    /// </summary>    
    /// <returns></returns>
    public string GetAssetBundlePath(GlobalData.SkinType type, string fileName = "")
    {
        string filePath = string.Empty;

        // The enum member name becomes a folder:
        // {persistentDataPath}/AssetBundles/{skin}/{fileName}.
        string skin = Enum.GetName(typeof(GlobalData.SkinType), type);

        filePath = string.Format(_assetsBundleFormat, Application.persistentDataPath, skin, fileName);

        //下载AssestBundles文件
        if (!File.Exists(filePath) && !AutoCreateFolderByPath(filePath))
        {
            filePath = string.Empty;
        }

        return filePath;
    }

    /// <summary>   
    ///  获得AssestBundles下载到的路径文件夹     
    /// </summary>    
    /// <returns></returns>
    public string GetAssetBundleRootPath()
    {
        string filePath = string.Empty;

        // The trailing slash makes AutoCreateFolderByPath create the AssetBundles folder itself.
        filePath = Application.persistentDataPath + "/AssetBundles/";

        //下载AssestBundles文件
        if (!File.Exists(filePath) && !AutoCreateFolderByPath(filePath))
        {
            filePath = string.Empty;
        }

        return filePath;
    }


    /// <summary>   
    /// 根据文件名获得本地存储图片的路径  
    /// </summary>    
    /// <returns></returns>
    public string GetLocalTexturePath(string fileName = "")
    {
        string filePath = string.Empty;
        // In the editor the texture folder sits one level above persistentDataPath, in
        // MultimediaData/Texture.
        filePath = string.Format(_localTextureFormat, Application.persistentDataPath, fileName);

        if (!File.Exists(filePath) && !AutoCreateFolderByPath(filePath))
        {
            filePath = string.Empty;
        }

        return filePath;
    }

    /// <summary>   
    /// 根据文件名获得本地存储音频的路径  
    /// </summary>     
    /// <returns></returns>  
    public string GetLocalAudioPath(string fileName = "")
    {
        string filePath = string.Empty;
        filePath = string.Format(_localAudioFormat, Application.persistentDataPath, fileName);

        if (!File.Exists(filePath) && !AutoCreateFolderByPath(filePath))
        {
            filePath = string.Empty;
        }

        return filePath;
    }

    public string GetPersistentDataPath(string filePath)
    {
        //Application.persistentDataPath 获取Unity持久数据的文件夹路径

        string path = Application.persistentDataPath + "/" + filePath;

        // The folder result is not checked, so the path is returned even if creation failed.
        AutoCreateFolderByPath(path);

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Only in the Windows editor are forward slashes turned into backslashes.
            path = path.Replace('/', '\\');
        }
        return path;
    }

    public string GetStreamingAssetsPath(string filePath)
    {
        string path = null;
        //Application.streamingAssetsPath 获取Unity流媒体资源文件支持AssetsBundles

        if (Application.platform == RuntimePlatform.Android)
        {
            path = "jar:file://" + Application.dataPath + "!/assets/" + filePath;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS they live under dataPath/Raw.
            path = "file://" + Application.dataPath + "/Raw/" + filePath;
        }
        else
        {
            path = "file://" + Application.streamingAssetsPath + "/" + filePath;
        }
        return path;
    }



    /// <summary>    
    /// 读取本地文件    
    /// </summary>     
    /// <returns></returns>
    public bool ReadDataFile(string fileName, out string dataStr)
    {
        dataStr = string.Empty;

        string path = GetUserConfigPath(fileName);

        try
        {
            if (File.Exists(path))
            {
                dataStr = File.ReadAllText(path, Encoding.UTF8);
            }
            else
            {
                // A missing file returns false with dataStr left empty; an existing empty file
                // returns true.
                return false;
            }
        }
        catch (Exception error)
        {
            Debug.Log(error.ToString());
            return false;
        }

        return true;
    }

    /// <summary>    
    /// 写入本地文件    
    /// </summary>    
    public bool WriteDataFile(string fileName, string dataStr)
    {
        string filePath = GetUserConfigPath(fileName);

        try
        {
            // A new file is first created and written through CreateText. WriteAllText then always
            // runs and writes the same text in UTF-8, so the final content comes from it; if the
            // folder is missing it throws and false is returned.
            if (!File.Exists(filePath))
            {
                if (AutoCreateFolderByPath(filePath))
                {
                    StreamWriter streamWriter = System.IO.File.CreateText(filePath);
                    streamWriter.Write(dataStr);
                    streamWriter.Close();
                }
            }

            File.WriteAllText(filePath, dataStr, Encoding.UTF8);
        }
        catch (Exception error)
        {
            Debug.Log(error.ToString());
            return false;
        }

        return true;
    }

    /// <summary>    
    /// 根据存档路径删除本地存档文件    
    /// </summary>    
    /// <param name="filePath">Data file path.</param>    
    public bool DeleteDataFile(string filePath)
    {
        // Takes a full path, unlike ReadDataFile and WriteDataFile, which take a name; a missing
        // file is logged and returns false.
        try
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            else
            {
                Debug.Log("文件不存在:" + filePath);
                return false;
            }
        }
        catch (Exception error)
        {
            Debug.Log(error.ToString());
            return false;
        }

        return true;
    }

    /// <summary>   
    /// 保存图片或音频资源  
    /// </summary>    
    /// <typeparam name="T"></typeparam>     
    /// <param name="fileName"></param>    
    /// <param name="fileData"></param>
    /// <param name="savePath"></param>
    /// <returns></returns>    
    public bool SaveMultimediaData<T>(string fileName, byte[] fileData, out string savePath)
    {
        string path = string.Empty;

        // T only selects the folder: Texture2D uses the texture path and AudioClip the audio path.
        // Any other type leaves path empty, so the method returns false with an empty savePath.
        if (typeof(T) == typeof(Texture2D))
        {
            path = GetLocalTexturePath(fileName);
        }
        else if (typeof(T) == typeof(AudioClip))
        {
            path = GetLocalAudioPath(fileName);
        }

        savePath = path;

        if (string.IsNullOrEmpty(path))
        {
            return false;
        }

        try
        {
            if (!File.Exists(path))
            {
                if (AutoCreateFolderByPath(path))
                {
                    File.WriteAllBytes(path, fileData);
                }
            }
            else
            {
                // An existing file is overwritten with the new bytes.
                File.WriteAllBytes(path, fileData);
            }
        }
        catch (Exception error)
        {
            Debug.Log(error.ToString());
            return false;
        }

        return true;
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    public bool DeleteFiles(string filePath)
    {
        // Like DeleteDataFile, but deletes through FileInfo and returns false for a missing file
        // without logging it.
        try
        {
            if (File.Exists(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                fileInfo.Delete();
            }
            else
            {
                return false;
            }

        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            return false;
        }

        return true;
    }
    #endregion
}
