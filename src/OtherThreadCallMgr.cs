/*
 * Queues callbacks, typically posted from other threads, and runs them when Update is called. Each
 * Update runs at most one entry from the argument queue and one from the no-argument queue, in
 * arrival order. Both lists are guarded by their own locks on the adding side and the running
 * side.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using Galsaro;

public class OtherThreadCallMgr : Singleton<OtherThreadCallMgr> {

    /// <summary>
    /// Each entry pairs a callback with the value it will be called with.
    /// </summary>
    private List<CallObjSt> _callList = new List<CallObjSt>();
    private List<UnityAction> _callNoneReferenceList = new List<UnityAction>();

    public void Update()
    {
        CheckCallFunc();
    }

    /// <summary>
    /// 添加回调函数
    /// </summary>
    /// <param name="callFunc">响应回调</param>
    /// <param name="obj">事件传值对象</param>
    public void AddCallFunc(Callback<object> callFunc, object obj)
    {
        // A null callback is ignored, so no entry can hold a null function.
        if(callFunc != null)
        {
            CallObjSt objInfo;
            objInfo = new CallObjSt();
            objInfo.func = callFunc;
            objInfo.obj = obj;
            lock (_callList)
            {
                _callList.Add(objInfo);
            }
        }
    }

    public void AddNoneReferenceFunc(UnityAction func)
    {
        if(func != null)
        {
            lock (_callNoneReferenceList)
            {
                _callNoneReferenceList.Add(func);
            }
        }
    }

    private void CheckCallFunc()
    {
        // Worker threads add while the main thread runs and removes, so both hold the list's lock.
        lock (_callList)
        {
            if (_callList.Count > 0)
            {
                // The call runs while the lock is held, so any thread adding to the list waits
                // until it returns. Removal comes after the call, so an exception from func leaves
                // the entry at the head for the next Update.
                Callback<object> func = _callList[0].func;
                object obj = _callList[0].obj;
                func(obj);
                _callList.RemoveAt(0);
            }
        }

        lock (_callNoneReferenceList)
        {
            if (_callNoneReferenceList.Count > 0)
            {
                // One entry per Update: three queued calls take three Update calls to drain.
                _callNoneReferenceList[0]();
                _callNoneReferenceList.RemoveAt(0);
            }
        }
    }
}

/// <summary>
/// A queued call and the value it gets.
/// </summary>
public class CallObjSt
{
    /// <summary>
    /// The function to run and the value passed to it.
    /// </summary>
    public Callback<object> func;
    public object obj;
}
