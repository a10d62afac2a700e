/*
 * Handles a tap on a dialog or navigation button. The press starts a shrink-and-regrow animation
 * and a click sound, and the button's action runs once the animation completes. The action is
 * picked by matching button_ID. It either hides parentWindowGameObject while resetting static
 * fields on Diff_HUD_Manager, or loads another scene by build index. The shared
 * dialogDisplayStatus it clears is the same flag Diff_WrongClicks checks before counting a miss.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Diff_OptionsButtonHandler : MonoBehaviour
{
	private Transform thisTransform;
	public string button_ID;
	public int nJigsawLevel;	
	public GameObject parentWindowGameObject;
	public float delay;	
	public AudioClip soundClick;
	public Transform soundSource;
	public bool clickEffect;

	public Diff_OptionsButtonHandler ()
	{
		this.delay = 0.5f;
		this.clickEffect = true;
	}

	public virtual void Start ()
	{
		thisTransform = transform;
	}

	/// <summary>
	/// Unity runs this as a coroutine on touch or click; the delay wait at the end does not gate
	/// the action, which fires from ClickEffect once the scale animation finishes, or at once
	/// when clickEffect is cleared.
	/// </summary>
	public virtual IEnumerator OnMouseDown ()
	{
		if (clickEffect) {
			StartCoroutine_Auto (ClickEffect ());
		} else {
			TriggerButtonActions ();
		}
		if (soundSource && soundSource.GetComponent<AudioSource> ()) {
			soundSource.GetComponent<AudioSource> ().PlayOneShot (soundClick);
		}
		yield return new WaitForSeconds (delay);
	}

	public virtual void TriggerButtonActions ()
	{
		// Putting dialogDisplayStatus back to 0 lets Diff_WrongClicks count missed taps again.
		if (button_ID.Equals ("Continue")) {				
			parentWindowGameObject.SetActive (false);
			Diff_HUD_Manager.dialogDisplayStatus = 0;
		} else if (button_ID.Equals ("Restart")) {			
			Time.timeScale = 1; //  need to unpause it before reloading
			Application.LoadLevel (Application.loadedLevel);
		} else if (button_ID.Equals ("Main")) {			
			Application.LoadLevel (2);
		} else if (button_ID.Equals ("AdMenu_Yes")) {
			// Only a status of 10 also clears the wrong-click counter. Every other status just
			// closes the dialog and zeroes adsCount.
			if (Diff_HUD_Manager.dialogDisplayStatus == 10) 
				Diff_HUD_Manager.wrongClicksConter = 0;			
			Diff_HUD_Manager.dialogDisplayStatus = 0;
			Diff_HUD_Manager.adsCount = 0;
			parentWindowGameObject.SetActive (false);
			GameObject.Find ("AdMobObject").GetComponent ("admob_script").SendMessage ("ShowIntersitialAd");
		} else if (button_ID.Equals ("AdMenu_No")) {			
			Diff_HUD_Manager.dialogDisplayStatus = 0;
			parentWindowGameObject.SetActive (false);
		} else if (button_ID.Equals ("DIFF")) {
			// Scenes below 76 advance by one, so 40 loads 41. From 76 on, the button returns to
			// scene 2.
			if (Application.loadedLevel < 76)
				Application.LoadLevel (Application.loadedLevel + 1);
			else
				Application.LoadLevel (2);
		} else if (button_ID.Equals ("Jigsaw")) {
			// Scenes under 23 jump ahead 22, so 5 loads 27. Scenes over 44 go back 20, so 50 loads
			// 30. Scenes 23 to 44 load nothing.
			if (Application.loadedLevel < 23)
				Application.LoadLevel (Application.loadedLevel + 22);		
			else if (Application.loadedLevel > 44)
				Application.LoadLevel (Application.loadedLevel - 20);		
		}
	}

	public virtual IEnumerator ClickEffect ()
	{
		Vector3 initScale = thisTransform.localScale;
		thisTransform.localScale = initScale * 0.9f;

		// Growth is an absolute 1 unit per second on x, with y copied from x. A button of scale 1
		// shrunk to 0.9 regrows in about 0.1 s, and one of scale 2 shrunk to 1.8 in about 0.2 s. z
		// stays shrunk until the final assignment restores the whole start scale.
		while (thisTransform.localScale.x < (initScale.x * 1.0f)) {

			yield return new WaitForFixedUpdate ();
			Vector3 scale = thisTransform.localScale;
			scale.x = thisTransform.localScale.x + (1 * Time.deltaTime);
			thisTransform.localScale = scale;
			scale = thisTransform.localScale;
			scale.y = thisTransform.localScale.x;
			thisTransform.localScale = scale;
		}

		thisTransform.localScale = initScale;
		TriggerButtonActions ();
	}

	public virtual void Main ()
	{
	}
}
