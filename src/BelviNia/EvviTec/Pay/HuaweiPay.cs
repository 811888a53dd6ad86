/*
 * Drives a Java payment layer through the Unity activity. Init takes the current activity, passes
 * seven keys and logs in at once, while Pay is inherited unchanged. OnPayResult replaces the base
 * parser so that successful and restored purchases also clear a cached request id on the Java
 * side. Restored purchases are granted here by product name, through the game's static gold, prop,
 * card, ad-flag and theme-pref stores.
 */
using BelviNia.Tools;
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class HuaweiPay : PayBase
    {
        public override void Init(string[] key)
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                // The activity object stays in jo after the UnityPlayer class handle is disposed,
                // and every later call goes to it.
                jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            // Needs at least seven keys. Login starts right after init, so callers need no
            // separate login step.
            jo.Call("init", key[0], key[1], key[2], key[3], key[4], key[5], key[6]);
            OnLoginGame();
        }

        public override void OnLoginGame()
        {
            jo.Call("loginGame");
        }

        /// <summary>
        /// Account switching maps to the Java "showfloat" call instead of the base error log.
        /// </summary>
        public override void OnSwitchAccount()
        {
            jo.Call("showfloat");
        }

        public override void OnPayResult(string result)
        {
            // Fields are split on '|'. Field 0 is the status and field 1 the request id on
            // success. For "restore", field 1 is the product name and field 2 the request id, so
            // "restore|250金币|abc" grants 250 gold and clears "abc".
            string[] results = result.Split('|');
            if ("0" == results[0])
            {
                TJLog("支付成功");

                // A success string must carry a second field, or indexing results[1] throws before
                // the callback runs.
                jo.Call("removeCacheRequestId", results[1]);

                if (payCallBack != null)
                {
                    payCallBack(true);
                    // Cleared after one call so a repeated result cannot reach the same caller
                    // twice.
                    payCallBack = null;
                }
                // Uses the amount and name saved by the most recent Pay call.
                TJSDKBase.Instance.AnalyzePay(mMoneyAmount, mProductName);
            }
            else if ("1" == results[0])
            {
                TJLog("支付失败");
                if (payCallBack != null)
                {
                    payCallBack(false);
                    payCallBack = null;
                }
            }
            else if ("-1" == results[0])
            {
                TJLog("支付取消");
                if (payCallBack != null)
                {
                    payCallBack(false);
                    payCallBack = null;
                }
            }
            else if (results[0] == "restore")
            {
                // Restores touch neither payCallBack nor analytics. Each known name grants its
                // goods and then clears results[2], while an unknown name leaves the cached id in
                // place. This first name only logs and clears.
                if (results[1] == "20钻石")
                {
                    TJLog("恢复购买：" + results[1]);
                    jo.Call("removeCacheRequestId", results[2]);
                }
                if (results[1] == "250金币")
                {
                    ChampionshipCtrl.Gold += 250;
                    jo.Call("removeCacheRequestId", results[2]);
                }
                if (results[1] == "特惠礼包")
                {
                    ChampionshipCtrl.Gold += 200;
                    ChampionshipCtrl.PropNum += 5;
                    GameManager.ChangeCardsNum += 5;
                    jo.Call("removeCacheRequestId", results[2]);
                }
                if (results[1] == "500金币")
                {
                    ChampionshipCtrl.Gold += 500;
                    jo.Call("removeCacheRequestId", results[2]);
                }
                if (results[1] == "1000金币")
                {
                    // This and the later ad-related branches share four steps: set the no-ads
                    // flag, drop the banner, remove ads through the SDK base, and clear freeAd.
                    SetCtrl.NoAdv = true;
                    TJAds.RemoveBanner();
                    TJSDKBase.Instance.RemoveAd();
                    TJAds.freeAd = false;
                    ChampionshipCtrl.Gold += 1000;
                    jo.Call("removeCacheRequestId", results[2]);
                }
                if (results[1] == "去除广告")
                {
                    SetCtrl.NoAdv = true;
                    TJAds.RemoveBanner();
                    TJSDKBase.Instance.RemoveAd();
                    TJAds.freeAd = false;
                    jo.Call("removeCacheRequestId", results[2]);
                }
                if (results[1] == "解锁所有主题")
                {
                    SetCtrl.NoAdv = true;
                    TJAds.RemoveBanner();
                    TJSDKBase.Instance.RemoveAd();
                    TJAds.freeAd = false;
                    // Writes 0 to the unlock-all key and to each theme slot from 2 to ThemeCount,
                    // plus front and back slots up to FrontCount. With ThemeCount 5 and FrontCount
                    // 3, that is OwnTheme2..5 and OwnFront/OwnBack2..3.
                    PlayerPrefs.SetInt("UnlockAllTheme", 0);
                    for (int i = 2; i <= ThemeCtrl.ThemeCount; i++)
                    {
                        PlayerPrefs.SetInt("OwnTheme" + i, 0);
                        if (i <= ThemeCtrl.FrontCount)
                        {
                            PlayerPrefs.SetInt("OwnFront" + i, 0);
                            PlayerPrefs.SetInt("OwnBack" + i, 0);
                        }
                    }

                    // Switching an open theme screen off and on runs its components' OnDisable and
                    // OnEnable after the prefs change. When both screens are listed, only Theme is
                    // refreshed.
                    if (SceneManager.SceneList.Contains(SceneManager.SceneName.Theme))
                    {
                        SceneManager.instance.Scenes[(int)SceneManager.SceneName.Theme].gameObject.SetActive(false);
                        SceneManager.instance.Scenes[(int)SceneManager.SceneName.Theme].gameObject.SetActive(true);
                    }
                    else if (SceneManager.SceneList.Contains(SceneManager.SceneName.DefineTheme))
                    {
                        SceneManager.instance.Scenes[(int)SceneManager.SceneName.DefineTheme].gameObject.SetActive(false);
                        SceneManager.instance.Scenes[(int)SceneManager.SceneName.DefineTheme].gameObject.SetActive(true);
                    }
                    jo.Call("removeCacheRequestId", results[2]);
                }
                if (results[1] == "道具礼包")
                {
                    SetCtrl.NoAdv = true;
                    TJAds.RemoveBanner();
                    TJSDKBase.Instance.RemoveAd();
                    TJAds.freeAd = false;
                    // Adds 12 to both props and change cards, on top of the ad removal.
                    ChampionshipCtrl.PropNum += 12;
                    GameManager.ChangeCardsNum += 12;
                    jo.Call("removeCacheRequestId", results[2]);
                }
                if (results[1] == "去除广告礼包")
                {
                    SetCtrl.NoAdv = true;
                    TJAds.RemoveBanner();
                    TJSDKBase.Instance.RemoveAd();
                    TJAds.freeAd = false;
                    SetCtrl.NoAdv = true;
                    ChampionshipCtrl.Gold += 1000;
                    jo.Call("removeCacheRequestId", results[2]);
                }
            }
        }
    }
}
