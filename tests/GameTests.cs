/*
 * Every test reaches the scene through Play.Start or Play.Load and drives it with text commands,
 * then checks saved PlayerPrefs, the controllers' static fields, what named scene objects show and
 * what was logged. Prefs saved after the start but before a screen opens are read by that screen
 * as it opens. State kept outside PlayerPrefs, such as TJCfg.adOpen or TJIap.unconsumed, is shared
 * by all tests, so a test that changes it restores it itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's screens and rules, each played through the scene as a player clicks.
/// </summary>
public class GameTests
{
    [Fact]
    public void SettingsShowSavedValuesAndClicksFlipThem()
    {
        Play.Start();
        // Set reads LeftHand as on; Music is ticked on a fresh install while NoAdv is not.
        PlayerPrefs.SetInt("LeftHand", 1);
        Play.Do("open Set");
        Assert.True(Play.Shown("LeftHandTick"));
        Assert.True(Play.Shown("MusicTick"));
        Assert.False(Play.Shown("NoAdvTick"));

        // One click each flips all six settings, and turning Music off also drops
        // AudioListener.volume to 0.
        Play.Do("click NoAdv", "click TimeMode", "click LeftHand", "click Music", "click ShowTip", "click Push");
        Assert.True(SetCtrl.NoAdv && SetCtrl.TimeMode && SetCtrl.ShowTip && SetCtrl.Push);
        Assert.False(SetCtrl.LeftHand || SetCtrl.Music);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Play.Shown("NoAdvTick"));
        Assert.False(Play.Shown("LeftHandTick"));
        Assert.False(Play.Shown("MusicTick"));
    }

    [Fact]
    public void GameModesChangeOnlyOnSureAndDealAnew()
    {
        Play.Start();
        // A draw-mode change asks first: ThreeCard opens MakeSure, and Cancel leaves the setting
        // off with Set still open.
        Play.Do("open Set", "click ThreeCard");
        Assert.True(Play.IsOpen(SceneManager.SceneName.MakeSure));
        Play.Do("click Cancel");
        Assert.False(SetCtrl.ThreeCard);
        Assert.True(Play.IsOpen(SceneManager.SceneName.Set));

        Play.Do("click ThreeCard", "click Sure");
        Assert.True(SetCtrl.ThreeCard);
        Assert.Equal(3, GameCtrl.Draw);
        Assert.False(Play.IsOpen(SceneManager.SceneName.Set));

        Play.Do("open Set");
        // The VegasTotal toggle appears only after Vegas mode is confirmed; confirming it sets the
        // Vegas score to -104.
        Assert.False(Play.Shown("VegasTotal"));
        Play.Do("click VegasMode", "click Sure", "open Set");
        Assert.True(Play.Shown("VegasTotal"));
        Play.Do("click VegasTotal", "click Sure");
        Assert.True(SetCtrl.VegasTotal);
        Assert.Equal(-104, GameCtrl.VegasScore);
    }

    [Fact]
    public void WinScreenGivesTimeBonusGoldAndSavesRecords()
    {
        Play.Start();
        // After 100.5 seconds the clock shows 01:40 and BestTime saves 100, so the half second is
        // dropped; the first win is counted, 10 gold paid and bo_start cleared.
        PlayerPrefs.SetInt("TimeMode", 1);
        Play.Do("wait 100.5", "open Success");
        Assert.Equal("7000", Play.Text("Score"));
        Assert.Equal("01:40", Play.Text("Time"));
        Assert.Equal("7000", Play.Text("Best"));
        Assert.Equal(7000, PlayerPrefs.GetInt("MaxScore1"));
        Assert.Equal(1, PlayerPrefs.GetInt("WinCount"));
        Assert.Equal(100, PlayerPrefs.GetInt("BestTime"));
        Assert.Equal(10, ChampionshipCtrl.Gold);
        Assert.Equal("10", Play.Text("GoldNum"));
        Assert.True(Play.Shown("Double"));
        Assert.True(Play.Shown("Rate"));
        Assert.False(GameCtrl.bo_start);
    }

    [Fact]
    public void WinScreenAdButtonsFollowTheCounters()
    {
        Play.Start();
        // Count_GAME_double at 10 hides both ad buttons on a normal win, and NoAdv alone also
        // hides Double.
        PlayerPrefs.SetInt("Count_GAME_double", 10);
        Play.Do("open Success");
        Assert.False(Play.Shown("Double"));
        Assert.False(Play.Shown("FreeProp"));
        PlayerPrefs.SetInt("Count_GAME_double", 0);
        PlayerPrefs.SetInt("NoAdv", 1);
        Play.Do("close Success", "open Success");
        Assert.False(Play.Shown("Double"));

        // A daily win offers FreeProp rather than Double, until Count_GAME_Daily reaches 10.
        Play.Do("close Success", "open SelectChallenge", "click Challenge1", "open Success");
        Assert.True(Play.Shown("FreeProp"));
        Assert.False(Play.Shown("Double"));
        PlayerPrefs.SetInt("Count_GAME_Daily", 10);
        Play.Do("close Success", "open Success");
        Assert.False(Play.Shown("FreeProp"));

        PlayerPrefs.SetInt("Count_GAME_Daily", 0);
        // The finally block restores adOpen even when an assertion fails.
        TJCfg.adOpen = false;
        try
        {
            Play.Do("close Success", "open Success");
            Assert.False(Play.Shown("FreeProp"));
            Assert.False(Play.Shown("Double"));
        }
        finally
        {
            TJCfg.adOpen = true;
        }
    }

    [Fact]
    public void TimedWinUnderOneSecondGetsNoBonus()
    {
        Play.Start();
        // An instant timed win logs no error, scores 0 and still pays the base 10 gold.
        PlayerPrefs.SetInt("TimeMode", 1);
        Play.Do("open Success");
        Assert.DoesNotContain("Error", Play.Logged());
        Assert.Equal("0", Play.Text("Score"));
        Assert.Equal("10", Play.Text("GoldNum"));
        Assert.True(Play.Shown("Double"));
    }

    [Fact]
    public void WinScreenOkDealsAgainOrShowsTheMedal()
    {
        Play.Start();
        // Discards the start's output so only what OK logs is checked.
        Play.Logged();
        // A normal win's OK deals again and shows an interstitial; with NoAdv and a daily win
        // there is no ad and the daily screen opens with the medal.
        Play.Do("open Success", "click OK");
        string logged = Play.Logged();
        Assert.Contains("Deal:", logged);
        Assert.Contains("interstitial", logged);
        Assert.True(GameCtrl.bo_start);

        PlayerPrefs.SetInt("NoAdv", 1);
        Play.Do("open SelectChallenge", "click Challenge1", "open Success", "click OK");
        logged = Play.Logged();
        Assert.DoesNotContain("interstitial", logged);
        Assert.True(Play.IsOpen(SceneManager.SceneName.DailyChallenge));
        Assert.True(Play.Shown("AchieveMedal"));
    }

    [Fact]
    public void DoubleRewardSpendsAChanceAndNeedsOne()
    {
        Play.Start();
        // Double spends one of ten chances, turning 10 gold into 20; with no chance left the next
        // win's 10 stays undoubled, so gold goes from 20 to 30.
        Play.Do("open Success", "click Double");
        Assert.Equal(20, ChampionshipCtrl.Gold);
        Assert.Equal("20", Play.Text("GoldNum"));
        Assert.Equal(9, ShopCtrl.Shop1Chance);
        Assert.False(Play.Shown("Double"));

        ShopCtrl.Shop1Chance = 0;
        Play.Do("close Success", "open Success", "click Double");
        Assert.Equal(30, ChampionshipCtrl.Gold);
        Assert.Equal("10", Play.Text("GoldNum"));
    }

    [Fact]
    public void FreePropOnADailyWinAddsAPropAndShowsTheTip()
    {
        Play.Start();
        // FreeProp adds one prop, hides its button and opens Tip with the message.
        Play.Do("open SelectChallenge", "click Challenge1", "open Success", "click FreeProp");
        Assert.Equal(1, ChampionshipCtrl.PropNum);
        Assert.False(Play.Shown("FreeProp"));
        Assert.True(Play.IsOpen(SceneManager.SceneName.Tip));
        Assert.Equal("恭喜获得魔法棒x1", Play.Text("TipText"));
    }

    [Fact]
    public void DailyMedalFillsTheBarThenOpensTheSelectScreen()
    {
        Play.Start();
        // Picking a challenge sets Bo_Daily and closes the daily screen; the win marks Medal2 and
        // counts one medal.
        Play.Do("open DailyChallenge", "open SelectChallenge", "click Challenge2");
        Assert.True(DailyChallengeCtrl.Bo_Daily);
        Assert.False(Play.IsOpen(SceneManager.SceneName.DailyChallenge));
        Play.Do("open Success");
        Assert.True(DailyChallengeCtrl.Medal2);
        Assert.Equal(1, DailyChallengeCtrl.MedalCount);
        // The bar starts empty after OK and in three seconds fills to 1/3, one of the day's three
        // medals, then the medal hides and the select screen opens.
        Play.Do("click OK");
        Assert.Equal(0f, Scene.Get("Progress").GetComponent<UnityEngine.UI.Image>().fillAmount);
        Play.Do("wait 3");
        Assert.False(Play.Shown("AchieveMedal"));
        Assert.Equal(1f / 3f, Scene.Get("Progress").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
        Assert.True(Play.IsOpen(SceneManager.SceneName.SelectChallenge));

        // The third medal of the day counts the day and opens nothing more.
        DailyChallengeCtrl.MedalCount = 2;
        // With MedalCount forced to 2, this win is the third without playing two more.
        Play.Do("click Challenge3", "open Success", "click OK", "wait 3");
        Assert.Equal(3, DailyChallengeCtrl.MedalCount);
        Assert.Equal(1, DailyChallengeCtrl.MedalTotalCount);
        Assert.False(Play.IsOpen(SceneManager.SceneName.SelectChallenge));
    }

    [Fact]
    public void RatingRewardsOnceAfterTheWaitOrAtTheNextStart()
    {
        Play.Start();
        // The rating reward needs more than 600 seconds: none at 599, then 500 gold and 10 props
        // at 600.1, giving 510 with the win's 10.
        Play.Do("open Success", "click RateBtn");
        Assert.False(Play.Shown("Rate"));
        Play.Do("wait 599");
        Assert.Equal(10, ChampionshipCtrl.Gold);
        Play.Do("wait 1.1");
        Assert.Equal(510, ChampionshipCtrl.Gold);
        Assert.Equal(10, ChampionshipCtrl.PropNum);
        // The new win adds its 10 and keeps Rate hidden, and the reload pays no second reward, so
        // gold is 520.
        Play.Do("close Success", "open Success");
        Assert.False(Play.Shown("Rate"));
        Play.Load();
        Assert.Equal(520, ChampionshipCtrl.Gold);

        Play.Start();
        // Reloading after only 10 seconds pays the reward once at the start instead.
        Play.Do("open Success", "click RateBtn", "wait 10");
        Play.Load();
        Assert.Equal(510, ChampionshipCtrl.Gold);
        Assert.Equal(10, ChampionshipCtrl.PropNum);
    }

    [Fact]
    public void UnconsumedOrdersAreGrantedAndConsumedAtStart()
    {
        // An order with no product stays in TJIap.unconsumed; the gold and pack orders are granted
        // at start, the pack giving 12 props, 12 change cards and NoAdv, then removed.
        TJIap.Param lost = new TJIap.Param();
        TJIap.unconsumed.Add(lost);
        TJIap.Param gold = new TJIap.Param();
        gold.product = new TJ.DM.Product("500金币");
        TJIap.Param props = new TJIap.Param();
        props.product = new TJ.DM.Product("道具礼包");
        TJIap.unconsumed.Add(gold);
        TJIap.unconsumed.Add(props);
        Play.Start();
        Assert.Equal(500, ChampionshipCtrl.Gold);
        Assert.Equal(12, ChampionshipCtrl.PropNum);
        Assert.Equal(12, GameManager.ChangeCardsNum);
        Assert.True(SetCtrl.NoAdv);
        Assert.Same(lost, Assert.Single(TJIap.unconsumed));
        TJIap.unconsumed.Clear();
    }

    [Fact]
    public void GiftCodesGrantOnceAndRefuseBadCodes()
    {
        Play.Start();
        // The first code pays 500 gold and 10 props, another AHXDZJL code is refused as already
        // redeemed, and an RHvschain code still pays 10 props and theme 7.
        Play.Do("open Set", "click Gift", "type Code AHXDZJL12", "click Redeem");
        Assert.Equal(500, ChampionshipCtrl.Gold);
        Assert.Equal(10, ChampionshipCtrl.PropNum);
        Assert.Equal("恭喜，领取成功", Play.Text("Info"));
        Play.Do("type Code AHXDZJL99", "click Redeem");
        Assert.Equal("你已经兑换过了", Play.Text("Info"));
        Play.Do("type Code RHvschainB7", "click Redeem");
        Assert.Equal(20, ChampionshipCtrl.PropNum);
        Assert.True(PlayerPrefs.HasKey("OwnTheme7"));

        // Bad codes show an error prompt that returns to the normal prompt one second later, and
        // pay nothing.
        Play.Do("type Code AHXDZJL", "click Redeem");
        Assert.Equal("兑换码错误！", Play.Text("Prompt"));
        Play.Do("wait 1");
        Assert.Equal("请在下方输入兑换码", Play.Text("Prompt"));
        Play.Do("type Code RHvschainA5001", "click Redeem");
        Assert.Equal("兑换码错误！", Play.Text("Prompt"));
        Play.Do("wait 1", "type Code HELLO", "click Redeem");
        Assert.Equal("兑换码错误！", Play.Text("Prompt"));
        Assert.Equal(500, ChampionshipCtrl.Gold);
    }

    [Fact]
    public void ThemeScreenFadesOverTheLastSceneAndChoosesOwnedThemes()
    {
        Play.Start();
        // A stored OwnTheme5, even at 0, lets Theme5 be chosen below.
        PlayerPrefs.SetInt("ShowTip", 1);
        PlayerPrefs.SetInt("OwnTheme5", 0);
        // One second after Theme opens, the Set screen under it is at alpha 0; closing Theme
        // restores it and, with ShowTip on, logs a tip.
        Play.Do("open Set", "open Theme", "wait 1");
        Assert.Equal(0f, Scene.Get("Set").GetComponent<CanvasGroup>().alpha);
        Assert.True(Play.Shown("BGPage"));
        Play.Do("click FrontTab");
        Assert.True(Play.Shown("FrontPage"));
        Assert.False(Play.Shown("BGPage"));
        Play.Logged();
        Play.Do("click ThemeClose");
        Assert.Equal(1f, Scene.Get("Set").GetComponent<CanvasGroup>().alpha);
        Assert.Contains("Tip: ", Play.Logged());

        Play.Do("open Theme", "wait 1");
        Assert.True(Play.Shown("FrontPage"));
        // Theme3 leaves the theme at 1, while Theme5 sets only the background, front and back
        // staying 2, and moves the Choose marker onto it.
        Play.Do("click BGTab", "click Theme3");
        Assert.Equal(1, ThemeCtrl.CurrentThemeID);
        Play.Do("click Theme5");
        Assert.Equal(5, ThemeCtrl.BGThemeID);
        Assert.Equal(2, ThemeCtrl.FrontThemeID);
        Assert.Equal(2, ThemeCtrl.BackThemeID);
        Assert.Equal(Scene.Get("Theme5").transform.position, Scene.Get("Choose").transform.position);

        // UnlockAll writes no OwnTheme2 key when clicked.
        Play.Do("click UnlockAll");
        Assert.False(PlayerPrefs.HasKey("OwnTheme2"));
    }

    [Fact]
    public void TipIsLocalisedThenFormattedAndSureCloses()
    {
        Play.Start();
        // LanaguageID 1 gives the English tip; Set then formats its own text with its arguments.
        PlayerPrefs.SetInt("LanaguageID", 1);
        Play.Do("open SelectChallenge", "click Challenge1", "open Success", "click FreeProp");
        Assert.Equal("Magic wand x1 received", Play.Text("TipText"));
        TipCtrl.instance.Set("{0} left", 3);
        Assert.Equal("3 left", Play.Text("TipText"));
        Play.Do("click TipSure");
        Assert.False(Play.IsOpen(SceneManager.SceneName.Tip));
    }

    [Fact]
    public void BackgroundShowsTheSavedThemeAtStart()
    {
        // The theme is set after the prefs are cleared and before the load, and the background
        // loads its sprite by path.
        PlayerPrefs.DeleteAll();
        ThemeCtrl.CurrentThemeID = 7;
        Play.Load();
        Assert.Equal("Theme/BackGround/7.png", Scene.Get("BackGround").GetComponent<UnityEngine.UI.Image>().sprite.name);
    }

    [Fact]
    public void SoundsPlayByNumberAtTheirVolumeAndMute()
    {
        Play.Start();
        Assert.Contains("plays BGM (volume 1, loop True)", Play.Logged());
        // BGMAS is private and static, so reflection reads it to check that MusicState off mutes
        // it.
        AudioSource bgm = (AudioSource)typeof(SoundManager).GetField("BGMAS", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        SoundManager.MusicState = false;
        Assert.Equal(0f, bgm.volume);
        // SoundValue 5 plays the gong at volume 0.5; with Music off in Set, a win logs no sound.
        SoundManager.SoundValue = 5;
        Play.Do("open Success");
        Assert.Contains("plays gong (volume 0.5", Play.Logged());
        Play.Do("click OK", "open Set", "click Music");
        Assert.Equal(0f, AudioListener.volume);
        Play.Logged();
        Play.Do("close Set", "open Success");
        Assert.DoesNotContain("plays", Play.Logged());
    }

    [Fact]
    public void DealFillsTheBoardAndTipFindsALegalMove()
    {
        Play.Start();
        GameCtrl board = GameCtrl.instance;
        // Pile i holds i + 1 cards with i face down; those 28 and the 24 in stock are 52 distinct
        // numbers.
        List<int> cards = new List<int>(board.Stock);
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(i + 1, board.Piles[i].Count);
            Assert.Equal(i, board.FaceDown[i]);
            cards.AddRange(board.Piles[i]);
        }
        Assert.Equal(24, board.Stock.Count);
        Assert.Equal(52, new HashSet<int>(cards).Count);

        // 0 to 12 are the spades A to K, 13 to 25 the hearts.
        board.CheckTip();
        Assert.DoesNotContain("Tip:", Play.Logged());
        PlayerPrefs.SetInt("ShowTip", 1);
        // 18 is the 6♥ and 6 the 7♠ in the first pile, so the tip numbers piles from 1.
        SetPiles(board, 6, 31, 18);
        board.CheckTip();
        Assert.Contains("Tip: 6♥ -> pile 1", Play.Logged());
        // The A♥ (13) goes up although the 2♥ (14) lies on the board too.
        SetPiles(board, 14, 13);
        board.CheckTip();
        Assert.Contains("Tip: A♥ -> foundation", Play.Logged());
        // K♠ lies face up on a face-down card and the fourth pile is empty, so moving it is the
        // tip.
        SetPiles(board, 20, 4);
        board.Piles[2] = new List<int> { 1, 12 };
        board.FaceDown[2] = 1;
        board.CheckTip();
        Assert.Contains("Tip: K♠ -> pile 4", Play.Logged());
        // 8♥, 9♥ and 6♠ give no move between piles and no ace, so the tip falls back to the stock.
        SetPiles(board, 20, 21, 5);
        board.CheckTip();
        Assert.Contains("Tip: stock", Play.Logged());
    }

    // One face-up card a pile, the rest empty.
    static void SetPiles(GameCtrl board, params int[] tops)
    {
        for (int i = 0; i < 7; i++)
        {
            board.Piles[i] = new List<int>();
            board.FaceDown[i] = 0;
            if (i < tops.Length)
            {
                board.Piles[i].Add(tops[i]);
            }
        }
    }
}
