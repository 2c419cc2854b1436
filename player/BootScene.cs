/*
 * Builds the boot scene's objects: a debug HUD with an output label, and one GameRoot object that
 * carries the sound, ads, game, UI and store components. GameRoot's references are then pointed at
 * those sibling components. The sound manager gets empty clip arrays, the ads manager its setup
 * values from Config, and GameRoot's resetPrefs and the store's debug, buy-all and reset flags are
 * all set false.
 */
using Scripts.Ads;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    /// <summary>Build index 0: GameRoot with its managers, and the debug HUD.</summary>
    public static class BootScene
    {
        public static void Build()
        {
            GameObject hud = Make("DebugHUD", null, typeof(DebugHUD));
            Label("Output", hud.transform);

            GameObject root = Make("GameRoot", null, typeof(GameRoot), typeof(AudioSource), typeof(SoundManager),
                typeof(AdsManager), typeof(GameManager), typeof(UIManager), typeof(StoreManager));
            // Every reference set below comes from GetComponent on root, so all of GameRoot's
            // managers live on the same object as GameRoot itself.
            GameRoot gameRoot = root.GetComponent<GameRoot>();
            gameRoot.resetPrefs = false;
            gameRoot.sound = root.GetComponent<SoundManager>();
            // Zero-length arrays rather than null references give the sound manager no start or
            // in-game clips here.
            gameRoot.sound.startGameClips = new AudioClip[0];
            gameRoot.sound.duringGameClips = new AudioClip[0];
            gameRoot.adsManager = root.GetComponent<AdsManager>();
            gameRoot.adsManager.adInfo = new AdSetupInfo
            {
                chartBoostAppId = Config.CBAppID,
                chartBoostAppSignature = Config.CBAppSig,
                revMobAndroidId = Config.RevAppID,
                revMobIOSId = Config.RevAppID,
                leadboltAlertViewId_Android = Config.LeadBoltAlert,
                leadboltOfferWallId_Android = Config.LeadBoltWall,
                leadboltAlertViewId_IOS = Config.LeadBoltAlert,
                leadboltOfferWallId_IOS = Config.LeadBoltWall
            };
            gameRoot.game = root.GetComponent<GameManager>();
            gameRoot.ui = root.GetComponent<UIManager>();
            gameRoot.store = root.GetComponent<StoreManager>();
            gameRoot.store.debugIAP = false;
            gameRoot.store.buyAllIAP = false;
            gameRoot.store.resetIAP = false;
        }
    }
}
