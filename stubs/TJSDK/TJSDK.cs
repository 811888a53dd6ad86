// Stand-in for the game's TJ SDK (ads, billing and analytics), compiled with the game. Ads are
// watched to the end, the store answers unpaid, analytics are logged.
using System;
using System.Collections.Generic;
using BelviNia.EvviTec.Pay;
using BelviNia.Rate;
using UnityEngine;

namespace TJ.DevKit
{
    public enum EventType
    {
        曝光,
        结束,
        发放奖励,
        不发奖励,
        没有广告
    }

    /// <summary>
    /// The callbacks that a request's caller registers, one for each event.
    /// </summary>
    public class CallbackList
    {
        private Dictionary<EventType, Delegate> callbacks = new Dictionary<EventType, Delegate>();

        public void Add(EventType type, Action callback)
        {
            callbacks[type] = callback;
        }

        public void Add<T>(EventType type, Action<T> callback)
        {
            callbacks[type] = callback;
        }

        internal void Raise(EventType type)
        {
            Delegate callback;
            if (callbacks.TryGetValue(type, out callback))
            {
                ((Action)callback)();
            }
        }

        internal void Raise<T>(EventType type, T value)
        {
            Delegate callback;
            if (callbacks.TryGetValue(type, out callback))
            {
                ((Action<T>)callback)(value);
            }
        }
    }
}

namespace TJ.DM
{
    public class Product
    {
        public static Product _解锁所有主题 = new Product("解锁所有主题");

        public string name;

        public Product(string name)
        {
            this.name = name;
        }
    }
}

public class TJCfg
{
    public static bool adOpen = true;
}

public class TJGA
{
    public static void Event(string name)
    {
        Debug.Log("TJGA: event " + name);
    }

    public static void FinishLevel(string name)
    {
        Debug.Log("TJGA: finish level " + name);
    }
}

public class TJAds
{
    public static bool freeAd = true;

    public class Param
    {
        public TJ.DevKit.CallbackList cbi = new TJ.DevKit.CallbackList();
    }

    public static void ShowNormal(Param param)
    {
        Debug.Log("TJAds: interstitial shown");
        param.cbi.Raise(TJ.DevKit.EventType.曝光);
    }

    public static void ShowReward(Param param)
    {
        Debug.Log("TJAds: rewarded ad watched to the end");
        param.cbi.Raise(TJ.DevKit.EventType.发放奖励);
    }

    public static void RemoveBanner()
    {
        Debug.Log("TJAds: banner removed");
    }
}

public class TJIap
{
    /// <summary>
    /// Orders paid but not yet consumed: none, unless a test puts one here.
    /// </summary>
    public static List<Param> unconsumed = new List<Param>();

    public class Param
    {
        public TJ.DM.Product product;
        public TJ.DevKit.CallbackList cbi = new TJ.DevKit.CallbackList();
    }

    /// <summary>
    /// The store answers unpaid.
    /// </summary>
    public static void Purchase(Param param)
    {
        Debug.Log("TJIap: purchase of " + param.product.name + " not paid");
        param.cbi.Raise(TJ.DevKit.EventType.不发奖励);
    }

    public static void QueryAll(Param param)
    {
        param.cbi.Raise<List<Param>>(TJ.DevKit.EventType.结束, new List<Param>(unconsumed));
    }

    public static void Consume(Param param)
    {
        Debug.Log("TJIap: order of " + param.product.name + " consumed");
        unconsumed.Remove(param);
    }
}

/// <summary>
/// The SDK's object "TJSDK": it hands the channel's answers to the PayBase that the channel set up.
/// </summary>
public class TJSDKBase : MonoBehaviour
{
    private static TJSDKBase instance;

    public PayBase Pay;

    public static TJSDKBase Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("TJSDK").AddComponent<TJSDKBase>();
            }
            return instance;
        }
    }

    public void OnPayResult(string result)
    {
        Pay.OnPayResult(result);
    }

    public void OnPayReciever(string result)
    {
        Pay.OnPayResult(result);
    }

    public void RemoveAd()
    {
        Debug.Log("TJSDK: ads removed");
    }

    public void AnalyzePay(string moneyAmount, string productName)
    {
        Debug.Log("TJSDK: paid " + moneyAmount + " for " + productName);
    }

    public void RateGame(RateApp.Channel channel)
    {
        Debug.Log("TJSDK: rate the game on " + channel);
    }
}
