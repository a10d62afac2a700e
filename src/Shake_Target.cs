/*
 * When a press is released over this object, plays the animationHint clip on its Animation
 * component, if it has one.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Shake_Target : MonoBehaviour
{
	public AnimationClip animationHint;

	public virtual void ObjectHint() {
		if (GetComponent<Animation>()){
			GetComponent<Animation>().Play(animationHint.name);
		}
	}

	public virtual void OnMouseUp() {
		ObjectHint();
	}

	public virtual void Main() {
	}
}
