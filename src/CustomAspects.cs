/*
 * Serializable settings pairing an aspect ratio with a camera size and the position and scale of a
 * main scene, a top bar and a bottom bar.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomAspects
{
	public Vector2 aspect;
	public float cameraSize;
	public Vector3 mainScenePosition;
	public Vector3 mainSceneScale;
	public Vector3 topBarPosition;
	public Vector3 topBarScale;
	public Vector3 botBarPosition;
	public Vector3 botBarScale;

	/// <summary>
	/// Defaults describe 16:9 at camera size 5, with every element at the origin and at unit scale.
	/// </summary>
	public CustomAspects ()
	{
		this.aspect = new Vector2(16f, 9f);
		this.cameraSize = 5f;
		this.mainScenePosition = new Vector3(0f, 0f, 0f);
		this.mainSceneScale = new Vector3(1f, 1f, 1f);
		this.topBarPosition = new Vector3(0f, 0f, 0f);
		this.topBarScale = new Vector3(1f, 1f, 1f);
		this.botBarPosition = new Vector3(0f, 0f, 0f);
		this.botBarScale = new Vector3(1f, 1f, 1f);
	}
}
