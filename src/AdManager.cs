/*
 * Static entry points show an ad at the menu, at mission start and at mission end by calling into
 * an Android Java wrapper class. Each call gets the current Unity activity through
 * com.unity3d.player.UnityPlayer. It then builds a new wrapper object bound to that activity and
 * calls loadAd with a section id string, so no wrapper object is kept between calls. The menu and
 * mission end use the second section id, and mission start uses the first.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
    private AndroidJavaObject _leadbolt = null;

    private void Awake()
    {
    }

    public static void ShowMenuAd()
    {
        ShowInterstitial();
    }

    public static void ShowMissionStartAd()
    {
        ShowSimpleAlert();
    }

    public static void ShowMissionEndAd()
    {
        ShowInterstitial();
    }

    public static void ShowSimpleAlert()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject leadbolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", currentActivity);
        leadbolt.Call("loadAd", new string[] {"LEADBOLT_SECTION_ID_1"});
    }

    public static void ShowInterstitial()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject leadbolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", currentActivity);
        leadbolt.Call("loadAd", new string[] { "LEADBOLT_SECTION_ID_2" });

        Debug.Log("AdManager > ShowInterstitial");
    }

    private void ShowOfferWall()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject leadbolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", currentActivity);
        leadbolt.Call("loadAd", new string[] { "LEADBOLT_SECTION_ID_2" });
    }

    private void ShowVideoReward()
    {
    }

    public static void ShowRandomAd()
    {
        string addType;

        // Random.Range with integers excludes the upper bound. Values 51 to 99 (49 out of 100)
        // pick the first section id, and values 0 to 50 (51 out of 100) pick the second.
        if (Random.Range(0,100) > 50)
        {
            addType = "LEADBOLT_SECTION_ID_1";            
        }
        else
        {
            addType = "LEADBOLT_SECTION_ID_2";
        }
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject leadbolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", currentActivity);
        leadbolt.Call("loadAd", new string[] { addType });
    }
}
