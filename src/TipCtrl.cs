using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 提示控制器
/// </summary>
public class TipCtrl : SceneCtrl
{

    public static TipCtrl instance;
    /// <summary>
    /// 显示提示框
    /// </summary>
    public Text ShowTip;
    /// <summary>
    /// 提示标题
    /// </summary>
    public Text TitleText;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 设置要显示的字符串
    /// </summary>
    /// <param name="_s"></param>
    /// <param name="_n"></param>
    public void Set(string _s, int _n = 0)
    {
        ShowTip.text = _s;
        // Text is localised before formatting, so _s is a lookup key whose translation may contain
        // a {0} placeholder.
        ShowTip.GetComponent<LanguageCtrl>().ReCheck();
        // A count of 0 is treated as no argument, so a literal 0 can never be formatted in.
        if (_n != 0)
        {
            ShowTip.text = string.Format(ShowTip.text, _n);
        }
    }

    /// <summary>
    /// 确认按钮
    /// </summary>
    public void Sure()
    {
        SoundManager.Play(6);
        SceneManager.instance.CloseScene(SceneManager.SceneName.Tip);
    }
}
