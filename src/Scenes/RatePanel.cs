/*
 * Builds the rate prompt's object tree when a game scene is built, using only the UI, Text and
 * Button helpers of HomeScenes, so every button already has its script's Click as an onClick
 * listener when Build returns.
 */
using UnityEngine;
using Rate;

namespace Scenes
{
    /// <summary>
    /// The rate panel each game scene holds: "CanvasRate" with its three panels (the button
    /// scripts reach CanvasRateScp two levels up), "UICamera" and the "RateInAppTest" button.
    /// The text paths are LanguageBase's CanvasRate_* keys.
    /// </summary>
    public static class RatePanel
    {
        public static void Build()
        {
            // UICamera gets only a RectTransform from HomeScenes.UI, because Build adds no Camera
            // component to it.
            HomeScenes.UI("UICamera", null);
            Transform canvasRate = HomeScenes.UI("CanvasRate", null);
            canvasRate.gameObject.AddComponent<CanvasRateScp>();

            Transform likeImage = HomeScenes.UI("LikeImage", canvasRate);
            HomeScenes.Text("Title", likeImage);
            HomeScenes.Text("Info", likeImage);
            HomeScenes.Text("Text", likeImage);
            // Each label Text is created as a child of the button's own object, one level below
            // LikeButton, rather than beside it on LikeImage.
            HomeScenes.Text("Text", HomeScenes.Button<LikeButtonScp>("LikeButton", likeImage, s => s.Click).transform);
            HomeScenes.Text("Text", HomeScenes.Button<SkipButtonScp>("SkipButton", likeImage, s => s.Click).transform);
            HomeScenes.Text("Text", HomeScenes.Button<CommentButtonScp>("CommentButton", likeImage, s => s.Click).transform);

            Transform commentImage = HomeScenes.UI("CommentImage", canvasRate);
            Transform commentInputField = HomeScenes.UI("CommentInputField", commentImage);
            HomeScenes.Text("Placeholder", commentInputField);
            HomeScenes.Text("Text", commentInputField);
            HomeScenes.Text("Text", HomeScenes.Button<CommentSureButtonScp>("CommentSureButton", commentImage, s => s.Click).transform);

            Transform commentConfirmImage = HomeScenes.UI("CommentConfirmImage", canvasRate);
            HomeScenes.Text("Text", commentConfirmImage);
            HomeScenes.Text("Text", HomeScenes.Button<CommentConfirmButtonScp>("CommentConfirmButton", commentConfirmImage, s => s.Click).transform);

            // A null parent makes RateInAppTest a root object, outside CanvasRate.
            HomeScenes.Button<RateInAppTestScp>("RateInAppTest", null, s => s.Click);
        }
    }
}
