/*
 * Lists the image files of one of four album folders as a grid of thumbnails and switches between
 * that grid and a single large view. PictureFind picks the folder for the current theme and fills
 * m_AllDataModels with one record per .jpg or .png file. It then invokes its callback, which
 * restarts the CreatPictures coroutine. That coroutine rebuilds the grid one thumbnail per frame
 * and refills the path list and the path-to-thumbnail map that clicked thumbnails read back. The
 * first build waits for Update so that Start has found the scene objects first, and OpenBigPicture
 * and CloseBigPicture set the two CanvasGroups in opposite directions.
 */
using Galsaro;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class PhotoAlbum : MonoBehaviour
{
    /// <summary>
    /// Only ever incremented, so it accumulates across PictureFind calls; Start reads it once to
    /// decide whether the empty-album background is hidden.
    /// </summary>
    int n_CurrentPictureCount = 0;     //一共有几个照片
    /// <summary>
    /// Left at its default value, the first member DEFULT, so the folder scanned from Start is the
    /// default album.
    /// </summary>
    PHOTOALBUMTHEMR Enu_CurrentEheme;

    int n_CurrentPageCount = 1;     //当前有几个页面
    public delegate void CreatSonPhotoCallBack(); //生成对象时的代理声明


    /// <summary>
    /// Set in Awake, so GetInstance returns null before any PhotoAlbum has woken and the last one
    /// to wake if several exist.
    /// </summary>
    private static PhotoAlbum _instance;

    public static PhotoAlbum GetInstance
    {
        get { return _instance; }
    }

    private PhotoAlbum()
    {
    }

    //相册界面的窗口获取
    GameObject[] m_Objs;
    GameObject m_GridContent;
    GameObject m_picture;    //预设
    GameObject m_ShowBigPicture; //源图片
    GameObject m_tuichu;  //退出相册录制界面
    GameObject m_backgroundno;   //相册里面没有照片时 显示的背景 


    Button m_tuichuButton;    //退出相册
    Canvas m_canvas;

    List<AlbumPictureInformation> m_AllDataModels = new List<AlbumPictureInformation>();   //所有相片存储的图片数据
    public List<AlbumPictureInformation> Getm_AllDataModels
    {
        get{ return m_AllDataModels; }
    }
    List<string> m_PathList = new List<string>();  //存储所有图片的URL地址，后续图片放大查看时使用
    public List<string> GetPathList
    {
        get { return m_PathList; }
    }

    /// <summary>
    /// Keyed by full file path and rebuilt by CreatPictures, so its entries always refer to
    /// thumbnails of the album built last.
    /// </summary>
    Dictionary<string, GameObject> m_Path_OBJ_DIC = new Dictionary<string, GameObject>();    //小图大图的对应关系  
    public Dictionary<string, GameObject> GetPath_OBJ_DIC
    {
        get { return m_Path_OBJ_DIC; }
    }


    CanvasGroup m_smallCanvasGroup;   //获取相册界面的显示界面
    public CanvasGroup Getm_smallCanvasGroup
    {
        get
        {
            return m_smallCanvasGroup;
        }
    }

    CanvasGroup m_bigCanvasGroup;  //显示大图界面的Canvas组件，效果是设置透明色
    public CanvasGroup GetbigCanvasGroup
    {
        get
        {
            return m_bigCanvasGroup;
        }
    }


    Coroutine m_CreatPicturesID; //创造照片的协程播放的ID

    ScrollRect m_Scroll;   //相片Scroll

    DirectoryInfo m_photoAlbum;  //照片存放路径

    string c_HeadName = "Main_";
    float[] a_SmallPicPosX = new float[30];   //相册时小图片的X 坐标依据编号 确定上一次的X 坐标


    //循环部分相关信息
    bool b_huandong = false;

    float f_targetHorizontalPostion;

    //初始化
            bool Init = true;
   
       void Awake()
    {
        _instance = this;
    }

    void Start()
    {

        
      // Start fetches scene objects by the VELRETRAGameObject tag and matches them by exact name, so
      // renaming one in the scene leaves its field null.
      m_smallCanvasGroup = GetComponent<CanvasGroup>();

        m_picture = Resources.Load<GameObject>("picture"); //照片预加载路径


        m_Objs = GameObject.FindGameObjectsWithTag("VELRETRAGameObject");   //获取相册界面下 的场景对象

        // PictureFind runs here before the loop below assigns m_GridContent; its callback starts a
        // build only when Init is false, so the first grid build is left to Update.
        CreatSonPhotoCallBack CreatSon = CreatPicturesCallBack;   //为代理添加方法
        PictureFind(CreatSon);  //传递代理进去        


        if (m_Objs != null)
        {
            foreach (var child in m_Objs)
            {

                switch (child.name)
                {
                    //大体框架相关
                    case "GridContent":
                        {
                            m_GridContent = child;
                        }
                        break;
                    case "Canvas":
                        {
                            m_canvas = child.GetComponent<Canvas>();
                        }
                        break;


                    //Scroll  循环相关
                    case "Scroll":
                        {
                            m_Scroll = child.GetComponent<ScrollRect>();                    
                            
                        }
                        break;


                        //可播放相册界面相关
                    case "ShowBigPicture":
                        {
                            m_ShowBigPicture = child;
                            m_bigCanvasGroup = child.GetComponent<CanvasGroup>();
                            // Starts invisible and click-through, so only the thumbnail grid takes
                            // input until OpenBigPicture.
                            if (m_bigCanvasGroup != null)
                            {
                                m_bigCanvasGroup.blocksRaycasts = false;
                                m_bigCanvasGroup.alpha = 0;
                            }
                        }
                        break;
                    case "tuichu":
                        {
                            m_tuichu = child;
                            m_tuichuButton = child.GetComponent<Button>();
                            m_tuichuButton.onClick.AddListener(QuiteScence_OnClick);  //退出相册按钮监听
                        }
                        break;
                    //没有照片时的界面
                    case "backgroundno":
                        {
                            m_backgroundno = child;
                        }
                        break;
                }
            }
        }



        // Runs after PictureFind above, so the count already includes the files found in the
        // default folder; with none found, backgroundno keeps its scene state.
        if (n_CurrentPictureCount != 0) //没有照片时 显示的背景
        {
            this.m_backgroundno.SetActive(false);
        }

    }

    private void Update()
    {
        // By the first frame every scene reference from Start is assigned; clearing Init lets
        // later PictureFind callbacks start builds right away.
        if (Init)
        {
            m_CreatPicturesID = StartCoroutine(CreatPictures());
            Init = false;
        }
    }

    /// <summary>
    /// 分页载入 多张照片
    /// </summary>
    /// <returns></returns>
    public IEnumerator CreatPictures()
    {
        // Destroy takes effect at the end of the frame, so childCount stays constant during this
        // loop and every old thumbnail is removed.
        if (m_GridContent.transform.childCount != 0)
        {
            //清除子对象
            for (int i = 0; i < m_GridContent.transform.childCount; i++)
            {

                Destroy(m_GridContent.transform.GetChild(i).gameObject);
            }
        }
        // Cleared together with the grid so that each index in m_PathList matches the order in
        // which the thumbnails below are created.
        m_Path_OBJ_DIC.Clear();
        m_PathList.Clear();
        foreach (var item in m_AllDataModels)   //100左右是个极限
        {

            //创造照片预设
            GameObject pictureInstance = GameObject.Instantiate(m_picture);
            AlbumPictureInformationMONO m_temp = pictureInstance.AddComponent<AlbumPictureInformationMONO>();
            m_temp.c_PicturePath = item.c_PicturePath;
            m_temp.m_Self = item.m_Self;
            m_temp.PictureID = item.PictureID;

            //照片预设赋值
                pictureInstance.name = item.PictureID;
            // LoadImage replaces this size and format with the decoded image's; each thumbnail
            // gets its own texture.
            Texture2D m_showpicture = new Texture2D(Screen.width / 100, Screen.height / 100, TextureFormat.ATC_RGB4, false);
            // ReadAllBytes throws if the file has disappeared since PictureFind listed it, which
            // ends this coroutine.
            m_showpicture.LoadImage(File.ReadAllBytes(item.c_PicturePath));
            pictureInstance.GetComponent<RawImage>().texture = m_showpicture;
            pictureInstance.transform.SetParent(m_GridContent.transform, false);

            //为照片添加方法
            PhotoAlbumSon AlbumSon = pictureInstance.AddComponent<PhotoAlbumSon>();

            //添加 小图大图 URL对应的字典
            m_Path_OBJ_DIC.Add(item.c_PicturePath, pictureInstance);
            //添加 路径组
            m_PathList.Add(item.c_PicturePath);
            //释放预制体资源缓存
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            yield return null;
        }

        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// 相册照片搜索 （所有照片信息）
    /// </summary>
    /// <param name="CallBack"></param>
    public void PictureFind(CreatSonPhotoCallBack CallBack)
    {

        // The theme selects which of four folder names is passed to Ane.getPhotoDirPath; the
        // branches differ only in that name.
        if (Enu_CurrentEheme == PHOTOALBUMTHEMR.DEFULT)
        {
            m_photoAlbum = new DirectoryInfo(Ane.getPhotoDirPath("TalvoLixMyScreenshots"));   
        }
        else if (Enu_CurrentEheme == PHOTOALBUMTHEMR.SONONE)
        {
            m_photoAlbum = new DirectoryInfo(Ane.getPhotoDirPath("TalvoLixMyScreenshotONE"));
        }
        else if (Enu_CurrentEheme == PHOTOALBUMTHEMR.SONTWO)
        {
            m_photoAlbum = new DirectoryInfo(Ane.getPhotoDirPath("TalvoLixMyScreenshotTWO"));
        }
        else if (Enu_CurrentEheme == PHOTOALBUMTHEMR.SONTHREE)
        {
            m_photoAlbum = new DirectoryInfo(Ane.getPhotoDirPath("TalvoLixMyScreenshotTHREE"));
        }

            // A missing folder is created, and Refresh updates the cached Exists flag, which would
            // otherwise still report false.
            if (!m_photoAlbum.Exists)  //相册文件
            {
                m_photoAlbum.Create();
                m_photoAlbum.Refresh();
            }


        if (m_photoAlbum.Exists)
        {
            

          FileInfo [] m_PicturesData=  m_photoAlbum.GetFiles();

            int m_temp = 0;

            m_AllDataModels.Clear();

            foreach (var item in m_PicturesData)  //所有照片数据
            {
                // The comparison is case-sensitive, so files ending in .JPG or .jpeg are skipped.
                if(item.Extension==".jpg" || item.Extension == ".png")
                {

                    m_temp++;
                    AlbumPictureInformation m_AlbumPictureData = new AlbumPictureInformation();
                    m_AlbumPictureData.c_PicturePath = item.FullName;
                    m_AlbumPictureData.m_Self = item;
                    // IDs number the accepted files from 1 in GetFiles order, and skipped files
                    // use no number: the third image found becomes Main_3.
                    m_AlbumPictureData.PictureID = c_HeadName + m_temp;

                    m_AllDataModels.Add(m_AlbumPictureData);

                    n_CurrentPictureCount++;
                }

            }

        }




        // Invoked even when the folder is missing, in which case m_AllDataModels keeps its
        // previous contents and the grid is rebuilt from them.
        CallBack();   //执行代理
    }

    /// <summary>
    /// 动态创建预制体成功后的回调
    /// </summary>
    public void CreatPicturesCallBack()
    {
        //停止正在运行的协程
        if (m_CreatPicturesID!=null)
        {
            // Stopping the earlier build stops two coroutines from filling the same grid; the
            // restarted run destroys whatever the stopped one left behind.
            StopCoroutine(m_CreatPicturesID);
        }
        // While Init is true the grid object may not be assigned yet, so the build is left to
        // Update.
        if (!Init)
        {

            m_CreatPicturesID = StartCoroutine(CreatPictures()); //生成照片
        }

    }

    #region 相册的显示

    /// <summary>
    /// 打开默认的相册
    /// </summary>
    public void OpenDefultPhotoAlbum()
    {
        // The theme must be set before PictureFind, which reads it to choose the folder.
        Enu_CurrentEheme = PHOTOALBUMTHEMR.DEFULT;
        CreatSonPhotoCallBack CreatSon = CreatPicturesCallBack;   //为代理添加方法
        PictureFind(CreatSon);  //传递代理进去        
    }

    public void OpenSonPhotoAlbum1()
    {
        Enu_CurrentEheme = PHOTOALBUMTHEMR.SONONE;
        CreatSonPhotoCallBack CreatSon = CreatPicturesCallBack;   //为代理添加方法
        PictureFind(CreatSon);  //传递代理进去    
    }

    public void OpenSonPhotoAlbum2()
    {
        Enu_CurrentEheme = PHOTOALBUMTHEMR.SONTWO;
        CreatSonPhotoCallBack CreatSon = CreatPicturesCallBack;   //为代理添加方法
        PictureFind(CreatSon);  //传递代理进去   


    }
    public void OpenSonPhotoAlbum3()
    {
        Enu_CurrentEheme = PHOTOALBUMTHEMR.SONTHREE;
        CreatSonPhotoCallBack CreatSon = CreatPicturesCallBack;   //为代理添加方法
        PictureFind(CreatSon);  //传递代理进去   


    }
    /// <summary>
    /// 点击小图后 显示大图
    /// </summary>
    public GameObject OpenBigPicture()
    {
        // Shows the large view and lets it take input, while the grid becomes invisible and
        // click-through; PhotoAlbumSon places the full-size texture on the returned object.
        m_bigCanvasGroup.alpha = 1;
        m_bigCanvasGroup.blocksRaycasts = true;

        m_smallCanvasGroup.alpha = 0;
        m_smallCanvasGroup.blocksRaycasts = false;

        //按钮透明
        fanye.GetInstance.OpenTool_OnClick();

        return m_ShowBigPicture;
    }

    /// <summary>
    /// 关闭大图
    /// </summary>
    public void CloseBigPicture()
    {
        //Show小图
        m_smallCanvasGroup.alpha = 1;
        m_smallCanvasGroup.blocksRaycasts = true;
        m_bigCanvasGroup.alpha = 0;
        m_bigCanvasGroup.blocksRaycasts = false;

        //没选中大图那么需要显示背景
        if (fanye.GetInstance.GetCurrentIndex == -1)
        {
            // The background is turned on only when fanye reports -1 as its current index.
            m_backgroundno.SetActive(true);
        }
    }

    #endregion




    #region 按钮响应
    /// <summary>
    /// 退出相册
    /// </summary>
    public void QuiteScence_OnClick()
    {
  
        // Shows HomeView and then closes PhotoAlbumView, both by name through ViewMgr.
        ViewMgr.Instance.ShowView("HomeView");
        ViewMgr.Instance.CloseView("PhotoAlbumView");
    }

    #endregion

}

/// <summary>
/// The album whose pictures the photo album shows.
/// </summary>
public enum PHOTOALBUMTHEMR
{
    /// <summary>
    /// Each member matches one folder name in PictureFind.
    /// </summary>
    DEFULT,
    SONONE,
    SONTWO,
    SONTHREE,
}
