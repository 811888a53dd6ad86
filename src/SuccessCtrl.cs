/*
 * Runs the win screen. When the object is enabled, it scores the finished game, records medals and
 * reports, grants 10 gold and fills the result texts. It then picks which ad buttons and rate
 * panel to show from PlayerPrefs counters and ad flags. OpenScene fades the CanvasGroup in and
 * pops the board. Activating the object in OpenScene is what fires OnEnable. Close either deals
 * the next game or returns to the daily challenge. DoubleGold and FreeProp show rewarded ads, and
 * their reward callbacks grant a second 10 gold or one prop and hide their button.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


/// <summary>
/// 成功界面控制器
/// </summary>
public class SuccessCtrl : SceneCtrl
{
    /// <summary>
    /// 各种数据显示
    /// </summary>
    public Text[] ShowText;
    /// <summary>
    /// 奖杯显示
    /// </summary>
    public Transform GoldTran;
    /// <summary>
    /// 盘子显示隐藏
    /// </summary>
    public Transform BoardTran;

    public GameObject rateGo;
    public Button rateBtn;
    public Button rateCloseBtn;

    /// <summary>
    /// 双倍奖励按钮
    /// </summary>
    public GameObject[] Btns;
    /// <summary>
    /// 旁边的奖杯数量，双倍2，单倍1
    /// </summary>
    public Text GoldNumText;


    /// <summary>
    /// The rate button calls RateGame, hides the panel and stores "isgame" as "false". It calls
    /// WaitRateStart only while the saved RateState is 0; a missing key reads as 0. The close
    /// button only hides the panel.
    /// </summary>
    private void Awake()
    {
        rateBtn.onClick.AddListener(delegate ()
       {
           TJSDKBase.Instance.RateGame(BelviNia.Rate.RateApp.Channel.huawei);
           rateGo.SetActive(false);
           PlayerPrefs.SetString("isgame", "false");
           if (PlayerPrefs.GetInt("RateState")==0)
           {
               GameAddSet.instance.WaitRateStart();
           }
       });
        rateCloseBtn.onClick.AddListener(delegate ()
        {
            rateGo.SetActive(false);
        });
    }



    public override void OpenScene()
    {
        SoundManager.Play(0);
        // Killing running tweens first keeps an earlier fade from fighting the reset to alpha 0.
        CG.DOKill();
        CG.alpha = 0;
        // Activating here runs OnEnable before the fade tween is created. SetUpdate(true) lets the
        // fade run on unscaled time.
        gameObject.SetActive(true);
        CG.DOFade(1, 0.2f).SetEase(Ease.Linear).SetUpdate(true);
        BoardTran.localScale = Vector3.one * 0.6f;
        // The board starts at 0.6 scale and grows to 1 with an OutBack overshoot.
        BoardTran.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack);
    }


    void OnEnable()
    {
        SoundManager.Play(7);
        // Both game flags are cleared as soon as the win screen appears.
        GameCtrl.bo_start = false;
        GameCtrl.Bo_EasyGroup = false;
        if (!SetCtrl.VegasMode)
        {
            if (SetCtrl.TimeMode && (int)GameCtrl.GameTime > 0)
            {
                // Time bonus is 700000 divided by whole seconds played, e.g. 140 s adds 5000; a
                // game under one second gets none.
                GameCtrl.Score += 700000 / (int)GameCtrl.GameTime;
            }

            // Vegas wins skip the statistics and the record check, so only standard games count
            // there.
            StatisticsCtrl.ReFresh(true, (int)GameCtrl.GameTime, GameCtrl.Step, GameCtrl.Score);
            RecordCtrl.CheckRecord(GameCtrl.Score);
        }

        
        
        //每日挑战成功
        if (DailyChallengeCtrl.Bo_Daily)
        {
            // Only challenge IDs 1 to 3 set a medal, but any ID is still reported and counted.
            switch (DailyChallengeCtrl.ChallengeID)
            {
                case 1: DailyChallengeCtrl.Medal1 = true; break;
                case 2: DailyChallengeCtrl.Medal2 = true; break;
                case 3: DailyChallengeCtrl.Medal3 = true; break;
            }
            TJGA.FinishLevel("Level_Daily_challenge" + DailyChallengeCtrl.ChallengeID);
            TJGA.Event("finish_Daily_challenge" + DailyChallengeCtrl.ChallengeID);

            // The day's medal count, saved per challenge day, rises by one.
            DailyChallengeCtrl.MedalCount++;
            // The total rises only when the day's count reaches exactly 3. For example, a fourth
            // win that day makes 4 and adds nothing.
            if (DailyChallengeCtrl.MedalCount == 3)
            {
                DailyChallengeCtrl.MedalTotalCount++;
            }
        }
        else if (!SetCtrl.VegasMode)//新游戏成功(非Vagas模式)
        {
            // A non-daily Vegas win reports no finished level.
            if (GameCtrl.GameTypeID == 0)//新游戏成功
            {
                TJGA.FinishLevel("Level_New_game");
            }
            else//活动游戏成功
            {
                TJGA.FinishLevel("Level_Activity_game");
            }
        }

        // The texts are filled before the gold is added; the gold label is set to 10 separately.
        CheckData();
        ChampionshipCtrl.Gold += 10;
        GoldNumText.text = "10";
        //广告按钮显示（双倍/免费宝箱）
        if (DailyChallengeCtrl.Bo_Daily)
        {
            Btns[1].SetActive(false);
            // A missing counter reads as 0, so the free-prop button shows. At 10 or more it hides,
            // and Btns[0] re-centres to x 0. When a second button shows, Btns[0] moves to x -125.
            if (PlayerPrefs.GetInt("Count_GAME_Daily") < 10)
            {
                Btns[2].SetActive(true);
                Btns[0].transform.SetLocalPositionX(-125);
            }
            else
            {
                Btns[2].SetActive(false);
                Btns[0].transform.SetLocalPositionX(0);
            }
        }
        else
        {
            Btns[2].SetActive(false);
            if (PlayerPrefs.GetInt("Count_GAME_double") < 10)
            {
                Btns[1].SetActive(true);
                Btns[0].transform.SetLocalPositionX(-125);
            }
            else
            {
                Btns[1].SetActive(false);
                Btns[0].transform.SetLocalPositionX(0);
            }
        }

		//获得的分值动态动画
        GoldTran.DOScale(Vector3.one * 1.2f, 0.13f).ChangeStartValue(Vector3.one, -1).SetLoops(2, LoopType.Yoyo).SetDelay(0.5f);

        // The counter checks above decide the ad buttons; NoAdv still hides the double button, and
        // with ads closed neither ad button shows.
        if (TJCfg.adOpen)
        {
            // The rate panel opens only when GameManager.IsGame() is true and ads are on.
            if (GameManager.IsGame())
            {
                rateGo.SetActive(true);
            }

            Btns[1].SetActive(Btns[1].activeSelf && !SetCtrl.NoAdv);
        }
        else
        {
            Btns[1].SetActive(false);
            Btns[2].SetActive(false);
        }
    }

    /// <summary>
    /// 数据刷新
    /// </summary>
    void CheckData()
    {
        ShowText[0].text = GameCtrl.Step.ToString();
        // Whole seconds are shown as mm:ss; for example, 125 s shows "02:05".
        ShowText[1].text = ((int)GameCtrl.GameTime / 60).ToString("00") + ":" + ((int)GameCtrl.GameTime % 60).ToString("00");
        if (SetCtrl.VegasMode)
        {
            ShowText[2].text = GameCtrl.VegasScore.ToString();
        }
        else
        {
            ShowText[2].text = GameCtrl.Score.ToString();
        }
        ShowText[3].text = "--";
        // The best score is read per GameCtrl.Draw value and shows 0 when none is saved.
        ShowText[4].text = PlayerPrefs.GetInt("MaxScore" + GameCtrl.Draw, 0).ToString();
    }

    /// <summary>
    /// 确认按钮：SC_Gui_0
    /// </summary>
    public void Close()
    {
        SoundManager.Play(6);
        TJGA.Event("OK");
        SceneManager.instance.CloseScene(SceneManager.SceneName.Success);

        // A normal win deals a fresh game of the same type. A daily win marks the medal as pending
        // and returns to the challenge screen.
        if (!DailyChallengeCtrl.Bo_Daily)//如果不是每日挑战
        {
            GameCtrl.instance.DealCards(GameCtrl.GameTypeID);
        }
        else//如果是每日挑战
        {
            DailyChallengeCtrl.bo_getMedal = true;
            SceneManager.instance.OpenScene(SceneManager.SceneName.DailyChallenge);
        }

        //弹出插屏
        if (!SetCtrl.NoAdv)
        {
            //Interstitial插页
            TJAds.ShowNormal(new TJAds.Param());
        }
    }
    /// <summary>
    /// 双倍奖励按钮
    /// </summary>
    public void DoubleGold()
    {
        // When Shop1Chance is 0, the button does nothing.
        if (ShopCtrl.Shop1Chance == 0)
        {
            return;
        }

        TJAds.Param param = new TJAds.Param();
        param.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
         {
             // On reward, the button hides and Btns[0] re-centres. Both counters drop by one, and
             // another 10 gold brings the label to 20.
             Btns[0].transform.SetLocalPositionX(0);
             Btns[1].SetActive(false);
             ShopCtrl.Shop1Chance--;
             GameManager.ADTimes--;
             ChampionshipCtrl.Gold += 10;
             GoldNumText.text = "20";
             GoldTran.DOScale(Vector3.one * 1.2f, 0.13f).ChangeStartValue(Vector3.one, -1).SetLoops(2, LoopType.Yoyo).SetDelay(0.2f);
         });
        param.cbi.Add(TJ.DevKit.EventType.不发奖励, () =>
        {
        });
        param.cbi.Add(TJ.DevKit.EventType.没有广告, () =>
        {
        });
        TJAds.ShowReward(param);
    }
    /// <summary>
    /// 免费道具
    /// </summary>
    public void FreeProp()
    {
        // The event is sent before the ad plays, whatever the outcome.
        TJGA.Event("finish_Daily_AD" + DailyChallengeCtrl.ChallengeID);
        TJAds.Param param = new TJAds.Param();
        param.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
        {
            Btns[0].transform.SetLocalPositionX(0);
            Btns[2].SetActive(false);

            // The reward adds one prop and opens the Tip scene with the message.
            ChampionshipCtrl.PropNum++;

            SceneManager.instance.OpenScene(SceneManager.SceneName.Tip);
            TipCtrl.instance.Set("恭喜获得魔法棒x1");
        });
        param.cbi.Add(TJ.DevKit.EventType.不发奖励, () =>
        {
        });
        param.cbi.Add(TJ.DevKit.EventType.没有广告, () =>
        {
        });
        TJAds.ShowReward(param);
    }
}
