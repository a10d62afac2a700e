using System;
using UnityEngine;

/// <summary>
/// The hidden-object level's state that the options dialog clears: the open dialog, the ads count
/// and the action a dialog button triggered.
/// </summary>
[Serializable]
public class GameManager : MonoBehaviour
{
	public int dialogDisplayStatus;
	public int adsCount;
	public TriggeredAction triggeredAction;

	public virtual void SetTriggeredAction(TriggeredAction action) {
		triggeredAction = action;
	}
}
