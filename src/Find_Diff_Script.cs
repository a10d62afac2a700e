/*
 * Empty component: its constructor and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Find_Diff_Script : MonoBehaviour
{
	public Find_Diff_Script ()
	{
	}

	public virtual void Main ()
	{
	}
}
