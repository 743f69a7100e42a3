/*
 * Maps Unity's reachability to 0 (none), 1 (mobile data) or 2 (LAN) and returns that value at
 * once. On no network it can show a tip and never invokes the callback. On mobile data, a big-file
 * request first asks the user to confirm, and that consent is remembered in _bDataNetwork for all
 * later calls.
 */
using UnityEngine;
using UnityEngine.Events;
using Galsaro;

public class NetworksStateMgr : Singleton<NetworksStateMgr>
{
    // The values CurrentNetState returns.
    public enum NetType
    {
        NotReachable = 0,
    }

    /// <summary>
    /// Once set by a confirmation, it stays true, so later big-file requests on mobile data run the
    /// callback without asking again.
    /// </summary>
    private bool _bDataNetwork;
	
	public int CurrentNetState(bool bTip = false, bool bigFile = false, UnityAction<int> callback = null)
	{
        int netState = 0;
        if (Application.internetReachability == NetworkReachability.NotReachable)//无网络
        {
            netState = NetState.NONET;
            if (bTip)
                ViewMgr.Instance.TipAndCall("网络不存在，快快检查一下你的网络哦(>_<)~", delegate () { }, false, null, false);
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)//移动网络
        {
            netState = 1;
            if (_bDataNetwork)
            {
                if (callback != null)
                    callback.Invoke(netState);
            }
            else if (bigFile)
            {
                // The callback runs only from the confirm action, while the method has already
                // returned 1 before the user answers.
                ViewMgr.Instance.TipAndCall("此处数据请求较大\n（您当前处于移动网络,点击确定继续请求）", delegate ()
                {
                    _bDataNetwork = true;
                    if (callback != null)
                        callback.Invoke(netState);
                }, true, null, false);
            }
            else if (callback != null)
            {
                callback.Invoke(netState);
            }
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)//wifi网络
        {
            netState = 2;
            if (callback != null)
                callback.Invoke(netState);
        }
        // The return value does not wait for any prompt. A callback is the only way to learn that
        // the user agreed.
        return netState;
	}
}

// CurrentNetState's value with no network.
public static class NetState
{
    /// <summary>
    /// Matches the 0 that CurrentNetState returns when there is no network.
    /// </summary>
    public const int NONET = 0;
}
