// Stand-in for the ad plug-in's component: there is no ad service here, so an interstitial ad is
// only printed.
using System;
using UnityEngine;

public class admob_script : MonoBehaviour
{
	public virtual void ShowIntersitialAd() {
		Console.WriteLine("ad: interstitial shown");
	}
}
