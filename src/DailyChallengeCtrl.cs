/*
 * Runs the daily challenge screen and stores medals per calendar day. Each medal flag and the
 * day's medal count live in PlayerPrefs under keys built from today's date, so yesterday's values
 * are not read. StartChallenge closes the selection screens and deals a new game through GameCtrl.
 * OnEnable shows the medal panel whenever bo_getMedal is set when the screen becomes active.
 */
using System;
using UnityEngine;

/// <summary>
/// 每日挑战界面
/// </summary>
public class DailyChallengeCtrl : SceneCtrl
{
    /// <summary>
    /// 是否在每日挑战中
    /// </summary>
    public static bool Bo_Daily;
    public static int ChallengeID;
    /// <summary>
    /// 回到本界面时是否显示获得奖牌
    /// </summary>
    public static bool bo_getMedal;

    /// <summary>
    /// 获得奖牌的面板
    /// </summary>
    public GameObject MedalPanel;

    /// <summary>
    /// 挑战的日期，即今天
    /// </summary>
    public static int ChallengeYear
    {
        get
        {
            // Each property reads DateTime.Now on every call, so keys change at midnight, even
            // during a game in progress.
            return DateTime.Now.Year;
        }
    }

    public static int ChallengeMonth
    {
        get
        {
            return DateTime.Now.Month;
        }
    }

    public static int ChallengeDay
    {
        get
        {
            return DateTime.Now.Day;
        }
    }

    static string ChallengeDate
    {
        get
        {
            // The month and day are not zero-padded, for example year_3_7.
            return ChallengeYear + "_" + ChallengeMonth + "_" + ChallengeDay;
        }
    }

    /// <summary>
    /// 当天三个挑战的奖牌
    /// </summary>
    public static bool Medal1
    {
        get
        {
            return GetMedal(1);
        }
        set
        {
            SetMedal(1, value);
        }
    }

    public static bool Medal2
    {
        get
        {
            return GetMedal(2);
        }
        set
        {
            SetMedal(2, value);
        }
    }

    public static bool Medal3
    {
        get
        {
            return GetMedal(3);
        }
        set
        {
            SetMedal(3, value);
        }
    }

    /// <summary>
    /// 当天获得的奖牌数
    /// </summary>
    public static int MedalCount
    {
        get
        {
            return PlayerPrefs.GetInt("Medal" + ChallengeDate, 0);
        }
        set
        {
            PlayerPrefs.SetInt("Medal" + ChallengeDate, value);
        }
    }

    /// <summary>
    /// 集齐三个奖牌的天数
    /// </summary>
    public static int MedalTotalCount
    {
        get
        {
            return PlayerPrefs.GetInt("MedalTotalCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("MedalTotalCount", value);
        }
    }

    static string MedalKey(int _id)
    {
        // Key "Medal" plus id, an underscore, then the date. MedalCount uses "Medal" plus the
        // date, with no id.
        return "Medal" + _id + "_" + ChallengeDate;
    }

    static bool GetMedal(int _id)
    {
        // Only a stored 1 counts as won. A missing key reads 0, which is false.
        return PlayerPrefs.GetInt(MedalKey(_id), 0) == 1;
    }

    static void SetMedal(int _id, bool _get)
    {
        if (_get)
        {
            PlayerPrefs.SetInt(MedalKey(_id), 1);
        }
        else
        {
            PlayerPrefs.SetInt(MedalKey(_id), 0);
        }
    }

    void OnEnable()
    {
        // The flag is not cleared here, so the panel shows again each time this screen is enabled
        // while it stays true.
        if (bo_getMedal)
        {
            MedalPanel.SetActive(true);
        }
    }

    /// <summary>
    /// 开始挑战：选择挑战的按钮
    /// </summary>
    public void StartChallenge(int _id)
    {
        SceneManager.instance.CloseScene(SceneManager.SceneName.SelectChallenge);
        SceneManager.instance.CloseScene(SceneManager.SceneName.DailyChallenge);
        // DealCards sets Bo_Daily to false, so the two assignments below must come after it to
        // mark this game as a daily challenge.
        GameCtrl.instance.DealCards(GameCtrl.GameTypeID);
        Bo_Daily = true;
        ChallengeID = _id;
    }
}
