/*
 * Runs HTTP requests as coroutines on MonoBehaviour components. Each result goes to a callback as
 * a byte array, a string, or the literal string "error". Each HttpHelperItem holds the state of
 * one request at a time and sets isDone when its coroutine ends, and only then can
 * HttpHelper.Request pick it for a new request.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System;
using Galsaro;

public class MethodTypeInfo
{
    /// <summary>
    /// Request compares with ==, so only exactly "post" builds a form, and any other method string
    /// takes the query-string path.
    /// </summary>
    public static readonly string GET = "get";
    public static readonly string POST = "post";
}

public class ResponseTypeInfo
{
    public static readonly string TEXT = "text";
    public static readonly string BYTE = "byte";
}

public class HttpHelperItem : MonoBehaviour
{
    private Action<object> callback;
    private string responseType;
    private string url;
    private WWWForm formData;

    public bool isDone;

    private IEnumerator startRequest;

    public void Request(string url, WWWForm formData, Action<object> callback, string responseType)
    {
        this.callback = callback;
        this.responseType = responseType;
        this.url = url;
        this.formData = formData;
        // isDone is cleared before the coroutine starts, so HttpHelper will not give this item to
        // another request while this one is in flight.
        isDone = false;
        startRequest = StartRequest(url, formData);
        StartCoroutine(startRequest);
    }

    private IEnumerator StartRequest(string url, WWWForm formData)
    {
        WWW www = null;
        // Unity's WWW sends a GET when there is no form and a POST with the form fields otherwise.
        if (formData == null)
        {
            www = new WWW(url);
        }
        else
        {
            www = new WWW(url, formData);
        }
        // Yielding the WWW suspends the coroutine until the download finishes or fails.
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            // The callback receives an object, and the caller casts it to byte[] or string to
            // match the responseType it passed. Any other responseType gets no callback on
            // success.
            if (responseType == ResponseTypeInfo.BYTE)
            {
                if (callback != null)
                {
                    callback(www.bytes);
                }
            }
            else if (responseType == ResponseTypeInfo.TEXT)
            {
                if (callback != null)
                {
                    callback(www.text);
                }
            }
        }
        else
        {
            // On failure the callback gets "error" whatever the responseType.
            if (callback != null)
            {
                callback("error");
            }
        }
        www.Dispose();
        StopCoroutine(startRequest);
        // isDone is set after the callback, so a request started from inside the callback cannot
        // reuse this item and gets another one.
        isDone = true;
    }
}

/// <summary>
/// HTTP requests through HttpHelperItems on one persistent object; an item that is done is used
/// again. GET puts the data in the query, POST in a form.
/// </summary>
public static class HttpHelper
{
    private static GameObject _itemsObj;

    public static void Request(string url, string method, System.Collections.Generic.Dictionary<string, object> data, Action<object> callback, string responseType)
    {
        WWWForm form = null;
        if (method == MethodTypeInfo.POST)
        {
            form = new WWWForm();
            foreach (var pair in data)
            {
                // Convert.ToString turns each value into its text form, so 5 becomes "5".
                form.AddField(pair.Key, Convert.ToString(pair.Value));
            }
        }
        else if (data != null && data.Count > 0)
        {
            var query = new System.Collections.Generic.List<string>();
            foreach (var pair in data)
            {
                // Keys and values are percent-encoded, so {"name": "a b"} becomes "name=a%20b".
                query.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(Convert.ToString(pair.Value)));
            }
            // An existing query gets "&": "x?id=1" with {"p": 2} becomes "x?id=1&p=2".
            url += (url.Contains("?") ? "&" : "?") + string.Join("&", query);
        }
        if (_itemsObj == null)
        {
            // The host object is created on first use and kept across scene loads, so running
            // coroutines survive scene changes.
            _itemsObj = new GameObject("HttpHelper");
            UnityEngine.Object.DontDestroyOnLoad(_itemsObj);
        }
        // Array.Find returns the first finished item or null, and a null result adds a new
        // component.
        HttpHelperItem item = Array.Find(_itemsObj.GetComponents<HttpHelperItem>(), i => i.isDone);
        if (item == null)
        {
            item = _itemsObj.AddComponent<HttpHelperItem>();
        }
        item.Request(url, form, callback, responseType);
    }
}
