using System;
using UnityEngine;

/// <summary>
/// An object that a hidden-object level can ask the player to find; ObjectsInitializer_HA activates
/// the ones asked for.
/// </summary>
[Serializable]
public class ActiveObject : MonoBehaviour
{
	private bool isActivated;

	public virtual bool IsActivated() {
		return isActivated;
	}

	public virtual void Activate(bool value) {
		isActivated = value;
	}

	/// <summary>
	/// Takes the settings of the given object, when one is given.
	/// </summary>
	public virtual void OverrideObjectsSettings(ActiveObject settings) {
		if (settings){
			enabled = settings.enabled;
		}
	}
}
