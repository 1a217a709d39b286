using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using home;

namespace Ads
{
    /// <summary>
    /// Unity Ads: InitAds starts it with the game id of the stored platform, and rewarded videos
    /// are shown from the "rewardedVideo" placement.
    /// </summary>
    public static class AdsScp
    {
        public enum AdsVideoRewardType
        {
            UNDO,
            TOOLS
        }

        public const string rewardedVideoPlacementId = "rewardedVideo";

        public static Dictionary<AppEntryScp.Platform, string> gameIdDict = new Dictionary<AppEntryScp.Platform, string>
        {
            {AppEntryScp.Platform.IOS, "YOUR_UNITY_ADS_GAME_ID_IOS"},
            {AppEntryScp.Platform.ANDROID, "YOUR_UNITY_ADS_GAME_ID_ANDROID"},
        };

        /// <summary>
        /// Reads the "platform" pref, so AppEntryScp.Awake must have stored it.
        /// </summary>
        public static void InitAds()
        {
            AppEntryScp.Platform platform = (AppEntryScp.Platform)Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));
            Advertisement.Initialize(gameIdDict[platform]);
        }

        /// <summary>
        /// Shows a rewarded video when one is ready and returns true; otherwise returns false and
        /// the options' callback is never called.
        /// </summary>
        public static bool ShowVideoRewardAds(AdsVideoRewardType type, GameStarterScp.GAMEMODE gameMode, ShowOptions options)
        {
            if (!Advertisement.IsReady(rewardedVideoPlacementId))
            {
                Debug.Log("No rewarded video is ready for " + type + " in " + gameMode + ".");
                return false;
            }
            Debug.Log("Showing a rewarded video for " + type + " in " + gameMode + ".");
            Advertisement.Show(rewardedVideoPlacementId, options);
            return true;
        }
    }
}
