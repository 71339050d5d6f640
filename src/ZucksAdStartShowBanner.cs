using UnityEngine;
using AdNetwork;

public class ZucksAdStartShowBanner : ZucksAdNetworkBanner {
	// Use this for initialization
	void Start () {
		// The banner is shown as soon as the object starts.
		base.Show();
	}
	
	void OnDestroy()
	{
		// Hiding on destroy keeps the native banner from staying on screen.
		base.Hide();
	}	
}
