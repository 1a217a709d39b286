/*
 * Hides the like panel and records an outer rating, which stops later Android prompts, then opens
 * the Google Play page for this app.
 */
using home;
using System;
using UnityEngine;

namespace Rate
{
    public class LikeButtonScp : MonoBehaviour
    {
        public const string googleplayUrl = "https://play.google.com/store/apps/details?id={0}";

        public void Click()
        {
            CanvasRateScp rate = transform.parent.parent.GetComponent<CanvasRateScp>();
            rate.OffOuterRate();

            StatisticScp.RecordRateOuter();
            // The {0} placeholder gets Application.identifier.
            string url = String.Format(googleplayUrl, Application.identifier);
            Application.OpenURL(url);
        }
    }
}
