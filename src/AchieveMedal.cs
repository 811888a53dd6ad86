/*
 * Plays a medal-award animation whenever the object is enabled. The medal pops in, then flies to
 * the target while shrinking, and after that the progress bar fills from the previous medal count
 * to the current one, out of three. At the end the object disables itself. OnDisable then returns
 * to the challenge selection scene unless the count has reached three.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchieveMedal : MonoBehaviour
{
	private void OnEnable()
	{
		DailyChallengeCtrl.bo_getMedal = false;
		this.Medal.gameObject.SetActive(true);
		// The bar starts at the count before this medal, so with MedalCount 2 it starts at 1/3 and
		// the later tween fills it to 2/3.
		this.progressValue = (DailyChallengeCtrl.MedalCount - 1) / 3f;
		this.Progress.fillAmount = this.progressValue;
		this.Black.color = new Color32(0, 0, 0, 100);
		this.Medal.transform.localScale = Vector3.zero;
		this.Medal.transform.localPosition = new Vector3(0f, 143f, 0f);
		this.Medal.transform.DOScale(Vector3.one * 1f, 0.5f).SetEase(Ease.OutBack);
		this.Black.DOFade(0f, 0.2f).SetEase(Ease.Linear).SetDelay(1f);
		this.Medal.transform.DOMove(this.target.position, 0.5f, false).SetDelay(1f);
		this.Medal.transform.DOScale(Vector3.one * 0.37f, 0.5f).SetDelay(1f).OnComplete(delegate
		{
			this.Medal.gameObject.SetActive(false);
			this.MedalIcon.transform.DOScale(Vector3.one, 0.2f).ChangeStartValue(Vector3.one * 0.8f, -1f).SetEase(Ease.OutBack);
			DOTween.To(() => this.progressValue, delegate (float x)
			{
				this.progressValue = x;
			}, DailyChallengeCtrl.MedalCount / 3f, 1f).OnUpdate(delegate
			{
				this.Progress.fillAmount = this.progressValue;
			}).OnComplete(delegate
			{
				base.gameObject.SetActive(false);
			});
		});
	}

	private void OnDisable()
	{
		if (DailyChallengeCtrl.MedalCount == 3)
		{
			return;
		}
		SceneManager.instance.OpenScene(SceneManager.SceneName.SelectChallenge);
	}

	public Image Black;

	public Image Progress;

	public Image MedalIcon;

	public Transform Medal;

	public Transform target;

	private float progressValue;
}
