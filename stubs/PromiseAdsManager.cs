// Stand-in for the ad service (not rebuilt): it logs which ad was asked for and shows none.
using UnityEngine;

public enum GameState
{
    LEVEL_COMPLETE,
    LEVEL_FAIL,
}

public class PromiseAdsManager
{
    public static readonly PromiseAdsManager Instance = new PromiseAdsManager();

    public void ShowAd(GameState state) => Debug.Log("ad asked for: " + state);
}
