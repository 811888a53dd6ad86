using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GiftPackageCtrl : MonoBehaviour
{
	private void Awake()
	{
		this.promptText.text = "请在下方输入兑换码";
	}

	private void OnEnable()
	{
		this.promptText.text = "请在下方输入兑换码";
	}

	private void OnDisable()
	{
		this.inputField.text = string.Empty;
	}

	public void CheckPassword()
	{
		string text = this.inputField.text;
		if (!text.Contains("AHXDZJL") && !text.Contains("RHvschainA") && !text.Contains("RHvschainB"))
		{
			base.StartCoroutine(this.PromitText("兑换码错误！"));
			return;
		}
		string key;
		string text2;
		if (text.Contains("AHXDZJL"))
		{
			key = "1";
			text2 = text.Replace("AHXDZJL", string.Empty);
		}
		else if (text.Contains("RHvschainA"))
		{
			key = "2";
			text2 = text.Replace("RHvschainA", string.Empty);
		}
		else if (text.Contains("RHvschainB"))
		{
			key = "3";
			text2 = text.Replace("RHvschainB", string.Empty);
		}
		else
		{
			key = string.Empty;
			text2 = string.Empty;
		}
		int num;
		try
		{
			num = int.Parse(text2);
		}
		catch (Exception ex)
		{
			base.StartCoroutine(this.PromitText("兑换码错误！"));
			Debug.Log("兑换码数字错误" + ex);
			return;
		}
		if (num >= 1 && num <= 5000)
		{
			string text3 = key;
			if (text3 != null)
			{
				if (!(text3 == "1"))
				{
					if (!(text3 == "2"))
					{
						if (!(text3 == "3"))
						{
							base.StartCoroutine(this.PromitText("兑换码错误！"));
						}
						else if (!GameManager.IsGiftPackage(key + "1"))
						{
							ChampionshipCtrl.PropNum += 10;
							PlayerPrefs.SetInt("OwnTheme7", 0);
							GameManager.SetGiftPackage("31", "true");
							base.StartCoroutine(this.ShowInfo("恭喜,领取成功"));
						}
						else
						{
							base.StartCoroutine(this.ShowInfo("你已经兑换过了"));
						}
					}
					else if (!GameManager.IsGiftPackage(key + "1"))
					{
						ChampionshipCtrl.Gold += 500;
						ChampionshipCtrl.PropNum += 10;
						GameManager.SetGiftPackage("21", "true");
						base.StartCoroutine(this.ShowInfo("恭喜，领取成功"));
					}
					else
					{
						base.StartCoroutine(this.ShowInfo("你已经兑换过了"));
					}
				}
				else if (!GameManager.IsGiftPackage(key + "1"))
				{
					ChampionshipCtrl.Gold += 500;
					ChampionshipCtrl.PropNum += 10;
					GameManager.SetGiftPackage("11", "true");
					base.StartCoroutine(this.ShowInfo("恭喜，领取成功"));
				}
				else
				{
					base.StartCoroutine(this.ShowInfo("你已经兑换过了"));
				}
			}
			return;
		}
		base.StartCoroutine(this.PromitText("兑换码错误！"));
	}

	private IEnumerator PromitText(string str)
	{
		this.promptText.text = str;
		yield return new WaitForSeconds(1f);
		this.promptText.text = "请在下方输入兑换码";
		yield break;
	}

	private IEnumerator ShowInfo(string str)
	{
		this.infiText.text = str;
		yield return new WaitForSeconds(2f);
		this.infiText.text = "请在下方输入兑换码";
		yield break;
	}

	public void CLosePanel()
	{
		base.gameObject.SetActive(false);
	}

	public Text promptText;

	public InputField inputField;

	public Text infiText;
}
