/*
 * Keeps a Zucks interstitial alive across scenes and polls its callback on every OnGUI call,
 * taking no action yet for any result. It hides the interstitial when destroyed.
 */
using UnityEngine;
using AdNetwork;

public class ZucksAdStartShowInterstitial : ZucksAdNetworkInterstitial {
	private int callback_value = -1;

	void Awake()
	{
		//DontDestroy
		DontDestroyOnLoad (this);
	}
	
	void OnGUI()
	{
		callback_value = base.InterstitialCallback();
		if (callback_value >= 0){	//何かしらのイベントが起こったタイミング
			switch(callback_value){
			case 0:	//成功時
				break;
				
			case 1:	//エラー時
				break;
				
			case 2:	//キャンセル時
				break;
			}
		}
	}
	
	void OnDestroy()
	{
		base.HideInterstitial();
	}	
}
