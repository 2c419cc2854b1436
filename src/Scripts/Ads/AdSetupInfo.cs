/*
 * Serializable set of ad service ids and signatures, split by platform, of which AdHandlerAndroid
 * reads the two Android ids. Every field defaults to an empty string, not null.
 */
using System;

namespace Scripts.Ads
{
    [Serializable]
    public class AdSetupInfo
    {
        public string chartBoostAppId = string.Empty;
        public string chartBoostAppSignature = string.Empty;
        public string revMobAndroidId = string.Empty;
        public string revMobIOSId = string.Empty;
        public string leadboltAlertViewId_IOS = string.Empty;
        public string leadboltOfferWallId_IOS = string.Empty;
        public string leadboltAlertViewId_Android = string.Empty;
        public string leadboltOfferWallId_Android = string.Empty;

    }
}
