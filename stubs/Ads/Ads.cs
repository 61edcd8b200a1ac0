// Stand-in for the ad service behind the object named Ads: it shows no ad, and only says that one was asked for.
using System;
using UnityEngine;

public class Ads : MonoBehaviour
{
	public void ShowInterstitial ()
	{
		Console.WriteLine("Ads: an interstitial was asked for");
	}
}
