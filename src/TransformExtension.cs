/*
 * Sets only the local x position, keeping y and z.
 */
using System;
using UnityEngine;

public static class TransformExtension
{
	public static void SetLocalPositionX(this Transform transform, float x)
	{
		transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
	}
}
