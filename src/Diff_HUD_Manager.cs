using System;
using UnityEngine;

/// <summary>
/// The find-the-difference level's shared state, read and cleared by the dialog buttons and the
/// wrong-tap counter.
/// </summary>
[Serializable]
public class Diff_HUD_Manager : MonoBehaviour
{
	public static int dialogDisplayStatus;
	public static int wrongClicksConter;
	public static int adsCount;
	public static int diffRemaining;
}
