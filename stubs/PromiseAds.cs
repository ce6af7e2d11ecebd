// An ad service and Google Plus sign-in are not rebuilt: this prints what would be shown.
using UnityEngine;

public enum GameState { MENU, GAME_PLAY }

public class PromiseAdsManager
{
    static PromiseAdsManager instance;
    public static PromiseAdsManager Instance { get { return instance ?? (instance = new PromiseAdsManager()); } }

    public bool IsMoreGamesShowing;
    public bool IsExitShowing;
    public bool NeedMoreGames;
    bool adsRemoved;

    public void ShowAd(GameState state)
    {
        if (!adsRemoved) Debug.Log("Ad: " + state);
    }

    public void RemoveAds()
    {
        adsRemoved = true;
        Debug.Log("Ads removed");
    }

    public void ShowMoreGamesNew()
    {
        Debug.Log("Ad: more games");
    }
}

public static class GSConfig
{
    public static void checkAchievments() { Debug.Log("GSConfig: check achievements"); }
}

public class GPlus
{
    static GPlus instance;
    public static GPlus Instance { get { return instance ?? (instance = new GPlus()); } }

    public void Show() { Debug.Log("GPlus: show"); }
    public void Hide() { Debug.Log("GPlus: hide"); }
}
