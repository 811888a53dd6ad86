/*
 * A settings row that shows or hides its Tick object to match the SetCtrl static flag picked by
 * DataType, and flips that flag on click. OnEnable and the end of Click both run Check, which
 * reads the flag and sets the tick. Most flags flip at once. ThreeCard, VegasMode and VegasTotal
 * instead hand a confirm action to MakeSureCtrl.Set and open the MakeSure scene. That action flips
 * the flag, closes the Set scene, sets GameCtrl.Bo_EasyGroup and deals again with the current
 * GameTypeID.
 */
using UnityEngine;

/// <summary>
/// 设置面板的显示与隐藏。
/// </summary>
public class SetData : MonoBehaviour
{

    public SetCtrl.SetData DataType;
    public GameObject Tick;
    public GameObject Hide;

    void OnEnable()
    {
        Check();
    }

    void Check()
    {
        // Each case passes its own SetCtrl value to Show; the bool flags turn Tick on when true.
        switch (DataType)
        {
            case SetCtrl.SetData.NoAdv:
                Show(SetCtrl.NoAdv);
                break;
            case SetCtrl.SetData.ThreeCard:
                Show(SetCtrl.ThreeCard);
                break;
            case SetCtrl.SetData.VegasMode:
                Show(SetCtrl.VegasMode);
                // The Vegas row also drives Hide, which is active exactly when Vegas mode is on.
                Hide.SetActive(SetCtrl.VegasMode);
                break;
            case SetCtrl.SetData.VegasTotal:
                Show(SetCtrl.VegasTotal);
                break;
            case SetCtrl.SetData.TimeMode:
                Show(SetCtrl.TimeMode);
                break;
            case SetCtrl.SetData.LeftHand:
                Show(SetCtrl.LeftHand);
                break;
            case SetCtrl.SetData.Music:
                Show(SetCtrl.Music);
                break;
            case SetCtrl.SetData.LanaguageID:
                Show(SetCtrl.LanaguageID);
                break;
            case SetCtrl.SetData.ShowTip:
                Show(SetCtrl.ShowTip);
                break;
            case SetCtrl.SetData.Push:
                Show(SetCtrl.Push);
                break;
        }
    }
    /// <summary>
    /// 显示与隐藏
    /// </summary>
    /// <param name="_switch"></param>
    void Show(bool _switch)
    {
        Tick.SetActive(_switch);
    }
    void Show(int _id)
    {
    }
    /// <summary>
    /// 点击打√的事件
    /// </summary>
    public void Click()
    {
        switch (DataType)
        {
            case SetCtrl.SetData.NoAdv:
                // Each flag that is reported gets its event before it is flipped.
                TJGA.Event("button_no_ads");
                SetCtrl.NoAdv = !SetCtrl.NoAdv;
                break;
            case SetCtrl.SetData.ThreeCard:
                TJGA.Event("button_three_cards");
                // The first callback runs on confirm and the second on continue. The flag is
                // flipped before the redeal starts, and Set is closed first.
                MakeSureCtrl.Set(() =>
                {
                    TJGA.Event("NEW_game");
                    SetCtrl.ThreeCard = !SetCtrl.ThreeCard;
                    SceneManager.instance.CloseScene(SceneManager.SceneName.Set);
                    GameCtrl.Bo_EasyGroup = true;
                    GameCtrl.instance.DealCards(GameCtrl.GameTypeID);
                }, () =>
                {
                    TJGA.Event("Continue_this_Council");
                });
                // The callbacks are registered before the MakeSure scene is opened.
                SceneManager.instance.OpenScene(SceneManager.SceneName.MakeSure);
                break;
            case SetCtrl.SetData.VegasMode:
                TJGA.Event("button_vagas");

                MakeSureCtrl.Set(() =>
                {
                    TJGA.Event("vagas_NEW_game");
                    SetCtrl.VegasMode = !SetCtrl.VegasMode;
                    SceneManager.instance.CloseScene(SceneManager.SceneName.Set);
                    GameCtrl.Bo_EasyGroup = true;
                    GameCtrl.instance.DealCards(GameCtrl.GameTypeID);
                }, () =>
                {
                    TJGA.Event("vagas_Continue_this_Council");
                });
                SceneManager.instance.OpenScene(SceneManager.SceneName.MakeSure);
                break;
            case SetCtrl.SetData.VegasTotal:

                // While Vegas mode is off, a click on this row does nothing but re-run Check:
                // there is no event and no dialog.
                if (SetCtrl.VegasMode)
                {

                    TJGA.Event("button_vagas_Accumulative");

                    MakeSureCtrl.Set(() =>
                    {
                        SetCtrl.VegasTotal = !SetCtrl.VegasTotal;
                        SceneManager.instance.CloseScene(SceneManager.SceneName.Set);
                        GameCtrl.Bo_EasyGroup = true;
                        GameCtrl.instance.DealCards(GameCtrl.GameTypeID);
                    }, null);
                    SceneManager.instance.OpenScene(SceneManager.SceneName.MakeSure);
                }
                break;
            case SetCtrl.SetData.TimeMode:
                TJGA.Event("button_time");
                SetCtrl.TimeMode = !SetCtrl.TimeMode;
                break;
            case SetCtrl.SetData.LeftHand:
                TJGA.Event("button_left_hand");
                SetCtrl.LeftHand = !SetCtrl.LeftHand;
                break;
            case SetCtrl.SetData.Music:
                TJGA.Event("button_music");
                SetCtrl.Music = !SetCtrl.Music;
                break;
            case SetCtrl.SetData.LanaguageID:
                // The language row only prints its current value and changes nothing.
                print(SetCtrl.LanaguageID);
                break;
            case SetCtrl.SetData.ShowTip:
                TJGA.Event("button_auto_prompt");
                SetCtrl.ShowTip = !SetCtrl.ShowTip;
                break;
            case SetCtrl.SetData.Push:
                // Push is the only direct toggle that reports no event.
                SetCtrl.Push = !SetCtrl.Push;
                break;
        }
        // The tick is refreshed right after the switch.
        Check();
    }
}
