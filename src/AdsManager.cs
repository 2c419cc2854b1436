/*
 * Forwards ad requests to an Android ad handler that Awake builds and initializes from adInfo.
 * Each Show method returns early when disableAds is set, and startup ads wait startupAdsTimeout
 * seconds before showing.
 */
using UnityEngine;
using System.Collections;
using Scripts.Ads;

public class AdsManager : MonoBehaviour {

	public AdSetupInfo adInfo;
	public bool disableAds = false;//set true for debug false for release

	private IAdHandler adHandler;

	public float startupAdsTimeout = 3f;

	void Awake()
	{
		adHandler = new AdHandlerAndroid();
		adHandler.Initialize(adInfo);
	}

	public void ShowStartupAds()
	{
		if (disableAds){
			return;
		}

		StartCoroutine(ShowStartupAdsLater());

	}

	/// <summary>
	/// If this coroutine is started directly, the disableAds check is skipped. WaitForSeconds
	/// counts scaled game time, so Time.timeScale changes the delay.
	/// </summary>
	public IEnumerator ShowStartupAdsLater()
	{

		yield return new WaitForSeconds(startupAdsTimeout);
		
		if (adHandler != null) {	
			adHandler.ShowStartupAds();
		}

	}

	public void ShowMissionStartAds()
	{
		if (disableAds){
			return;
		}

		if (adHandler != null) {
		
			adHandler.ShowMissionStartAds();
		}

	}

	public void ShowMissionEndAds()
	{	
		if (disableAds){
			return;
		}
	
		if (adHandler != null) {

			adHandler.ShowMissionEndAds();
		}

	}

	public void ShowPauseGameAds()
	{
		if (disableAds){
			return;
		}

		if (adHandler != null) {
			
			adHandler.ShowPauseGameAds();
		}
	}

}
