/*
 * Shows the rating dialog once per install, after the app has run more than 300 seconds. A
 * PlayerPrefs key marks that the dialog has been shown, and GameModeUtils2.rate_btn_flag stops the
 * check for the rest of the run.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class RateUs_Launcher : MonoBehaviour
{
	public GameObject RateUsDialog;
	public float previousTime;
	public int offest;

	public virtual void Start() {
		// The flag is reset only in a scene loaded within 2 s of startup, so later scene loads
		// keep its value.
		if (!(Time.realtimeSinceStartup >= 2)){
			GameModeUtils2.rate_btn_flag = 0;
		}
		previousTime = Time.realtimeSinceStartup;
	}

	public virtual void Update() {
		if (GameModeUtils2.rate_btn_flag == 0){
			if (!(Time.realtimeSinceStartup - previousTime <= 1f)){
				if (!(Time.realtimeSinceStartup <= 300)){
					if (PlayerPrefs.GetInt("RATE_DIAL", 0) == 0){
						PlayerPrefs.SetInt("RATE_DIAL", 1);
						RateUsDialog.SetActive(true);
					}
					GameModeUtils2.rate_btn_flag++;
				}
			}
		}
	}

	public virtual void Main() {
	}
}
