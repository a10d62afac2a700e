/*
 * Handles a tap on a dialog or navigation button. The press starts a shrink-and-regrow animation
 * and a click sound. After a fixed 0.2 s wait, the action matching button_ID runs. The animation
 * does not gate the action; ClickEffect only restores the scale. Dialog buttons update the
 * GameManager found in Start and re-enable zoom on the Zoom_Button object by message. Navigation
 * buttons load scenes by build index.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HA_OptionsButton_Handler : MonoBehaviour
{
	private Transform thisTransform;
	public string button_ID;
	public int nJigsawLevel;
	public GameObject parentWindowGameObject;
	private GameManager gameManager;
	public AudioClip soundClick;
	public Transform soundSource;
	public bool clickEffect;

	public HA_OptionsButton_Handler ()
	{
		this.clickEffect = true;
	}

	public virtual void Start ()
	{
		// Continue and both ad buttons write to gameManager, so they need a GameManager in the
		// scene. If none is found, only an error is logged.
		gameManager = (GameManager)UnityEngine.Object.FindObjectOfType (typeof(GameManager));
		if (!gameManager) {
			Debug.LogError ("Error Code 3");
		}
		thisTransform = transform;
	}

	public virtual IEnumerator OnMouseDown ()
	{
		StartCoroutine_Auto (ClickEffect ());
		if (soundSource && soundSource.GetComponent<AudioSource> ()) {
			soundSource.GetComponent<AudioSource> ().PlayOneShot (soundClick);
		}
		// The action waits this fixed time, whatever the state of the scale animation.
		yield return new WaitForSeconds (0.2f);
		TriggerButtonActions ();
	}

	public virtual void TriggerButtonActions ()
	{
		if (button_ID.Equals ("Continue")) {
			gameManager.SetTriggeredAction (TriggeredAction.None);
			parentWindowGameObject.SetActive (false);
			gameManager.dialogDisplayStatus = 0;			
			// Zoom is re-enabled by string name, so renaming the Zoom_Button object, its component
			// or the method fails only at run time.
			GameObject.Find ("Zoom_Button").GetComponent ("Zoom_Button_Handler").SendMessage ("EnableZoomFunction");
		} else if (button_ID.Equals ("Restart")) {
			//  need to unpause it before reloading			
			Time.timeScale = 1;			
			Application.LoadLevel (Application.loadedLevel);
		} else if (button_ID.Equals ("Main")) {
			Application.LoadLevel (2);
		} else if (button_ID.Equals ("AdMenu_Yes")) {
			gameManager.dialogDisplayStatus = 0;
			gameManager.adsCount = 0;
			parentWindowGameObject.SetActive (false);			
			GameObject.Find ("AdMobObject").GetComponent ("admob_script").SendMessage ("ShowIntersitialAd");
			GameObject.Find ("Zoom_Button").GetComponent ("Zoom_Button_Handler").SendMessage ("EnableZoomFunction");
		} else if (button_ID.Equals ("AdMenu_No")) {
			gameManager.dialogDisplayStatus = 0;
			gameManager.SetTriggeredAction (TriggeredAction.None);
			parentWindowGameObject.SetActive (false);			
			GameObject.Find ("Zoom_Button").GetComponent ("Zoom_Button_Handler").SendMessage ("EnableZoomFunction");
		} else if (button_ID.Equals ("HOG")) {
			// Scenes below 22 and from 23 to 49 and from 51 to 83 advance by one. 22 jumps to 45
			// and 50 jumps to 77. 84 opens an external store page and returns to scene 1. Higher
			// scenes do nothing.
			if (Application.loadedLevel < 22)
				Application.LoadLevel (Application.loadedLevel + 1);
			else if (Application.loadedLevel < 50) {
				if (Application.loadedLevel == 22)
					Application.LoadLevel (45);
				else
					Application.LoadLevel (Application.loadedLevel + 1);
			} else if (Application.loadedLevel < 84) {
				if (Application.loadedLevel == 50)
					Application.LoadLevel (77);
				else
					Application.LoadLevel (Application.loadedLevel + 1);
			} else if (Application.loadedLevel == 84) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.nextgame");
				Application.LoadLevel (1);
			}
		} else if (button_ID.Equals ("UnblockMe")) {
			Application.LoadLevel (23);
		} else if (button_ID.Equals ("Jigsaw")) {
			// Scenes under 23 jump ahead 22, so 10 loads 32. Any other scene loads nothing.
			if (Application.loadedLevel < 23)
				Application.LoadLevel (Application.loadedLevel + 22);
		}
	}

	public virtual IEnumerator ClickEffect ()
	{
		Vector3 initScale = thisTransform.localScale;
		thisTransform.localScale = initScale * 0.8f;

		while (thisTransform.localScale.x < (initScale.x * 1.0f)) {

			// Growth is an absolute 1 unit per second on x, with y copied from x. From 0.8 of a
			// unit scale, regrowth takes about 0.2 s, and the last assignment restores the exact
			// start scale.
			yield return new WaitForFixedUpdate ();
			Vector3 scale = thisTransform.localScale;
			scale.x = thisTransform.localScale.x + (1f * Time.deltaTime);
			thisTransform.localScale = scale;
			scale = thisTransform.localScale;
			scale.y = thisTransform.localScale.x;
			thisTransform.localScale = scale;
		}

		thisTransform.localScale = initScale;
	}

	public virtual void Main ()
	{
	}
}
