using Galsaro;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Added to each thumbnail at build time; a tap opens the full-size view and records which picture
/// is shown.
/// </summary>
public class PhotoAlbumSon : MonoBehaviour
{
    Button buttonself;   //挂载 图片身上的组件
    string ReadPath;     //图片文件路径
    /// <summary>
    /// Static, so all thumbnails share one texture, made by the first thumbnail's Start.
    /// </summary>
    static Texture2D showpicture;  //图片转换为纹理

    // Use this for initialization
    void Start()
    {
        if (showpicture == null)
        {
            showpicture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        }
        buttonself = GetComponent<Button>();
        buttonself.onClick.AddListener(OnClick);

        // Needs AlbumPictureInformationMONO on the same object; CreatPictures adds it before this
        // component.
        ReadPath = GetComponent<AlbumPictureInformationMONO>().c_PicturePath;     
    }

    /// <summary>
    /// 按钮监听
    /// </summary>
    public void OnClick()
    {
            GameObject m_BigPic=  PhotoAlbum.GetInstance.OpenBigPicture();
            //传递照片Texture信息
            showpicture.LoadImage(File.ReadAllBytes(ReadPath));
            m_BigPic.GetComponent<RawImage>().texture = showpicture;


            //找当前大图的索引
            int index = 0;
            // Position in the path list matches the thumbnail order, so the index found lets the
            // pager step through the pictures.
            foreach (var path in PhotoAlbum.GetInstance.GetPathList)
            {
                if (path == ReadPath)
                {
                    fanye.GetInstance.GetCurrentIndex = index;
                }
                index++;
            }

    }
}
