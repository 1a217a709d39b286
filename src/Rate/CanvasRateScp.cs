/*
 * Shows a rate prompt once the stored platform allows it and enough time has passed. ShowRate
 * parses the "platform" PlayerPrefs string, checks IsTimeToShow against StatisticScp counters,
 * records the time, and then calls Appirater on iOS or opens the like panel on Android. The three
 * panels are localized and hidden in Start. The button scripts reach back to this component as
 * their grandparent to show or hide the next panel.
 */
using home;
using Language;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Rate
{
    /// <summary>
    /// Drives the rate prompt: picks the iOS native prompt or the Android three-choice panel,
    /// and keeps each panel hidden until its step is reached.
    /// </summary>
    public class CanvasRateScp : MonoBehaviour
    {
        /// <summary>
        /// These four values and debug are passed in this order to Appirater.Init when the iOS
        /// prompt is shown.
        /// </summary>
        public const int daysUntilPrompt = 0;
        public const int usesUntilPrompt = 0;
        public const int significantEventsUntilPrompt = -1;
        public const int timeBeforeReminding = 2;

        public const bool debug = false;

        Transform uiCamera;
        Transform likeImage;
        Transform commentImage;
        Transform commentConfirmImage;

        void Start()
        {
            // GameObject.Find returns null when no active object is named UICamera, so reading
            // .transform then throws and Start stops before the panels are set up.
            uiCamera = GameObject.Find("UICamera").transform;

            // transform.Find only searches direct children, so the three panels must sit right
            // under this object with these exact names.
            likeImage = transform.Find("LikeImage");
            commentImage = transform.Find("CommentImage");
            commentConfirmImage = transform.Find("CommentConfirmImage");

            LanguageBase.SetLanguage_Text(likeImage.Find("Title"));
            LanguageBase.SetLanguage_Text(likeImage.Find("Info"));
            LanguageBase.SetLanguage_Text(likeImage.Find("LikeButton").Find("Text"));
            LanguageBase.SetLanguage_Text(likeImage.Find("SkipButton").Find("Text"));
            LanguageBase.SetLanguage_Text(likeImage.Find("CommentButton").Find("Text"));
            LanguageBase.SetLanguage_Text(likeImage.Find("Text"));

            LanguageBase.SetLanguage_Text(commentImage.Find("CommentInputField").Find("Placeholder"));
            LanguageBase.SetLanguage_Text(commentImage.Find("CommentSureButton").Find("Text"));
            LanguageBase.SetLanguage_Text(commentConfirmImage.Find("Text"));
            LanguageBase.SetLanguage_Text(commentConfirmImage.Find("CommentConfirmButton").Find("Text"));

            // The panels are hidden only after their texts are localized, so each one is ready
            // with the right language whenever a button or ShowRate activates it.
            likeImage.gameObject.SetActive(false);
            commentImage.gameObject.SetActive(false);
            commentConfirmImage.gameObject.SetActive(false);
        }

        public void ShowRate()
        {
            if (this.IsTimeToShow())
            {
                // Enum.Parse throws if the stored string is empty or is not a Platform name.
                // IsTimeToShow parses it first, so it would throw there already.
                AppEntryScp.Platform platform = (AppEntryScp.Platform)Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));

                // The rate time is recorded before either prompt opens. IsTimeToShow returns true
                // only for IOS or ANDROID, so one of the branches always runs.
                StatisticScp.RecordRateTime();
                if (platform == AppEntryScp.Platform.IOS)
                {
                    this.ShowInnerRate();
                }
                else if (platform == AppEntryScp.Platform.ANDROID)
                {
                    this.ShowOuterRate();
                }
            }
        }

        public bool IsTimeToShow()
        {
            AppEntryScp.Platform platform = (AppEntryScp.Platform)Enum.Parse(typeof(AppEntryScp.Platform), PlayerPrefs.GetString("platform"));
            if (platform == AppEntryScp.Platform.IOS)
            {
                int inner = StatisticScp.GetRateInner();
                // The iOS prompt stops after more than three recorded inner prompts.
                if (inner > 3)
                {
                    return false;
                }

                // The interval has to be strictly greater than 86,400: 90,000 passes, but 86,400
                // itself falls through and returns false.
                int interval = StatisticScp.GetRateTimeInterval();
                const int dayOfSeconds = 60 * 60 * 24;
                if (interval > dayOfSeconds)
                {
                    return true;
                }
            }
            else if (platform == AppEntryScp.Platform.ANDROID)
            {
                int outer = StatisticScp.GetRateOuter();
                int comment = StatisticScp.GetComment();
                // On Android, a single recorded store visit or comment blocks the prompt for good,
                // however long the interval.
                if (outer > 0 || comment > 0)
                {
                    return false;
                }

                int interval = StatisticScp.GetRateTimeInterval();
                const int dayOfSeconds = 60 * 60 * 24;
                if (interval > dayOfSeconds)
                {
                    return true;
                }
            }

            return false;
        }

        void ShowOuterRate()
        {
            likeImage.gameObject.SetActive(true);
        }

        public void OffOuterRate()
        {
            likeImage.gameObject.SetActive(false);
        }

        void ShowInnerRate()
        {
            string APP_ID = "YOUR_APP_ID";
            try
            {
                Appirater.Appirater.Init(APP_ID, daysUntilPrompt, usesUntilPrompt, significantEventsUntilPrompt, timeBeforeReminding, debug);
                // The inner count only goes up once Init returns normally. If Init throws, the
                // warning is logged and the attempt is not counted toward the limit of three.
                StatisticScp.RecordRateInner();
            }
            catch
            {
                Debug.LogWarning("Appirater.Init wrong.");
            }
        }

        public void ShowComment()
        {
            commentImage.gameObject.SetActive(true);
        }

        public void ShowCommentConfirm()
        {
            commentConfirmImage.gameObject.SetActive(true);
        }
    }
}
