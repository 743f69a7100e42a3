using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain data built by PictureFind for each image file before any thumbnail exists.
/// </summary>
public class AlbumPictureInformation
{
    public RawImage m_SmallPicture;   //图片挂载的RAWImage组件

    public FileInfo m_Self;   //图片的文件参数

    //自定义 为后期搜索做准备
    public string c_PicturePath;   //图片的路径

    /// <summary>
    /// Of the form Main_N and also used as the thumbnail object's name.
    /// </summary>
    public string PictureID;  //图片的编号ID
}

/// <summary>
/// MonoBehaviour版本
/// </summary>
public class AlbumPictureInformationMONO : MonoBehaviour
{
    [HideInInspector]
    public RawImage m_SmallPicture;   //图片挂载的RAWImage组件

    [HideInInspector]
    public FileInfo m_Self;   //图片的文件参数

    //自定义 为后期搜索做准备
    public string c_PicturePath;   //图片的路径

    public string PictureID;  //图片的编号ID
}
