/*
 * Randomly activates TotalObjectsToFind of the ActiveObject components among this object's
 * children, and applies overrideActiveObjectsSettings to each one it activates.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectsInitializer_HA : MonoBehaviour
{
	public int TotalObjectsToFind;
	public ActiveObject overrideActiveObjectsSettings;
	private bool isActivatedBefore;

	public ObjectsInitializer_HA() {
		TotalObjectsToFind = 30;
	}

	public virtual void Start() {
		Debug.Log("Function Start a...\n");
		var activeObjects = GetComponentsInChildren(typeof(ActiveObject));
		// If there are fewer candidates than the target count, nothing is activated.
		if (activeObjects.Length >= TotalObjectsToFind){
			Debug.Log("Loop Started ...\n");
			for (int i = 0; i < TotalObjectsToFind; i++) {
				// Keeps drawing random candidates until it finds one that is not yet activated, so
				// each pass of the for loop activates exactly one new object. Range's integer
				// upper bound is exclusive, so every index is valid.
				while (true) {
					ActiveObject activeObject = (activeObjects[UnityEngine.Random.Range(0, activeObjects.Length)] as ActiveObject);
					isActivatedBefore = activeObject.IsActivated();
					if (!isActivatedBefore){
						activeObject.Activate(true);
						Debug.Log("Loop Index j = " + i + "\n");
						activeObject.OverrideObjectsSettings(overrideActiveObjectsSettings);
					}
					if (!isActivatedBefore) {
						break;
					}
				}
			}
		}
	}

	public virtual void Main() {
	}
}
