/*
 * Counts taps that find no difference. A press with no dialog open records
 * Diff_HUD_Manager.diffRemaining. If the release sees the same value, a click sound plays and
 * wrongClicksConter goes up by one.
 */
using System;
using UnityEngine;

[Serializable]
public class Diff_WrongClicks : MonoBehaviour
{
	public AudioClip soundClick;
	public Transform soundSource;
	private int previousDiffRemaining;

	public Diff_WrongClicks ()
	{
	}

	public virtual void Start ()
	{
		if (soundSource && soundSource.GetComponent<AudioSource> ()) {
			soundSource.GetComponent<AudioSource> ().PlayOneShot (soundClick);	
		}
		// Zeroing the shared counter here means each load of the scene starts with no misses.
		Diff_HUD_Manager.wrongClicksConter = 0;
	}

	public virtual void OnMouseDown ()
	{
		if (Diff_HUD_Manager.dialogDisplayStatus == 0) {
			// The snapshot is taken only while no dialog is shown, so a press that opens or closes
			// a dialog keeps the older value.
			previousDiffRemaining = Diff_HUD_Manager.diffRemaining;
		}
	}
	
	public virtual void OnMouseUp ()
	{
		if (Diff_HUD_Manager.dialogDisplayStatus == 0 && previousDiffRemaining == Diff_HUD_Manager.diffRemaining) {
			if (soundSource && soundSource.GetComponent<AudioSource> ()) {
				soundSource.GetComponent<AudioSource> ().PlayOneShot (soundClick);
			}
			Diff_HUD_Manager.wrongClicksConter++;
		}
	}

	public virtual void Main ()
	{
	}
}
