// Stand-in for the ad service, which is not rebuilt: it prints which ad or the more-games page it
// would show. Once the No Ads purchase is stored (the key GameEnums.NoAdsDone), it shows no ad.
using System;
using UnityEngine;

public enum GameState { MENU, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager {
	public static PromiseAdsManager Instance = new PromiseAdsManager();

	public void ShowAd (GameState state) {
		if (PlayerPrefs.GetString("NoAdsDone") != "true") Console.WriteLine("ad: " + state);
	}

	public void ShowMoreGamesNew () { Console.WriteLine("more games page"); }
}
