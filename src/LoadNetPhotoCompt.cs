using System.Collections.Generic;
using System.IO;
using Galsaro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class LoadNetPhotoCompt : MonoBehaviour
{
    public static Dictionary<string, List<UnityAction<Texture>>> loadURLDic = new Dictionary<string, List<UnityAction<Texture>>>();

    private RawImage img;

    string _url;

    System.Collections.IEnumerator _loadFunc;

    bool _bSave;

    private void Awake()
    {
        img = GetComponent<RawImage>();
    }

    public void SetRawImage(Sprite spr)
    {
        if (img != null && spr != null)
        {
            img.texture = spr.texture;
        }
    }

    public void SetImgURL(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        _url = AppDataMgr.Instance.GetStoryData(url);

        _bSave = false;

        //自身目录文件
        if (File.Exists(_url))
        {
            _url = "file://" + _url;
        }
        else
        {
            _url = url;
            _bSave = true;
            //判断网络状态
            if (NetworksStateMgr.Instance.CurrentNetState(false, false, null) == NetState.NONET) {
                return;
            }
        }

        //loadURLDic 为链接的网络图片做一个静态库存，防止同样的图片被加载多次
        if (loadURLDic.ContainsKey(_url))
        {
            List<UnityAction<Texture>> loadCallList = loadURLDic[_url];
            //为程序添加Unity计划一组回调
            loadCallList.Add(LoadEnd);//当键值对已经存在的时候，表明相同的图片已经被下载，当前图片就等待下载完毕之后的快进
        }
        else
        {
            loadURLDic[_url] = new List<UnityAction<Texture>>();
            loadURLDic[_url].Add(LoadEnd);
            _loadFunc = LoadTexture();
            StartCoroutine(_loadFunc);
        }
    }

    //图片加载完毕的时候响应回来，这个是当前UI默认加载的响应
    private void LoadEnd(Texture texture)
    {
        if (img != null)
        {
            img.texture = texture;
        }
    }


    System.Collections.IEnumerator LoadTexture()
    {
        // A later SetImgURL changes the fields, so this download keeps its own address.
        string url = _url;
        bool bSave = _bSave;
        WWW www = new WWW(url);
        yield return www;//等待Unity网络线程通信完毕返回给主线程

        if (www.error != null)
        {
            Debug.Log("error:" + www.error);
            // On error the entry is removed without calling the waiting callbacks, so a later
            // SetImgURL starts a fresh download.
            loadURLDic.Remove(url);//如果加载的图片页加载不出来就移除掉，防止崩溃
        }
        else
        {
            List<UnityAction<Texture>> loadCallList = loadURLDic[url];//拿到相同图片上面的一组回调函数
            for (int i = 0; i < loadCallList.Count; i++)
            {
                UnityAction<Texture> callFunc = loadCallList[i];//循环执行每个回调函数，来实现把资源的快速填补的操作
                if (callFunc != null)
                {
                    callFunc(www.texture);//回调函数有Texture的参数
                }
            }

            loadURLDic.Remove(url);

            // Only downloaded images are passed to AppDataMgr for saving; local files are not.
            if (bSave)
            {
                //优化存储
                AppDataMgr.Instance.SaveStoryData<Texture2D>(www);
            }
        }
        www.Dispose();//加载完成之后释放请求
    }
}
