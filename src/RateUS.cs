/*
 * Implements one star of a star-rating row: clicking it plays a sound, shows its own highlight and
 * those of the lower stars, and hides those of the higher stars.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class RateUS : MonoBehaviour
{
	public GameObject thisGameObject;
	public GameObject nextGameObject2;
	public GameObject nextGameObject3;
	public GameObject nextGameObject4;
	public GameObject nextGameObject5;
	public GameObject previousGameObject4;
	public GameObject previousGameObject3;
	public GameObject previousGameObject2;
	public int starNumber;
	public AudioClip soundClick;
	public Transform soundSource;

	public virtual void OnMouseDown() {
		if (soundSource && soundSource.GetComponent<AudioSource>()){
			soundSource.GetComponent<AudioSource>().PlayOneShot(soundClick);
		}
		// thisGameObject has no null check and must be assigned. Each previous and next reference
		// is skipped when empty, so a star can leave any of them unset.
		thisGameObject.SetActive(true);
		if (previousGameObject4){
			previousGameObject4.SetActive(true);
		}
		if (previousGameObject3){
			previousGameObject3.SetActive(true);
		}
		if (previousGameObject2){
			previousGameObject2.SetActive(true);
		}
		if (nextGameObject2){
			nextGameObject2.SetActive(false);
		}
		if (nextGameObject3){
			nextGameObject3.SetActive(false);
		}
		if (nextGameObject4){
			nextGameObject4.SetActive(false);
		}
		if (nextGameObject5){
			nextGameObject5.SetActive(false);
		}
	}

	public virtual void Main() {
	}
}
