/*
 * Each test starts the game on a fresh persistent data path through TestGame.Start, then drives it
 * with EnginePlayer clicks and frames. Results are checked three ways: by whether named objects
 * can be found, by PlayerPrefs values, and by the calls recorded in MtaService, Appirater and
 * Application.openedURLs. DaysPass moves the stored rate time back two days, so one test can cover
 * several days of rate prompts.
 */
using System;
using home;
using Language;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The home scenes, their mode buttons and the rate panel of the game scenes, as the program
/// builds them.
/// </summary>
public class HomeTests
{
    /// <summary>
    /// A null result from GameObject.Find is read as that panel or button being hidden.
    /// </summary>
    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>
    /// Puts the recorded rate time two days back, as if that much time had passed.
    /// </summary>
    static void DaysPass()
    {
        // Writes a timestamp two days before now, then calls StatisticScp.Load so the statistics
        // are read again after the write.
        PlayerPrefs.SetInt("statistic_rate_time", ToolsScp.Tools.GetTimeStamp(DateTime.Now.AddDays(-2)));
        StatisticScp.Load();
    }

    /// <summary>
    /// A 768x1024 screen expects S_4_3 and Canvas2, while 1080x1920 expects S_16_9 and Canvas.
    /// </summary>
    [Theory]
    [InlineData("Junqi", RuntimePlatform.Android, 768, 1024, "Canvas2", "S_4_3", "ANDROID", "JUNQI")]
    [InlineData("BlockPuzzle", RuntimePlatform.IPhonePlayer, 1080, 1920, "Canvas", "S_16_9", "IOS", "CUBECLEAR")]
    public void HomeScenePicksCanvasAndStoresPrefs(string scene, RuntimePlatform platform, int width, int height, string canvas, string scale, string platformName, string game)
    {
        TestGame.Start(scene, platform, width, height);
        Assert.True(Shown(canvas));
        // The other canvas of the pair must not be found, so exactly one of the two is present.
        Assert.False(Shown(canvas == "Canvas" ? "Canvas2" : "Canvas"));
        Assert.Equal(scale, PlayerPrefs.GetString("screen_scale"));
        Assert.Equal(platformName, PlayerPrefs.GetString("platform"));
        Assert.Equal(scene, PlayerPrefs.GetString("home_scene"));
        Assert.Equal(game, PlayerPrefs.GetString("_game_"));
        Assert.Equal("CH", PlayerPrefs.GetString("language_type"));
        Assert.Equal("YOUR_UNITY_ADS_GAME_ID_" + platformName, UnityEngine.Advertisements.Advertisement.gameId);
        // The key is built by concatenation, e.g. the first row expects
        // StartStatServiceWithAppKey(YOUR_MTA_APP_KEY_JUNQI_ANDROID).
        Assert.Contains("StartStatServiceWithAppKey(YOUR_MTA_APP_KEY_" + game + "_" + platformName + ")", MtaService.calls);
    }

    [Theory]
    [InlineData("Junqi", "RangziButton", "JUNQI", "JUNQI_RANGZIFANQI", "ArmyChess", "click_junqi, click_junqi_rangzi=1")]
    [InlineData("BlockPuzzle", "LiubianButton", "CUBECLEAR", "CUBECLEAR_LIUBIAN", "CubeClear", "click_cube, click_cube_liubian=1")]
    public void ModeButtonStartsItsGame(string home, string button, string game, string mode, string scene, string evt)
    {
        TestGame.Start(home);
        GameObject.Find(button).GetComponent<Button>().onClick.Invoke();
        // After the click the prefs and event are already recorded, but the scene changes only on
        // the next frame.
        Assert.Equal(home, EnginePlayer.ActiveScene);
        Assert.Equal(game, PlayerPrefs.GetString("game"));
        Assert.Equal(mode, PlayerPrefs.GetString("game_mode"));
        // The counter key is the prefix plus the mode, and one click gives 1.
        Assert.Equal(1, PlayerPrefs.GetInt("statistic_game_click_" + mode));
        Assert.Contains("TrackCustomKVEvent(" + evt + ")", MtaService.calls);
        EnginePlayer.Frame();
        Assert.Equal(scene, EnginePlayer.ActiveScene);
    }

    [Fact]
    public void AndroidRateSkipComesBackAfterADayAndLikeStopsIt()
    {
        TestGame.Start("Junqi");
        EnginePlayer.Click("ClassicalButton");
        EnginePlayer.Frame();
        Assert.False(Shown("LikeImage"));
        // Entering the game does not show the rate panel; clicking RateInAppTest does.
        Assert.True(EnginePlayer.Click("RateInAppTest"));
        Assert.True(Shown("LikeImage"));
        Assert.Equal(LanguageBase.GetValue(GameStarterScp.GAME.JUNQI, LanguageBase.LanguageType.CH, "CanvasRate_LikeImage_SkipButton_Text"),
            GameObject.Find("SkipButton").transform.Find("Text").GetComponent<Text>().text);

        EnginePlayer.Click("SkipButton");
        Assert.False(Shown("LikeImage"));
        // After Skip, a second request on the same day stays hidden until DaysPass moves the time
        // back.
        EnginePlayer.Click("RateInAppTest");
        Assert.False(Shown("LikeImage"));
        DaysPass();
        EnginePlayer.Click("RateInAppTest");
        Assert.True(Shown("LikeImage"));

        EnginePlayer.Click("LikeButton");
        Assert.False(Shown("LikeImage"));
        // Like opens only the Google Play URL filled with the app identifier, and the panel does
        // not return even days later.
        Assert.Equal(new[] { string.Format(Rate.LikeButtonScp.googleplayUrl, Application.identifier) }, Application.openedURLs);
        DaysPass();
        EnginePlayer.Click("RateInAppTest");
        Assert.False(Shown("LikeImage"));
        // On Android the flow never calls Appirater.
        Assert.Empty(Appirater.Appirater.calls);
    }

    [Fact]
    public void AndroidRateCommentShowsCommentAndConfirmThenStops()
    {
        TestGame.Start("BlockPuzzle");
        EnginePlayer.Click("BaoshiButton");
        EnginePlayer.Frame();
        EnginePlayer.Click("RateInAppTest");
        EnginePlayer.Click("CommentButton");
        Assert.True(Shown("CommentImage"));
        Assert.Equal(LanguageBase.GetValue(GameStarterScp.GAME.CUBECLEAR, LanguageBase.LanguageType.CH, "CanvasRate_CommentImage_CommentInputField_Placeholder"),
            GameObject.Find("Placeholder").GetComponent<Text>().text);

        // Sure swaps CommentImage for CommentConfirmImage while LikeImage stays open, and Confirm
        // then closes both.
        EnginePlayer.Click("CommentSureButton");
        Assert.False(Shown("CommentImage"));
        Assert.True(Shown("CommentConfirmImage"));
        Assert.True(Shown("LikeImage"));
        Assert.Equal(LanguageBase.GetValue(GameStarterScp.GAME.CUBECLEAR, LanguageBase.LanguageType.CH, "CanvasRate_CommentConfirmImage_Text"),
            GameObject.Find("CommentConfirmImage").transform.Find("Text").GetComponent<Text>().text);

        EnginePlayer.Click("CommentConfirmButton");
        Assert.False(Shown("CommentConfirmImage"));
        Assert.False(Shown("LikeImage"));
        DaysPass();
        EnginePlayer.Click("RateInAppTest");
        // After a confirmed comment, the panel stays hidden even after two days pass.
        Assert.False(Shown("LikeImage"));
    }

    [Fact]
    public void IosRateGoesThroughAppiraterOnceADayAtMostFourTimes()
    {
        TestGame.Start("BlockPuzzle", RuntimePlatform.IPhonePlayer);
        EnginePlayer.Click("BaibianButton");
        EnginePlayer.Frame();
        EnginePlayer.Click("RateInAppTest");
        EnginePlayer.Click("RateInAppTest");
        // On iOS, two requests on the same day give one Appirater call and no in-game panel.
        Assert.Single(Appirater.Appirater.calls);
        Assert.False(Shown("LikeImage"));
        for (int i = 0; i < 5; i++)
        {
            DaysPass();
            EnginePlayer.Click("RateInAppTest");
        }
        // Five more day-spaced requests add only three calls, so the total stops at four.
        Assert.Equal(4, Appirater.Appirater.calls.Count);
    }
}
