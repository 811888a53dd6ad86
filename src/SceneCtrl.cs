using UnityEngine;
using DG.Tweening;

/// <summary>
/// 界面控制器的基类
/// </summary>
public class SceneCtrl : MonoBehaviour
{
    /// <summary>
    /// 界面的透明度
    /// </summary>
    public CanvasGroup CG;

    /// <summary>
    /// 打开该界面时，淡入效果
    /// </summary>
    public virtual void OpenScene()
    {
        CG.DOKill();
        CG.alpha = 0;
        gameObject.SetActive(true);
        CG.DOFade(1, 0.2f).SetEase(Ease.Linear).SetUpdate(true);
    }

    /// <summary>
    /// 关闭该界面时，方法
    /// </summary>
    public virtual void CloseScene()
    {
        gameObject.SetActive(false);
    }
}
