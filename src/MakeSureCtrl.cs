/*
 * One shared confirm dialog whose actions are static. Set stores them before the dialog opens.
 * Each button closes the dialog first and then runs its stored action.
 */
using System;
using UnityEngine;

/// <summary>
/// 确认框控制器
/// </summary>
public class MakeSureCtrl : SceneCtrl
{
    static Action SureAction;
    static Action CancelAction;

    /// <summary>
    /// 设置确认与取消时要做的事，取消可以为空
    /// </summary>
    public static void Set(Action _sure, Action _cancel)
    {
        SureAction = _sure;
        CancelAction = _cancel;
    }

    /// <summary>
    /// 确认按钮
    /// </summary>
    public void Sure()
    {
        SceneManager.instance.CloseScene(SceneManager.SceneName.MakeSure);
        // Calls the action with no null check, so Set must have stored a sure action beforehand.
        SureAction();
    }

    /// <summary>
    /// 取消按钮
    /// </summary>
    public void Cancel()
    {
        SceneManager.instance.CloseScene(SceneManager.SceneName.MakeSure);
        if (CancelAction != null)
        {
            CancelAction();
        }
    }
}
