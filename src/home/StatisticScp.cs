using System;
using UnityEngine;

namespace home
{
    /// <summary>
    /// Counts and times kept in PlayerPrefs. Load reads the ones the rate prompt asks for into the
    /// fields below; each Record* writes its value back. Times are ToolsScp.Tools.GetTimeStamp stamps.
    /// </summary>
    public static class StatisticScp
    {
        const string gameClickKey = "statistic_game_click_";
        const string adsTimeKey = "statistic_ads_time";
        const string rateTimeKey = "statistic_rate_time";
        const string rateInnerKey = "statistic_rate_inner";
        const string rateOuterKey = "statistic_rate_outer";
        const string rateSkipKey = "statistic_rate_skip";
        const string commentKey = "statistic_comment";

        // 0 until a rate time is recorded, so the interval is then the whole time since 1970.
        static int rateTime;
        static int rateInner;
        static int rateOuter;
        static int comment;

        public static void Load()
        {
            rateTime = PlayerPrefs.GetInt(rateTimeKey);
            rateInner = PlayerPrefs.GetInt(rateInnerKey);
            rateOuter = PlayerPrefs.GetInt(rateOuterKey);
            comment = PlayerPrefs.GetInt(commentKey);
        }

        static int Now()
        {
            return ToolsScp.Tools.GetTimeStamp(DateTime.Now);
        }

        static void Save(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }

        public static void RecordGameClick(GameStarterScp.GAMEMODE gameMode)
        {
            Save(gameClickKey + gameMode, PlayerPrefs.GetInt(gameClickKey + gameMode) + 1);
        }

        public static void RecordAdsTime()
        {
            Save(adsTimeKey, Now());
        }

        public static void RecordRateTime()
        {
            rateTime = Now();
            Save(rateTimeKey, rateTime);
        }

        public static void RecordRateInner()
        {
            Save(rateInnerKey, ++rateInner);
        }

        public static void RecordRateOuter()
        {
            Save(rateOuterKey, ++rateOuter);
        }

        public static void RecordRateSkip()
        {
            Save(rateSkipKey, PlayerPrefs.GetInt(rateSkipKey) + 1);
        }

        public static void RecordComment()
        {
            Save(commentKey, ++comment);
        }

        public static int GetRateInner()
        {
            return rateInner;
        }

        public static int GetRateOuter()
        {
            return rateOuter;
        }

        public static int GetComment()
        {
            return comment;
        }

        /// <summary>
        /// Seconds since the last RecordRateTime.
        /// </summary>
        public static int GetRateTimeInterval()
        {
            return Now() - rateTime;
        }
    }
}
