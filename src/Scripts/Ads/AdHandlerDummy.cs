/*
 * Implements IAdHandler with no ad behavior. Each call only logs a warning naming itself, so this
 * class can be used wherever an IAdHandler is expected.
 */
using UnityEngine;

namespace Scripts.Ads
{
	public class AdHandlerDummy : IAdHandler
	{
		#region IAdHandler implementation

		/// <summary>
		/// The setup info is ignored.
		/// </summary>
		public void Initialize (AdSetupInfo info)
		{
			Debug.LogWarning ("AdHandlerDummy > Initialize");
		}

		public void ShowStartupAds ()
		{
			Debug.LogWarning ("AdHandlerDummy > ShowStartupAds");
		}

		public void ShowMissionStartAds ()
		{
			Debug.LogWarning ("AdHandlerDummy > ShowMissionStartAds");
		}

		public void ShowMissionEndAds ()
		{
			Debug.LogWarning ("AdHandlerDummy > ShowMissionEndAds");
		}

		public void ShowPauseGameAds ()
		{
			Debug.LogWarning ("AdHandlerDummy > ShowPauseGameAds");
		}

		#endregion
	}
}
