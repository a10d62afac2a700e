/*
 * Declares TriggeredAction, whose only value, None, is the type of GameManager's triggeredAction
 * field.
 */
using System;

[Serializable]
public enum TriggeredAction
{
	None
}
