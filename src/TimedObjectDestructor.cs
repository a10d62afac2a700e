/*
 * Destroys its game object timeOut seconds after Awake (1 s by default). When detachChildren is
 * set, it first unparents the children so they outlive the object.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut;
	public bool detachChildren;

	public TimedObjectDestructor() {
		timeOut = 1;
	}

	public virtual void Awake() {
		Invoke("DestroyNow", timeOut);
	}

	public virtual void DestroyNow() {
		if (detachChildren){
			transform.DetachChildren();
		}
		DestroyObject(gameObject);
	}

	public virtual void Main() {
	}
}
