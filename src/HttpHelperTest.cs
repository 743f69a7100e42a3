/*
 * Button handler that sends a GET request through HttpHelper to an OAuth access-token endpoint,
 * passing appid, secret, code and grant_type as parameters, and logs the response.
 */
using Galsaro;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用来示例HttpHelper的使用方法，把该脚本挂到gameObject上，启动工程，点击Request按钮即可。
/// </summary>
public class HttpHelperTest : MonoBehaviour
{
    public void OnRequestBtn()
    {
        string urlStr = "https://api.weixin.qq.com/sns/oauth2/access_token";//获取微信凭证

        UserDataConfig userData = AppDataMgr.Instance.UserData;

        string appId = "YOUR_APP_ID";
        string secret = "YOUR_APP_SECRET";

        Dictionary<string, object> msgList = new Dictionary<string, object>();

        msgList.Add("appid", appId);
        msgList.Add("secret", secret);
        msgList.Add("code", String.Empty);
        msgList.Add("grant_type", "authorization_code");


        // With ResponseTypeInfo.TEXT the callback's object argument is converted to a string
        // before it is logged.
        HttpHelper.Request(urlStr, MethodTypeInfo.GET, msgList, (object data) =>
        {
            string text = Convert.ToString(data);
            Debug.Log("返回的什么玩意儿：" + text);
        },
            ResponseTypeInfo.TEXT);
    }
}
