/*
 * Grants rewards for in-app purchases and for rating the game. On Start it queries all purchases
 * through TJIap; for each one returned, it applies the rewards that match its product name and
 * then consumes it. The rating reward is kept in the RateState preference, which is 1 while
 * waiting and 2 once paid, so a wait cut short by quitting is paid on the next Awake. The class
 * also holds coroutines that show TJAds ads, and the static tjmini flag limits the second ad to
 * one showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TJ.DevKit;
using TJPlatform;
using BelviNia.EvviTec.Tools;
using UnityEngine;

public class GameAddSet : MonoBehaviour
{
	private void Awake()
	{
		GameAddSet.instance = this;
		// RateState 1 means WaitRate began but never finished; paying here and setting 2 keeps the
		// reward from being granted twice.
		if (PlayerPrefs.GetInt("RateState") == 1)
		{
			ChampionshipCtrl.Gold += 500;
			ChampionshipCtrl.PropNum += 10;
			PlayerPrefs.SetInt("RateState", 2);
		}
	}

	public void WaitRateStart()
	{
		base.StartCoroutine("WaitRate");
	}

	private IEnumerator WaitRate()
	{
		PlayerPrefs.SetInt("RateState", 1);
		// Being a realtime wait, it lasts ten minutes whatever Time.timeScale is.
		yield return new WaitForSecondsRealtime(600f);
		ChampionshipCtrl.Gold += 500;
		ChampionshipCtrl.PropNum += 10;
		PlayerPrefs.SetInt("RateState", 2);
	}

	private void Start()
	{
		this.CheckLoseOrder();
	}

	private IEnumerator ShowTJAp()
	{
		yield return new WaitForSeconds(3f);
		TJAds.Param param = new TJAds.Param();
		param.cbi.Add(TJ.DevKit.EventType.曝光, delegate
		{
			this.isInit = true;
			base.StartCoroutine("ShowTjap");
		});
		TJAds.ShowNormal(param);
	}

	public void CloseTj()
	{
		// Stopping by name only affects coroutines started with the same string, as ShowTjap is.
		base.StopCoroutine("ShowTjap");
	}

	private IEnumerator ShowTjap()
	{
		yield return new WaitForSeconds(0.5f);
		// tjmini becomes 1 only in the ad's exposure callback, so once an ad has been seen, later
		// calls show nothing.
		if (GameAddSet.tjmini == 0)
		{
			TJAds.Param param = new TJAds.Param();
			param.cbi.Add(TJ.DevKit.EventType.曝光, delegate
			{
				GameAddSet.tjmini = 1;
			});
			TJAds.ShowNormal(param);
		}
	}

	private void CheckLoseOrder()
	{
		TJIap.Param param = new TJIap.Param();
		param.cbi.Add<List<TJIap.Param>>(TJ.DevKit.EventType.结束, delegate (List<TJIap.Param> list)
		{
			foreach (TJIap.Param item in list)
			{
				// Items with a missing product or name skip the TJIap.Consume call below, so they
				// stay unconsumed.
				if (item.product == null)
				{
					Debug.Log("item.product == null");
					continue;
				}
				if (item.product.name == null)
				{
					Debug.Log("item.product.name == null");
					continue;
				}
				// These checks are separate ifs, not else-ifs; each name adds its own gold, props
				// or card changes, and several of them also turn ads off.
				if (item.product.name.Equals("500金币"))
				{
					TJGA.Event("gold_500");
					ChampionshipCtrl.Gold += 500;
					TJTools.Instance.ShowToast("恭喜获得500金币");
				}
				if (item.product.name.Equals("250金币"))
				{
					TJGA.Event("gold_250");
					ChampionshipCtrl.Gold += 250;
					TJTools.Instance.ShowToast("恭喜获得250金币");
				}
				if (item.product.name.Equals("1000金币"))
				{
					SetCtrl.NoAdv = true;
					TJAds.RemoveBanner();
					TJSDKBase.Instance.RemoveAd();
					TJAds.freeAd = false;
					TJGA.Event("gold_1000");
					ChampionshipCtrl.Gold += 1000;
					SceneManager.instance.OpenScene(SceneManager.SceneName.Tip);
					TJTools.Instance.ShowToast("恭喜获得1000金币");
				}
				if (item.product.name.Equals("特惠礼包"))
				{
					ChampionshipCtrl.Gold += 200;
					ChampionshipCtrl.PropNum += 5;
					GameManager.ChangeCardsNum += 5;
					TJTools.Instance.ShowToast("恭喜获得200金币\n5个魔法棒\n5个洗牌道具");
					TJGA.Event("Special_package");
				}
				if (item.product.name.Equals("道具礼包"))
				{
					SetCtrl.NoAdv = true;
					TJAds.RemoveBanner();
					TJSDKBase.Instance.RemoveAd();
					TJAds.freeAd = false;
					ChampionshipCtrl.PropNum += 12;
					GameManager.ChangeCardsNum += 12;
					TJTools.Instance.ShowToast("12个魔法棒\n12个洗牌道具");
					TJGA.Event("Item_Package");
				}
				if (item.product.name.Equals("去除广告礼包"))
				{
					SetCtrl.NoAdv = true;
					TJAds.RemoveBanner();
					TJSDKBase.Instance.RemoveAd();
					TJAds.freeAd = false;
					SetCtrl.NoAdv = true;
					ChampionshipCtrl.Gold += 1000;
					TJTools.Instance.ShowToast("恭喜获得1000金币\n您已去除广告");
					TJGA.Event("NoAdspackage");
				}
				if (item.product.name.Equals("解锁所有主题"))
				{
					SetCtrl.NoAdv = true;
					TJAds.RemoveBanner();
					TJSDKBase.Instance.RemoveAd();
					TJAds.freeAd = false;
					// Writes 0 to every OwnTheme key from 2 to ThemeCount, and to the front and
					// back keys only up to FrontCount; key 1 is never written.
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
					// Toggling an open theme scene off and on reruns its enable handlers, so it
					// redraws with the new ownership.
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
					TJGA.Event("Unclock");
					TJTools.Instance.ShowToast("恭喜您解锁了所有主题");
				}
				if (item.product.name.Equals("去除广告"))
				{
					SetCtrl.NoAdv = true;
					TJAds.freeAd = false;
					TJAds.RemoveBanner();
					TJSDKBase.Instance.RemoveAd();
				}
				// Reached for every item whose product has a name, whether or not the name
				// matched.
				TJIap.Consume(item);
			}
		});
		TJIap.QueryAll(param);
	}

	public static int tjmini;

	public bool isInit;

	public static GameAddSet instance = null;
}
