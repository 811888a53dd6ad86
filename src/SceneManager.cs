/*
 * Opens and closes the screens held in Scenes, indexed by SceneName value. SceneList keeps the
 * open names with the newest last.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理：打开与关闭各个界面
/// </summary>
public class SceneManager : MonoBehaviour
{
    public static SceneManager instance;

    public enum SceneName
    {
        Set,
        Success,
        Tip,
        MakeSure,
        DailyChallenge,
        SelectChallenge,
        Theme = 14,
        DefineTheme = 15,
    }

    /// <summary>
    /// 各个界面，按SceneName排列
    /// </summary>
    public SceneCtrl[] Scenes;

    /// <summary>
    /// 已打开的界面，最新的在最后
    /// </summary>
    public static List<SceneName> SceneList = new List<SceneName>();

    /// <summary>
    /// 上一次打开界面时最上层的界面
    /// </summary>
    public static SceneName LastScene;

    private void Awake()
    {
        instance = this;
        // SceneList is static, so it is cleared here when the manager wakes, so that a reloaded
        // scene starts with none open.
        SceneList.Clear();
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void OpenScene(SceneName _name)
    {
        if (SceneList.Count > 0)
        {
            LastScene = SceneList[SceneList.Count - 1];
        }
        // Remove then Add moves an already open screen to the top without duplicating it. With
        // [Set, Tip], opening Set records LastScene = Tip and leaves [Tip, Set].
        SceneList.Remove(_name);
        SceneList.Add(_name);
        Scenes[(int)_name].OpenScene();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void CloseScene(SceneName _name)
    {
        // Removing a name that is not open does nothing, but the screen is still deactivated.
        SceneList.Remove(_name);
        Scenes[(int)_name].CloseScene();
    }
}
