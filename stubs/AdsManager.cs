// Stand-in for the ad services (Unity Ads, AdMob, Heyzap), which can't be had: no ad network is
// reachable, so it shows no ad, grants nothing and opens the "no internet" notice.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    static AdsManager instance;
    public static AdsManager Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
    public void ShowUnityAdmobHeyzap()
    {
        Console.WriteLine("AdsManager.ShowUnityAdmobHeyzap: no ad network is reachable, no ad shown");
        GUIManager.Instance.NoInternet.SetActive(true);
    }
}
