/*
 * Component with empty Start, Update and Main, so attaching it changes no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class HA_GameManager : MonoBehaviour
{
	public HA_GameManager ()
	{
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void Main ()
	{
	}
}
