/*
 * Implements IAdHandler on Android by wrapping a Java ad object. Initialize must run first: it
 * keeps the setup info and builds the Java wrapper around the running Unity activity. Each Show
 * method then asks that wrapper to load an ad by an id taken from the stored info. Startup loads
 * the offer wall, mission start and end load the alert view, and pause only logs.
 */
using UnityEngine;

namespace Scripts.Ads
{
    public class AdHandlerAndroid : IAdHandler
    {
        private AndroidJavaObject leadbolt;
        private AdSetupInfo info;

        public void Initialize(AdSetupInfo info)
        {
            Debug.Log("AdHandlerAndroid > Initialize");
            this.info = info;
            // UnityPlayer.currentActivity is the running Android activity, and the wrapper's
            // constructor takes it.
            AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
            AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity");          

            leadbolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", activity );
            DebugHUD.Log("A", "Leadbolt initialized: " + leadbolt);
        }

        private void ShowLeadboltOfferWall()
        {
            // If Initialize has not run, leadbolt is null and this call throws
            // NullReferenceException.
            leadbolt.Call("loadAd", info.leadboltOfferWallId_Android );
        }

        private void ShowLeadboltSimpleAlert()
        {
            leadbolt.Call("loadAd", info.leadboltAlertViewId_Android );
        }

        public void ShowStartupAds ()
        {
            Debug.Log ("AdHandlerAndroid > ShowStartupAds");
            ShowLeadboltOfferWall();
            DebugHUD.Log("A", "Leadbolt show startup ads");
        }

        public void ShowMissionStartAds ()
        {
            Debug.Log ("AdHandlerAndroid > ShowMissionStartAds");
            ShowLeadboltSimpleAlert();
        }

        public void ShowMissionEndAds ()
        {
            Debug.Log ("AdHandlerAndroid > ShowMissionEndAds");  
            ShowLeadboltSimpleAlert();          
        }

        /// <summary>
        /// Loads no ad and only writes a log line.
        /// </summary>
        public void ShowPauseGameAds ()
        {
            Debug.Log ("AdHandlerAndroid > ShowPauseGameAds");
        }
    }
}
