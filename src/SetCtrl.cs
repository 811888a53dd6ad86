/*
 * Stores each on/off setting in PlayerPrefs as 1 or 0 under the enum member's name, so the
 * ThreeCard switch lives under the key "ThreeCard", and a missing key reads as off. Music and
 * LanaguageID do not use these switches: sound goes through SoundManager, and the language is a
 * read-only number.
 */
using UnityEngine;

/// <summary>
/// 设置界面与各项设置，开关都存在PlayerPrefs中，初始为关
/// </summary>
public class SetCtrl : SceneCtrl
{
    /// <summary>
    /// The member names are used as PlayerPrefs keys and as the names of the rows Scene.Load
    /// builds. Renaming one loses its stored value and changes that row's name.
    /// </summary>
    public enum SetData
    {
        NoAdv,
        ThreeCard,
        VegasMode,
        VegasTotal,
        TimeMode,
        LeftHand,
        Music,
        LanaguageID,
        ShowTip,
        Push,
    }

    /// <summary>
    /// 去除广告
    /// </summary>
    public static bool NoAdv
    {
        get
        {
            return GetSwitch(SetData.NoAdv);
        }
        set
        {
            SaveSwitch(SetData.NoAdv, value);
        }
    }

    /// <summary>
    /// 每次翻三张
    /// </summary>
    public static bool ThreeCard
    {
        get
        {
            // DealCards reads this only when it deals, so changing it during a game affects the
            // next deal.
            return GetSwitch(SetData.ThreeCard);
        }
        set
        {
            SaveSwitch(SetData.ThreeCard, value);
        }
    }

    /// <summary>
    /// 维加斯模式
    /// </summary>
    public static bool VegasMode
    {
        get
        {
            return GetSwitch(SetData.VegasMode);
        }
        set
        {
            SaveSwitch(SetData.VegasMode, value);
        }
    }

    /// <summary>
    /// 维加斯累计
    /// </summary>
    public static bool VegasTotal
    {
        get
        {
            // DealCards reads this to decide whether the Vegas score carries over or restarts at
            // -52.
            return GetSwitch(SetData.VegasTotal);
        }
        set
        {
            SaveSwitch(SetData.VegasTotal, value);
        }
    }

    /// <summary>
    /// 计时模式
    /// </summary>
    public static bool TimeMode
    {
        get
        {
            return GetSwitch(SetData.TimeMode);
        }
        set
        {
            SaveSwitch(SetData.TimeMode, value);
        }
    }

    /// <summary>
    /// 左手模式
    /// </summary>
    public static bool LeftHand
    {
        get
        {
            return GetSwitch(SetData.LeftHand);
        }
        set
        {
            SaveSwitch(SetData.LeftHand, value);
        }
    }

    /// <summary>
    /// 声音，即SoundManager的声音开关
    /// </summary>
    public static bool Music
    {
        get
        {
            return SoundManager.SoundState;
        }
        set
        {
            SoundManager.SoundState = value;
        }
    }

    /// <summary>
    /// 语言，0为中文，1为英文
    /// </summary>
    public static int LanaguageID
    {
        get
        {
            // LanguageCtrl uses this number as a column index, and 0 selects the Chinese column.
            return PlayerPrefs.GetInt(SetData.LanaguageID.ToString(), 0);
        }
    }

    /// <summary>
    /// 自动提示
    /// </summary>
    public static bool ShowTip
    {
        get
        {
            // CheckTip logs a hint only while this is on.
            return GetSwitch(SetData.ShowTip);
        }
        set
        {
            SaveSwitch(SetData.ShowTip, value);
        }
    }

    /// <summary>
    /// 推送
    /// </summary>
    public static bool Push
    {
        get
        {
            return GetSwitch(SetData.Push);
        }
        set
        {
            SaveSwitch(SetData.Push, value);
        }
    }

    static bool GetSwitch(SetData _data)
    {
        // Any stored value other than 1, including a missing key, reads as off.
        return PlayerPrefs.GetInt(_data.ToString(), 0) == 1;
    }

    static void SaveSwitch(SetData _data, bool _switch)
    {
        if (_switch)
        {
            PlayerPrefs.SetInt(_data.ToString(), 1);
        }
        else
        {
            PlayerPrefs.SetInt(_data.ToString(), 0);
        }
    }
}
