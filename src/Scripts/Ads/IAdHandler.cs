namespace Scripts.Ads
{
    /// <summary>
    /// An ad network behind AdsManager; Initialize runs before any Show method.
    /// </summary>
    public interface IAdHandler
    {
        void Initialize(AdSetupInfo info);
        void ShowStartupAds();
        void ShowMissionStartAds();
        void ShowMissionEndAds();
        void ShowPauseGameAds();
    }
}
