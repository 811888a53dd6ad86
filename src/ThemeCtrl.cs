/*
 * Manages card themes: which theme is current, which fronts and backs are owned, and the theme
 * screen's tabs. All IDs live in PlayerPrefs through static properties. Choosing a theme writes
 * CurrentThemeID, whose setter derives the front and back IDs and the background ID. A theme,
 * front or back counts as owned when its "OwnTheme", "OwnFront" or "OwnBack" key exists; the
 * stored value is 0. The screen hides the previous scene's CanvasGroup once its fade-in ends and
 * restores it on close. UnLockAllTheme buys every theme, writes the ownership keys and refreshes
 * whichever theme scene is open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

/// <summary>
/// 界面：SC_Gui_9 卡主题 卡背景 界面
/// </summary>
public class ThemeCtrl : SceneCtrl
{

    /// <summary>
    /// This is set in Awake, so it refers to the last enabled theme screen.
    /// </summary>
    public static ThemeCtrl instance;

    /// <summary>
    /// 主题个数
    /// </summary>
    public static int ThemeCount = 12;
    /// <summary>
    /// 卡正面个数
    /// </summary>
    public static int FrontCount = 4;
    /// <summary>
    /// 卡背面个数
    /// </summary>
    public static int BackCount = 13;

    /// <summary>
    /// Holds the tab index (0 background, 1 front, 2 back). Being static, it survives closing and
    /// reopening the screen.
    /// </summary>
    public static int TargetPage = 0;

    public enum Type
    {
        theme,
        front,
        back,
        bg,
    }
    /// <summary>
    /// 已有的卡主题个数 数量=已有数量+1 包括了初始的
    /// </summary>
    public static int OwnThemeCount
    {
        get
        {
            // Starts at 1 for the default theme, then adds each saved key from 1 to ThemeCount.
            // For example, keys OwnTheme2 and OwnTheme5 give 3.
            int n = 1;
            for (int i = 1; i <= ThemeCount; i++)
            {
                if (PlayerPrefs.HasKey("OwnTheme" + i))
                {
                    n += 1;
                }
            }
            return n;
        }
    }

    /// <summary>
    /// 决定是否显示 解锁所有的浮 框
    /// </summary>
    public static bool ShowUnlockBtn
    {
        get
        {
            // After unlocking all, keys 2 to 12 give 1 + 11 = 12, which equals ThemeCount, so the
            // button hides.
            if (OwnThemeCount == ThemeCount)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 当前主题ID
    /// </summary>
    public static int CurrentThemeID
    {
        get
        {
            return PlayerPrefs.GetInt("CurrentThemeID", 1);
        }
        set
        {
            // Three themes share each front and back; for example, 7 gives ceil(7 / 3.0) = 3, and
            // BG becomes 7. Theme 12 maps to 4, which matches FrontCount. A value of 0 or below is
            // saved but leaves the other IDs alone.
            if (value > 0)
            {
                FrontThemeID = Mathf.CeilToInt(value / 3.0f);
                BackThemeID = Mathf.CeilToInt(value / 3.0f);
                BGThemeID = value;
            }
            PlayerPrefs.SetInt("CurrentThemeID", value);
        }
    }
    /// <summary>
    /// 正面ID
    /// </summary>
    public static int FrontThemeID
    {
        get
        {
            return PlayerPrefs.GetInt("FrontThemeID", 1);
        }
        set
        {
            PlayerPrefs.SetInt("FrontThemeID", value);
            // Choosing a front also marks it owned, so its event is reported only the first time.
            if (!PlayerPrefs.HasKey("OwnFront" + value))
            {
                PlayerPrefs.SetInt("OwnFront" + value, 0);
                TJGA.Event("Cards_style" + value);
            }
        }
    }
    /// <summary>
    /// 背面ID
    /// </summary>
    public static int BackThemeID
    {
        get
        {
            return PlayerPrefs.GetInt("BackThemeID", 1);
        }
        set
        {
            PlayerPrefs.SetInt("BackThemeID", value);
            if (!PlayerPrefs.HasKey("OwnBack" + value))
            {
                PlayerPrefs.SetInt("OwnBack" + value, 0);
                TJGA.Event("back_style" + value);
            }
        }
    }
    /// <summary>
    /// 背景ID从1开始
    /// </summary>
    public static int BGThemeID
    {
        get
        {
            return PlayerPrefs.GetInt("BGThemeID", 1);
        }
        set
        {
            // Unlike the front and back setters, this one records no ownership.
            PlayerPrefs.SetInt("BGThemeID", value);
        }
    }

    /// <summary>
    /// 主题选择
    /// </summary>
    public Transform[] chooseArray;
    /// <summary>
    /// 选择框
    /// </summary>
    public Transform choose;

    /// <summary>
    /// 选择页面的开关
    /// 1 卡背景
    /// 2 卡正反面
    /// 3 卡背面
    /// </summary>
    public Toggle[] ToggleArray;

    /// <summary>
    /// 选择不同的选项卡
    /// </summary>
    public GameObject[] PageObj;

    private void Awake()
    {
        instance = this;
    }



    void OnEnable()
    {
        // The saved tab's toggle is switched on at the end of the frame, not inside OnEnable.
        StartCoroutine(IE_OneFrame());
    }

    void OnDisable()
    {
        GameCtrl.instance.CheckTip();
    }

    IEnumerator IE_OneFrame()
    {
        yield return new WaitForEndOfFrame();
        // ToggleArray is indexed by TargetPage, so its order must match PageObj.
        ToggleArray[TargetPage].isOn = true;
    }

    /// <summary>
    /// Invoked after every accepted theme choice when anything is subscribed.
    /// </summary>
    public static Action CheckTheme;

    /// <summary>
    /// 打开该场景时，淡入效果
    /// </summary>
    public override void OpenScene()
    {
        SoundManager.Play(0);
        CG.DOKill();
        CG.alpha = 0;
        gameObject.SetActive(true);
        // The previous scene is made transparent only once this screen is fully faded in.
        // CloseScene sets it back to 1.
        CG.DOFade(1, 0.2f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
        {
			//将之前的场景关掉
            SceneManager.instance.Scenes[(int)SceneManager.LastScene].CG.alpha = 0;
        });
    }
    /// <summary>
    /// 关闭该场景时，方法
    /// </summary>
    public override void CloseScene()
    {
        SceneManager.instance.Scenes[(int)SceneManager.LastScene].CG.alpha = 1;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 确认按钮
    /// </summary>
    public void Close()
    {
        SoundManager.Play(6);
        SceneManager.instance.CloseScene(SceneManager.SceneName.Theme);
    }
    /// <summary>
    /// 切换至卡背景选项卡
    /// </summary>
    /// <param name="ison"></param>
    public void ToggleBack(bool ison)
    {
        // TargetPage changes whether the toggle turns on or off.
        TargetPage = 2;
        PageObj[TargetPage].SetActive(ison);
    }
    /// <summary>
    /// 切换至卡正反面选项卡
    /// </summary>
    /// <param name="ison"></param>
    public void ToggleFront(bool ison)
    {

        TargetPage = 1;
        PageObj[TargetPage].SetActive(ison);

    }
    /// <summary>
    /// 切换至卡背景主题选项卡
    /// </summary>
    /// <param name="ison"></param>
    public void ToggleBG(bool ison)
    {
        TargetPage = 0;
        PageObj[TargetPage].SetActive(ison);

    }

    /// <summary>
    /// 选择主题：只能选已拥有的主题（主题1为初始主题）
    /// </summary>
    public void ChooseTheme(int id)
    {
        // Theme 1 is always allowed; others need their key. The ID also indexes chooseArray from
        // 1, so it must lie between 1 and the array length.
        if (id != 1 && !PlayerPrefs.HasKey("OwnTheme" + id))
        {
            return;
        }
        CurrentThemeID = id;
        choose.position = chooseArray[id - 1].position;
        // Listeners run after the new ID is already saved.
        if (CheckTheme != null)
        {
            CheckTheme();
        }
    }

    /// <summary>
    /// 解锁所有主题按钮
    /// </summary>
    public void UnLockAllTheme()
    {
        TJIap.Param param = new TJIap.Param();
        param.product = TJ.DM.Product._解锁所有主题;
        param.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
        {
            // The purchase also turns on NoAdv and removes banner ads.
            SetCtrl.NoAdv = true;
            TJAds.RemoveBanner();
            TJSDKBase.Instance.RemoveAd();
            TJAds.freeAd = false;

            PlayerPrefs.SetInt("UnlockAllTheme", 0);
            // Starts at 2 because theme 1 is the default; fronts and backs are unlocked only up to
            // FrontCount.
            for (int i = 2; i <= ThemeCount; i++)
            {
                // Values are 0; only the keys' presence marks ownership.
                PlayerPrefs.SetInt("OwnTheme" + i, 0);
                if (i <= FrontCount)
                {
                    PlayerPrefs.SetInt("OwnFront" + i, 0);
                    PlayerPrefs.SetInt("OwnBack" + i, 0);
                }
            }
            if (SceneManager.SceneList.Contains(SceneManager.SceneName.Theme))
            {
                // Toggling the active scene off and on re-runs its OnEnable so the list refreshes
                // with the new ownership.
                SceneManager.instance.Scenes[(int)SceneManager.SceneName.Theme].gameObject.SetActive(false);
                SceneManager.instance.Scenes[(int)SceneManager.SceneName.Theme].gameObject.SetActive(true);
            }
            else if (SceneManager.SceneList.Contains(SceneManager.SceneName.DefineTheme))
            {
                // DefineTheme is refreshed only when the Theme scene is not in the list.
                SceneManager.instance.Scenes[(int)SceneManager.SceneName.DefineTheme].gameObject.SetActive(false);
                SceneManager.instance.Scenes[(int)SceneManager.SceneName.DefineTheme].gameObject.SetActive(true);
            }
            TJGA.Event("Unclock");
            SceneManager.instance.OpenScene(SceneManager.SceneName.Tip);
            TipCtrl.instance.Set("恭喜您解锁了所有主题");
        });
        param.cbi.Add(TJ.DevKit.EventType.不发奖励, () =>
        {
        });
        // The declined-purchase callback does nothing, so the state stays unchanged.
        TJIap.Purchase(param);
    }
}
