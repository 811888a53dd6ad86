/*
 * After Play.Start, each test calls the registries, a channel's payment class or the Apple and
 * push bridges directly, checking the Java or native calls they log and the answers they return. A
 * channel's Pay logs a call in that channel's own form, with the price reshaped as it wants, and
 * its callback is answered later: false after a frame with no answer, true when
 * TJSDKBase.Instance.OnPayResult reports success. Purchases reported that way, such as a Huawei
 * restore, are granted to the game's counters.
 */
using System;
using BelviNia.EvviTec.Pay;
using BelviNia.LANLANIA;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The registries, channel payments and iOS bridges, called as the SDK and the game call them.
/// </summary>
public class SdkTests
{
    [Fact]
    public void RegistriesLoadAndCloneWhatTheyWereGiven()
    {
        Play.Start();
        GameObject go = new GameObject("Registries");
        // The object stays inactive while keys and assets are filled in, and is activated before
        // PrefabManager.Init is called.
        go.SetActive(false);
        Sprite sprite = new Sprite();
        SpriteManager sprites = go.AddComponent<SpriteManager>();
        sprites.keys = new string[] { "Card/Back.png" };
        sprites.sprites = new Sprite[] { sprite };
        GameObject card = new GameObject("Card");
        card.AddComponent<Text>().text = "K♠";
        PrefabManager prefabs = go.AddComponent<PrefabManager>();
        prefabs.keys = new string[] { "Card.prefab" };
        prefabs.prefabs = new GameObject[] { card };
        go.SetActive(true);
        prefabs.Init();

        Assert.Same(sprite, SpriteManager.Load("Card/Back.png"));
        Assert.Contains(sprite, SpriteManager.GetAll());
        Assert.Equal(new GameObject[] { card }, PrefabManager.GetAll());
        // New takes the name without .prefab and returns a copy with its own Text component
        // holding the same text.
        GameObject copy = PrefabManager.New("Card");
        Assert.NotSame(card, copy);
        Assert.Equal("K♠", copy.GetComponent<Text>().text);
        Assert.NotSame(card.GetComponent<Text>(), copy.GetComponent<Text>());
    }

    /// <summary>
    /// The same price of 6 reaches Java as 6, 6.00, 600 or 60 depending on the channel.
    /// </summary>
    [Theory]
    [InlineData(typeof(XiaomiPay), "com.mi.pay.Main.pay(6)")]
    [InlineData(typeof(ZhuoyiPay), "com.zhuoyi.pay.Main.pay(600, 500金币, 金币)")]
    [InlineData(typeof(OppoPay), "currentActivity.pay(600, 500金币, 金币)")]
    [InlineData(typeof(PapaPay), "currentActivity.pay(6.00, 500金币, 金币)")]
    [InlineData(typeof(SamsungPay), "currentActivity.pay(600, 500金币)")]
    [InlineData(typeof(SougouPay), "currentActivity.pay(6, 500金币, 金币)")]
    [InlineData(typeof(VivoPay), "currentActivity.pay(6.00, 500金币, 金币)")]
    [InlineData(typeof(YYBPay), "currentActivity.pay(60, 500金币, 金币)")]
    [InlineData(typeof(MiguPay), "com.migu.Main.pay(2, 6)")]
    [InlineData(typeof(DownjoyPay), "com.downjoy.pay.Main.pay(6)")]
    [InlineData(typeof(M4399Pay), "com.m4399.pay.Main.pay(6, 500金币)")]
    [InlineData(typeof(HuaweiPay), "currentActivity.pay(6, 500金币, 金币)")]
    public void ChannelPayReachesJavaInItsFormAndTheAnswerReachesTheCallback(Type channel, string javaCall)
    {
        Play.Start();
        PayBase pay = (PayBase)Activator.CreateInstance(channel);
        TJSDKBase.Instance.Pay = pay;
        pay.Init(new string[] { "1", "2", "3", "4", "5", "6", "7" });
        bool paid = true;
        pay.Pay("6", "500金币", "金币", delegate (bool result)
        {
            paid = result;
        });
        Assert.Contains(javaCall, Play.Logged());
        // After a frame with no answer from Java, the callback has been given false.
        Engine.Frame(null);
        Assert.False(paid);

        pay.Pay("6", "500金币", "金币", delegate (bool result)
        {
            paid = result;
        });
        // This result reaches the callback as paid and logs the purchase with its price.
        TJSDKBase.Instance.OnPayResult("0|order1");
        Assert.True(paid);
        Assert.Matches("TJSDK: paid 6(.00)? for 500金币", Play.Logged());
    }

    [Theory]
    [InlineData(typeof(QihooPay))]
    [InlineData(typeof(ZhuoyiPay))]
    [InlineData(typeof(OppoPay))]
    [InlineData(typeof(SamsungPay))]
    public void ChannelPayInCentsKeepsEveryCent(Type channel)
    {
        Play.Start();
        PayBase pay = (PayBase)Activator.CreateInstance(channel);
        pay.Init(new string[] { "1", "2", "3", "4", "5", "6", "7" });
        // 1.05 must reach Java as exactly 105 cents, and a null callback is accepted.
        pay.Pay("1.05", "500金币", "金币", null);
        Assert.Contains(".pay(105, 500金币", Play.Logged());
    }

    [Fact]
    public void ChannelLoginSwitchExitAndHuaweiRestore()
    {
        Play.Start();
        QihooPay qihoo = new QihooPay();
        // Qihoo logs in during Init, needing no arguments, and forwards switch and exit to the
        // activity.
        qihoo.Init(new string[0]);
        qihoo.OnSwitchAccount();
        qihoo.OnExitGame();
        string logged = Play.Logged();
        Assert.Contains("currentActivity.doSdkLogin()", logged);
        Assert.Contains("currentActivity.doSdkSwitchAccount()", logged);
        Assert.Contains("currentActivity.doSdkQuit()", logged);
        X7Pay x7 = new X7Pay();
        // X7Pay's login only logs a message, while its exit quits the application.
        x7.OnLoginGame();
        x7.OnExitGame();
        logged = Play.Logged();
        Assert.Contains("请重载 OnLoginGame 方法", logged);
        Assert.Contains("Application.Quit", logged);

        HuaweiPay huawei = new HuaweiPay();
        TJSDKBase.Instance.Pay = huawei;
        huawei.Init(new string[] { "1", "2", "3", "4", "5", "6", "7" });
        Assert.Contains("currentActivity.loginGame()", Play.Logged());
        // Restoring the 特惠礼包 pack grants 200 gold, 5 props and 5 change cards, then asks Java to
        // drop request7 from its cache.
        TJSDKBase.Instance.OnPayResult("restore|特惠礼包|request7");
        Assert.Equal(200, ChampionshipCtrl.Gold);
        Assert.Equal(5, ChampionshipCtrl.PropNum);
        Assert.Equal(5, GameManager.ChangeCardsNum);
        Assert.Contains("currentActivity.removeCacheRequestId(request7)", Play.Logged());
    }

    [Fact]
    public void ApplePayAnswersUnpaidAndRemindersReachTheNativePlugin()
    {
        Play.Start();
        string good = null;
        bool paid = true;
        // Pay answers before returning with the product id and false; RestorePay answers with an
        // empty id and false.
        ApplePay.Instance.Pay("gold500", delegate (string id, bool flag)
        {
            good = id;
            paid = flag;
        });
        Assert.Equal("gold500", good);
        Assert.False(paid);
        ApplePay.Instance.RestorePay(delegate (string id, bool flag)
        {
            good = id;
            paid = flag;
        });
        Assert.Equal("", good);
        Assert.False(paid);

        // These calls need only not throw.
        LocalPush.Instance.RegisterLocalNotification(3600, "每日挑战");
        LocalPush.Instance.CancelLocalNotification();
    }
}
