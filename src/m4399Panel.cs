/*
 * SceneCtrl subclass whose Start and Update are empty, so it adds no behavior of its own.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class m4399Panel : SceneCtrl
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
