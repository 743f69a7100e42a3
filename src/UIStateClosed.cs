/*
 * When an animator state exits, hides the matching view through ViewMgr. An animator object named
 * "BG" uses its parent's name, and "(Clone)" is stripped so an instantiated prefab matches its
 * prefab name.
 */
using UnityEngine;
using Galsaro;
public class UIStateClosed : StateMachineBehaviour
{
    //当相关状态退出时，修改当前界面的状态为已关闭  
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        string viewName = animator.name;
        if (viewName == "BG")//某些界面是用两个预制体拼接的
        {
            viewName = animator.gameObject.transform.parent.name;
        }

        Debug.Log("=====================OnStateExit   " + viewName);


        viewName = viewName.Replace("(Clone)", string.Empty);

        //把组件状态改为已关闭
        ViewMgr.Instance.HideView(viewName);
    }
}
