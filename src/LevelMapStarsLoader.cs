/*
 * Shows a level's star rating on a level-map entry. Start turns levelNumber into a PlayerPrefs key
 * that depends on GameModeUtils2.PuzzleTypeJS. It reads the stored count, defaulting to 0, then
 * shows that many of the five star objects and hides the lock.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelMapStarsLoader : MonoBehaviour
{
	public int levelNumber;
	public GameObject star5GameObject;
	public GameObject star4GameObject;
	public GameObject star3GameObject;
	public GameObject star2GameObject;
	public GameObject star1GameObject;
	public GameObject lockGameObject;
	private int starsCount;

	public LevelMapStarsLoader ()
	{
	}

	public virtual void Start ()
	{
		// Type 1 keeps numbers under 23 as they are. It adds 22 for 23 to 28 (25 becomes 47) and
		// 48 for 29 to 34 (30 becomes 78). From 35 up, nothing is read and the count stays 0. Type
		// 2 always adds 48, and type 3 adds 22 below 23.
		if (GameModeUtils2.PuzzleTypeJS == 1) {
			if (levelNumber < 23) {
				starsCount = PlayerPrefs.GetInt (levelNumber.ToString (), 0);
			} else if (levelNumber < 29) {
				levelNumber += 22;
				starsCount = PlayerPrefs.GetInt (levelNumber.ToString (), 0);
			} else if (levelNumber < 35) {
				levelNumber += 48;
				starsCount = PlayerPrefs.GetInt (levelNumber.ToString (), 0);
			}
		} else if (GameModeUtils2.PuzzleTypeJS == 2) {
			levelNumber += 48;
			starsCount = PlayerPrefs.GetInt (levelNumber.ToString (), 0);
		} else if (GameModeUtils2.PuzzleTypeJS == 3) {
			if (levelNumber < 23)
				levelNumber += 22;
			starsCount = PlayerPrefs.GetInt (levelNumber.ToString (), 0);
		}
		// When the remapped number is 23, no star or lock object is touched, so they keep their
		// scene state.
		if (levelNumber == 23) {
			starsCount = 5;
		} else {
			star1GameObject.SetActive (true);
			star2GameObject.SetActive (true);
			star3GameObject.SetActive (true);
			star4GameObject.SetActive (true);
			star5GameObject.SetActive (true);
			lockGameObject.SetActive (false);
			// Stars are hidden from the fifth downward. A count above 5 or below 0 matches no case
			// and leaves all five shown.
			if (starsCount == 4) {
				star5GameObject.SetActive (false);
			} else if (starsCount == 3) {
				star5GameObject.SetActive (false);
				star4GameObject.SetActive (false);
			} else if (starsCount == 2) {
				star5GameObject.SetActive (false);
				star4GameObject.SetActive (false);
				star3GameObject.SetActive (false);
			} else if (starsCount == 1) {
				star5GameObject.SetActive (false);
				star4GameObject.SetActive (false);
				star3GameObject.SetActive (false);
				star2GameObject.SetActive (false);
			} else if (starsCount == 0) {
				star5GameObject.SetActive (false);
				star4GameObject.SetActive (false);
				star3GameObject.SetActive (false);
				star2GameObject.SetActive (false);
				star1GameObject.SetActive (false);
			}
		}
	}

	public virtual void Main ()
	{
	}
}
