/*
 * Acts as a clickable tile: a press plays a click sound, pulses the tile's own scale, and after
 * functionDelay seconds opens a store page chosen by AppNumber. Start caches the transform that
 * AnimationEffect and ClickEffect scale, so it must run before either effect starts. Both effects
 * copy x into y on each step, so they assume the tile's x and y scales start out equal.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[Serializable]
public class MoreAppsScript : MonoBehaviour
{
	private Transform thisTransform;
	/// <summary>
	/// Values 1 to 8 each open one fixed page; any other value opens nothing.
	/// </summary>
	public int AppNumber;
	/// <summary>
	/// Seconds between the click and opening the page, which lets the click pulse show first.
	/// </summary>
	public float functionDelay;
	public AudioClip soundClick;
	public Transform soundSource;
	/// <summary>
	/// When true, the click shrinks the tile to 0.9× and grows it back, instead of popping it to
	/// 1.2× and shrinking it.
	/// </summary>
	public bool reverseClickEffect;

	public virtual void Start() {
		thisTransform = GetComponent<Transform>();
	}

	/// <summary>
	/// Slow pulse: grows x by 0.04 per second up to 1.06× the start scale, shrinks back to 1.01×,
	/// then snaps to the start scale. From scale 1 this takes about 1.5 s up and 1.25 s down.
	/// </summary>
	public virtual System.Collections.IEnumerator AnimationEffect() {
		var initScale = thisTransform.localScale;
		while (thisTransform.localScale.x < initScale.x * 1.06f){
			yield return new WaitForFixedUpdate();
			thisTransform.localScale = new Vector3(thisTransform.localScale.x + 0.04f * Time.deltaTime, thisTransform.localScale.y, thisTransform.localScale.z);
			thisTransform.localScale = new Vector3(thisTransform.localScale.x, thisTransform.localScale.x, thisTransform.localScale.z);
		}
		while (thisTransform.localScale.x > initScale.x * 1.01f){
			yield return new WaitForFixedUpdate();
			thisTransform.localScale = new Vector3(thisTransform.localScale.x - 0.04f * Time.deltaTime, thisTransform.localScale.y, thisTransform.localScale.z);
			thisTransform.localScale = new Vector3(thisTransform.localScale.x, thisTransform.localScale.x, thisTransform.localScale.z);
		}
		thisTransform.localScale = initScale;
	}

	/// <summary>
	/// Unity runs an OnMouseDown that returns IEnumerator as a coroutine, so the wait does not
	/// stall the frame. The sound plays only when soundSource carries an AudioSource.
	/// </summary>
	public virtual System.Collections.IEnumerator OnMouseDown() {
		if (soundSource && soundSource.GetComponent<AudioSource>()){
			soundSource.GetComponent<AudioSource>().PlayOneShot(soundClick);
		}
		StartCoroutine(ClickEffect());
		yield return new WaitForSeconds(functionDelay);
		// The checks for 1 and 2 form one chain and the checks for 3 to 8 form another; any given
		// AppNumber matches at most one URL.
		if (AppNumber == 1){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.supermarket");
		}
		else {
			if (AppNumber == 2){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.kitchen");
			}
		}
		if (AppNumber == 3){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.kidsplayroom");
		}
		else {
			if (AppNumber == 4){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.livingroom");
			}
			else {
				if (AppNumber == 5){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.gardensecrets");
				}
				else {
					if (AppNumber == 6){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.mansion2");
					}
					else {
						if (AppNumber == 7){
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.mansion3");
						}
						else {
							if (AppNumber == 8){
								Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.hidden3in1");
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Both branches change the scale by 1 unit per second on each fixed step and finish by
	/// restoring the exact start scale. From scale 1, the normal pop lasts about 0.19 s and the
	/// reversed one about 0.1 s.
	/// </summary>
	public virtual System.Collections.IEnumerator ClickEffect() {
		var initScale = thisTransform.localScale;
		if (!reverseClickEffect){
			thisTransform.localScale = initScale * 1.2f;
			while (thisTransform.localScale.x > initScale.x * 1.01f){
				yield return new WaitForFixedUpdate();
				thisTransform.localScale = new Vector3(thisTransform.localScale.x - 1 * Time.deltaTime, thisTransform.localScale.y, thisTransform.localScale.z);
				thisTransform.localScale = new Vector3(thisTransform.localScale.x, thisTransform.localScale.x, thisTransform.localScale.z);
			}
		}
		else {
			thisTransform.localScale = initScale * 0.9f;
			while (thisTransform.localScale.x < initScale.x * 1f){
				yield return new WaitForFixedUpdate();
				thisTransform.localScale = new Vector3(thisTransform.localScale.x + 1 * Time.deltaTime, thisTransform.localScale.y, thisTransform.localScale.z);
				thisTransform.localScale = new Vector3(thisTransform.localScale.x, thisTransform.localScale.x, thisTransform.localScale.z);
			}
		}
		thisTransform.localScale = initScale;
	}

	public virtual void Main() {
	}
}
