// Stand-in for the Adfurikun ad SDK's sample component: it contacts no ad service, it only records
// and prints whether the ad icon is shown.
using System;
using UnityEngine;

public class AdfurikunSample : MonoBehaviour
{
	public bool iconShown;

	public void ShowIcon2(bool show)
	{
		iconShown = show;
		Console.WriteLine("ad icon: " + (show ? "shown" : "hidden"));
	}
}
