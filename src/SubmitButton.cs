/*
 * Handles the rating dialog's buttons: after a click sound, a scale pop and a 0.4 s wait, buttonID
 * decides what happens. ID 0 opens a store page only when Star4 is active and then closes the
 * dialog; ID 1 closes it and opens another page; ID 2 closes it and quits. Any other ID only plays
 * the effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[Serializable]
public class SubmitButton : MonoBehaviour
{
	public GameObject RateUsDialog;
	public GameObject Star4;
	public AudioClip soundClick;
	public Transform soundSource;
	public int buttonID;
	/// <summary>
	/// Cached in Start; ClickEffect reads it.
	/// </summary>
	private Transform thisTransform;

	public virtual void Start() {
		thisTransform = GetComponent<Transform>();
	}

	public virtual System.Collections.IEnumerator OnMouseDown() {
		if (soundSource && soundSource.GetComponent<AudioSource>()){
			soundSource.GetComponent<AudioSource>().PlayOneShot(soundClick);
		}
		StartCoroutine(ClickEffect());
		yield return new WaitForSeconds(0.4f);
		if (buttonID == 0){
			if (Star4.activeSelf){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.mansion");
			}
			RateUsDialog.SetActive(false);
		}
		else {
			if (buttonID == 1){
				RateUsDialog.SetActive(false);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvilix.mansion2");
			}
			else {
				if (buttonID == 2){
					RateUsDialog.SetActive(false);
					Application.Quit();
				}
			}
		}
	}

	/// <summary>
	/// Pops to 1.2×, then shrinks x by 1 unit per second on each fixed step and copies x into y,
	/// until the scale is within 1.01×. From scale 1 this takes about 0.19 s, well inside the 0.4 s
	/// wait.
	/// </summary>
	public virtual System.Collections.IEnumerator ClickEffect() {
		var initScale = thisTransform.localScale;
		thisTransform.localScale = initScale * 1.2f;
		while (thisTransform.localScale.x > initScale.x * 1.01f){
			yield return new WaitForFixedUpdate();
			thisTransform.localScale = new Vector3(thisTransform.localScale.x - 1 * Time.deltaTime, thisTransform.localScale.y, thisTransform.localScale.z);
			thisTransform.localScale = new Vector3(thisTransform.localScale.x, thisTransform.localScale.x, thisTransform.localScale.z);
		}
		thisTransform.localScale = initScale;
	}

	public virtual void Main() {
	}
}
