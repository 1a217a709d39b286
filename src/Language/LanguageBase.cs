/*
 * Maps UI elements to per-language display text and Resources asset paths for the games and game
 * modes, then writes those values into Unity components. A static constructor fills one dictionary
 * whose keys join, with "|", a game or game-mode name, a language name, an element's hierarchy
 * path and optional extra qualifiers. The SetLanguage_ methods build an element's path from its
 * Transform chain and read the current game, mode and language from PlayerPrefs. They look the
 * value up under the game first and the mode second, then apply it as plain text, formatted text,
 * a sprite, a raw-image texture or a material texture. A missing key leaves the component
 * untouched, so scene object names and dictionary keys must stay in step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using home;
using CubeClear;


namespace Language
{
	/// <summary>
	/// All members are static. The class works as a lookup table plus helpers that push its entries
	/// into UI and renderer components, so callers never need an instance.
	/// </summary>
	public class LanguageBase
	{
		

		/// <summary>
		/// The member names are what matter here, not their numbers. ToString of CH or EN becomes
		/// the second key segment, and the string stored under the "language_type" preference must
		/// parse to one of these members, for example the text "EN".
		/// </summary>
		public enum LanguageType
		{
			CH = 0, EN = 1
		}

		/// <summary>
		/// One shared table for all games, modes and languages. The static constructor fills it
		/// once, and after that the GetValue overloads only read it. Values are display text,
		/// composite format strings or Resources paths, and no entry records which kind it is. The
		/// SetLanguage_ method the caller chooses decides how a value is used.
		/// </summary>
		static Dictionary<string, string> languageConf;
		/// <summary>
		/// Runs once, before the first use of any static member, so the whole table is built on the
		/// first lookup. Dictionary.Add throws on a repeated key, and an exception here becomes a
		/// TypeInitializationException that makes every later call into the class fail, so each key
		/// added below must be unique. Entries are grouped by UI area, usually with a CH line and
		/// an EN line under the same name.
		/// </summary>
		static LanguageBase()
		{
			
			// The default string comparer is ordinal and case-sensitive, so every key segment must
			// match in case exactly, for example "EN" and not "en".
			languageConf = new Dictionary<string, string>();
			// JUNQI only has rating-panel entries. GetKey(JUNQI, CH, "CanvasRate_LikeImage_Title")
			// yields "JUNQI|CH|CanvasRate_LikeImage_Title". GetName produces that path for an
			// object named Title under LikeImage under a root named CanvasRate.
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_LikeImage_Title"), "感谢有你");
			// The embedded \n produces a line break inside a single UI Text, so one element shows
			// both lines.
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_LikeImage_Info"), "您的每一次点赞，都激励我们前行\n您的每一个建议，都成全我们完美");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_LikeImage_LikeButton_Text"), "走心点赞");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_LikeImage_SkipButton_Text"), "下次再说");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_LikeImage_CommentButton_Text"), "我要吐槽");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_LikeImage_Text"), "评价后不再弹出");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_CommentImage_CommentInputField_Placeholder"), "写下你的评论...");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_CommentImage_CommentSureButton_Text"), "确定");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_CommentConfirmImage_Text"), "我们已收到反馈\n感谢您的建议");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.CH, "CanvasRate_CommentConfirmImage_CommentConfirmButton_Text"), "确定");

			// English counterparts of the block above, using identical element names. Changing the
			// language preference alone is therefore enough to switch the lookup.
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_LikeImage_Title"), "Thanks");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_LikeImage_Info"), "We appreciate your rate\nWe appreciate your comment");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_LikeImage_LikeButton_Text"), "Rate");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_LikeImage_SkipButton_Text"), "Next time");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_LikeImage_CommentButton_Text"), "Comment");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_LikeImage_Text"), "Unavailable after rating or comment");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_CommentImage_CommentInputField_Placeholder"), "Write your comment...");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_CommentImage_CommentSureButton_Text"), "OK");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_CommentConfirmImage_Text"), "We have received your comment\nThanks");
			languageConf.Add(GetKey(GameStarterScp.GAME.JUNQI, LanguageType.EN, "CanvasRate_CommentConfirmImage_CommentConfirmButton_Text"), "OK");


			// The same rating-panel text is registered again under CUBECLEAR. Because the game
			// name is part of the key, each game needs its own copy even when the words are
			// identical.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_LikeImage_Title"), "感谢有你");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_LikeImage_Info"), "您的每一次点赞，都激励我们前行\n您的每一个建议，都成全我们完美");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_LikeImage_LikeButton_Text"), "走心点赞");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_LikeImage_SkipButton_Text"), "下次再说");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_LikeImage_CommentButton_Text"), "我要吐槽");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_LikeImage_Text"), "评价后不再弹出");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_CommentImage_CommentInputField_Placeholder"), "写下你的评论...");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_CommentImage_CommentSureButton_Text"), "确定");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_CommentConfirmImage_Text"), "我们已收到反馈\n感谢您的建议");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CanvasRate_CommentConfirmImage_CommentConfirmButton_Text"), "确定");

			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_LikeImage_Title"), "Thanks");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_LikeImage_Info"), "We appreciate your rate\nWe appreciate your comment");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_LikeImage_LikeButton_Text"), "Rate");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_LikeImage_SkipButton_Text"), "Next time");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_LikeImage_CommentButton_Text"), "Comment");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_LikeImage_Text"), "Unavailable after rating or comment");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_CommentImage_CommentInputField_Placeholder"), "Write your comment...");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_CommentImage_CommentSureButton_Text"), "OK");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_CommentConfirmImage_Text"), "We have received your comment\nThanks");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CanvasRate_CommentConfirmImage_CommentConfirmButton_Text"), "OK");

			// From here on, many values are Resources paths rather than display text.
			// SetLanguage_Image, SetLanguage_RawImage or SetLanguage_Mesh_Material pass them to
			// Resources.Load, which resolves them relative to a Resources folder without a file
			// extension. EN paths add an En folder with the same file name, so both language
			// variants must exist in the project.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_PrivacyButton"), "CubeClear/Menu/anniuyinsi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_PrivacyButton"), "CubeClear/Menu/En/anniuyinsi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ScoreCurrent"), "CubeClear/Menu/dangqinfenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ScoreCurrent"), "CubeClear/Menu/En/dangqinfenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ScoreHighest"), "CubeClear/Menu/zuigaofenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ScoreHighest"), "CubeClear/Menu/En/zuigaofenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ScorePass"), "CubeClear/Menu/guoguanfenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ScorePass"), "CubeClear/Menu/En/guoguanfenshu");
			// For Canvas_ScoreLevel, the EN asset has a different file name from the one used for
			// Canvas_RoundBoard_ScoreLevel, while the CH entries share one file. The two keys are
			// separate, so each element can point at its own asset.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ScoreLevel"), "CubeClear/Menu/guaka");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ScoreLevel"), "CubeClear/Menu/En/guaka01");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_RoundBoard_ScoreLevel"), "CubeClear/Menu/guaka");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_RoundBoard_ScoreLevel"), "CubeClear/Menu/En/guaka");
			// Registered under a GAMEMODE instead of the GAME, so GetValue(Transform) finds it
			// only through its fallback lookup. Only this one mode has a round-board info entry.
			// In the other modes both lookups return null and the element keeps whatever it
			// already shows.
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.CH, "Canvas_RoundBoard_Info"), "消除钻石方块过关\n每次消除的钻石越多分数越高");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.EN, "Canvas_RoundBoard_Info"), "Clear Diamond\nScore is higher when clear more diamond per time");		
			// Composite format strings for the args overload of SetLanguage_Text. string.Format
			// fills {0} and {1}, and each value is wrapped in Unity rich-text color tags. Example:
			// for this mode in EN with args (2, 150) the result is "Row/Column:<color=#00FF00FF> 2
			// </color>, Score:<color=#FFFF00FF> 150 </color>".
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageType.CH, "Canvas_ScoreInfoText"), "行/列:<color=#00FF00FF> {0} </color>, 得分:<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageType.EN, "Canvas_ScoreInfoText"), "Row/Column:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, LanguageType.CH, "Canvas_ScoreInfoText"), "行/列<color=#00FF00FF> {0} </color>, 得分<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, LanguageType.EN, "Canvas_ScoreInfoText"), "Row/Column:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>");
			// This mode labels {0} as a block count where the two modes above label it as rows and
			// columns. The caller's first argument must follow the meaning of the active mode.
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, LanguageType.CH, "Canvas_ScoreInfoText"), "方块<color=#00FF00FF> {0} </color>, 得分<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, LanguageType.EN, "Canvas_ScoreInfoText"), "Square Block:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>");
			// This mode's score line has three placeholders, so its caller must pass three values.
			// string.Format throws a FormatException when a placeholder index has no matching
			// argument, while extra arguments are ignored.
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.CH, "Canvas_ScoreInfoText"), "行/列<color=#00FF00FF> {0} </color>, 钻石:<color=#00FF00FF> {1} </color>, 得分<color=#FFFF00FF> {2} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.EN, "Canvas_ScoreInfoText"), "Row/Column:<color=#00FF00FF> {0} </color>, Diamond:<color=#00FF00FF> {1} </color>, Score:<color=#FFFF00FF> {2} </color>");
			// The trailing enum value becomes a fourth key segment, so PraiseType.HAO gives
			// "CUBECLEAR|CH|Canvas_PraiseImg|HAO". Callers reach these entries through the type
			// parameter of the SetLanguage_ methods by passing the enum name as a string. A string
			// and the enum's ToString produce the same segment.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_PraiseImg", PraiseImgScp.PraiseType.HAO), "CubeClear/Menu/zitihao");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_PraiseImg", PraiseImgScp.PraiseType.TAIBANGLE), "CubeClear/Menu/zititaobangle");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_PraiseImg", PraiseImgScp.PraiseType.BUKESIYI), "CubeClear/Menu/zitibukesiyi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_PraiseImg", PraiseImgScp.PraiseType.TIANA), "CubeClear/Menu/zititianna");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_PraiseImg", PraiseImgScp.PraiseType.HAO), "CubeClear/Menu/En/zitihao");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_PraiseImg", PraiseImgScp.PraiseType.TAIBANGLE), "CubeClear/Menu/En/zititaobangle");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_PraiseImg", PraiseImgScp.PraiseType.BUKESIYI), "CubeClear/Menu/En/zitibukesiyi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_PraiseImg", PraiseImgScp.PraiseType.TIANA), "CubeClear/Menu/En/zititianna");
		
			// The CH rank texts use only {0}, while the EN entries below use {0}{1}. string.Format
			// ignores surplus arguments, so a caller can pass both the rank and the ordinal suffix
			// whichever language is active.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.DAY), "<color=#00FF00FF> 今日 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.WEEK), "<color=#00FF00FF> 当周 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.MONTH), "<color=#00FF00FF> 当月 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.HISTORY), "<color=#00FF00FF> 历史 </color>榜单第<color=#FFFF00FF> {0} </color>");

			// {1} receives the English ordinal suffix of the rank (st, nd, rd or th).
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.DAY), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> today </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.WEEK), "<color=#FFFF00FF> {0}{1} </color>in the<color=#00FF00FF> week </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.MONTH), "<color=#FFFF00FF> {0}{1} </color>in the<color=#00FF00FF> month </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.HISTORY), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> history </color>");
		
			// There is one entry per GameOverImgScp.STATUS value used here, and the caller picks
			// the line by passing the status name as type. In each language two of the statuses
			// share the same text, so the shown text alone does not reveal which status was
			// passed.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.NEXTLEVEL), "下一关");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER), "游戏结束");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOPUT), "无处安放!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), "分数不足!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.NEXTLEVEL_NOPUT), "无处安放!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.NEXTLEVEL), "Next level");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER), "Game over!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOPUT), "Nowhere to place!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), "Score is not enough!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.NEXTLEVEL_NOPUT), "Nowhere to place!");

			// An untyped entry, looked up with type null, so its key has only three segments.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverCurrentInfoImg_ScoreNextLevel"), "下关过关分数");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverCurrentInfoImg_ScoreNextLevel"), "Pass score of next level:");

			// The title is chosen per status: the NEXTLEVEL statuses share one title and the
			// GAMEOVER statuses share another. A status with no line here makes the lookup return
			// null, and the element keeps its previous title.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL), "恭喜过关");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER), "游戏结束");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOPUT),	"游戏结束");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), "游戏结束");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL_NOPUT), "恭喜过关");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL), "Congratulations");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER), "Game over");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOPUT), "Game over");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), "Game over");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL_NOPUT), "Congratulations");
		
			// These two values are display text rather than asset paths, unlike the button entries
			// that follow.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsStatisticsImg_Title"), "统计");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsStatisticsImg_Title"), "Statistics");
			// Each statistics dimension button has its own key but the same asset per language.
			// The game-over statistics panel below repeats these four paths under its longer
			// hierarchy names.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsStatisticsImg_DimLayout_DimDayButton"), "CubeClear/Menu/anniudangtian");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsStatisticsImg_DimLayout_DimDayButton"), "CubeClear/Menu/En/anniudangtian");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsStatisticsImg_DimLayout_DimWeekButton"), "CubeClear/Menu/anniudangzhou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsStatisticsImg_DimLayout_DimWeekButton"), "CubeClear/Menu/En/anniudangzhou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsStatisticsImg_DimLayout_DimMonthButton"), "CubeClear/Menu/anniudangyue");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsStatisticsImg_DimLayout_DimMonthButton"), "CubeClear/Menu/En/anniudangyue");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsStatisticsImg_DimLayout_DimHistoryButton"), "CubeClear/Menu/anniulishi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsStatisticsImg_DimLayout_DimHistoryButton"), "CubeClear/Menu/En/anniulishi");
			// The key spells out the full hierarchy: GetName joins Canvas, GameOverImg,
			// GameOverStatisticModImg, GameOverStatisticImg, DimLayout and DimDayButton with
			// underscores. Renaming, inserting or removing any parent object changes the name, and
			// the lookup then misses without an error.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimDayButton"), "CubeClear/Menu/anniudangtian");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimDayButton"), "CubeClear/Menu/En/anniudangtian");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimWeekButton"), "CubeClear/Menu/anniudangzhou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimWeekButton"), "CubeClear/Menu/En/anniudangzhou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimMonthButton"), "CubeClear/Menu/anniudangyue");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimMonthButton"), "CubeClear/Menu/En/anniudangyue");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimHistoryButton"), "CubeClear/Menu/anniulishi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimHistoryButton"), "CubeClear/Menu/En/anniulishi");
			// NONE has no placeholder, so any arguments a caller passes are dropped. The other
			// dimensions take the rank as {0}, and their EN texts add the suffix as {1}.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.NONE), "未进任何榜单");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.DAY), "<color=#00FF00FF> 今日 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.WEEK), "<color=#00FF00FF> 当周 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.MONTH), "<color=#00FF00FF> 当月 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.HISTORY), "<color=#00FF00FF> 历史 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.NONE), "Not in any list");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.DAY), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> today </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.WEEK), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> week </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.MONTH), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> month </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.HISTORY), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> history </color>");
		
			// The gift button and the award toggle labels are image paths. All three toggles in
			// one language point at the same asset, and each toggle still needs its own key
			// because its path differs.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsGiftButton_Img"), "CubeClear/Menu/daoju08");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsGiftButton_Img"), "CubeClear/Menu/En/daoju08");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsGiftImg_AwardToggle0_Label"), "CubeClear/Menu/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsGiftImg_AwardToggle1_Label"), "CubeClear/Menu/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsGiftImg_AwardToggle2_Label"), "CubeClear/Menu/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsGiftImg_AwardToggle0_Label"), "CubeClear/Menu/En/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsGiftImg_AwardToggle1_Label"), "CubeClear/Menu/En/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsGiftImg_AwardToggle2_Label"), "CubeClear/Menu/En/chuainziti");
			// The three gift-panel buttons are listed with all CH lines first and all EN lines
			// after. Order inside the constructor has no effect on lookup; only key uniqueness
			// matters.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsGiftImg_ToolsGiftUseButton"), "CubeClear/Menu/anniukanguanggao");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsGiftImg_ToolsGiftWaitButton"), "CubeClear/Menu/anniushaohou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsGiftImg_ToolsGiftGiveupButton"), "CubeClear/Menu/anniufangqi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsGiftImg_ToolsGiftUseButton"), "CubeClear/Menu/En/anniukanguanggao");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsGiftImg_ToolsGiftWaitButton"), "CubeClear/Menu/En/anniushaohou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsGiftImg_ToolsGiftGiveupButton"), "CubeClear/Menu/En/anniufangqi");
			// The panel title is text, while the buttons on the same panel above are images.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsGiftImg_Title"), "惊喜礼包");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsGiftImg_Title"), "Surprise gift");
		
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsPauseImg_Title"), "游戏暂停");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsPauseImg_Title"), "Game Pause");
		
			// The pass-level image and the three game-over buttons map to separate assets per
			// language. Unlike the game-over title and info text, they carry no status qualifier.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_PassLevelImg"), "CubeClear/Menu/gongxiguoguan");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_PassLevelImg"), "CubeClear/Menu/En/gongxiguoguan");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_ButtonLayout_GameOverSureButton"), "CubeClear/Menu/newgame");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_ButtonLayout_GameOverSureButton"), "CubeClear/Menu/En/newgame");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_ButtonLayout_GameOverReliveButton"), "CubeClear/Menu/replay");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_ButtonLayout_GameOverReliveButton"), "CubeClear/Menu/En/replay");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_GameOverImg_ButtonLayout_GameOverNextButton"), "CubeClear/Menu/anniuxiayiguan");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_GameOverImg_ButtonLayout_GameOverNextButton"), "CubeClear/Menu/En/anniuxiayiguan");
		
			// The same name is registered both without and with a ToolsType qualifier. A call with
			// type null reads the generic limit text. A call passing a tool name such as
			// "TOOLS_HAMMER" reads "CUBECLEAR|EN|Canvas_ToolsOverClueImg_Text|TOOLS_HAMMER".
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsOverClueImg_Text"), "道具使用已超过 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsOverClueImg_Text"), "The tool used over 3 times");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_LUCKY), "随机增加一些颜色最多的方块\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_COLOUR), "方块变色\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_REFRESH), "刷新方块形状\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_HAMMER), "消除一个方块\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_ADD), "增加一个方块\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_UNDO), "回退上一步\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_LUCKY), "Random add some cube which has most colour\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_COLOUR), "Change colour\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_REFRESH), "Refresh shape of cube\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_HAMMER), "Clear one cube\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_ADD), "Add one cube\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_UNDO), "Go back\nUp to 3 times per round");
			
			// This key's path starts from a root named CubeClear rather than a canvas. Its values
			// point at the same assets as the Canvas_ToolsGiftButton_Img entries.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "CubeClear_Gift_GiftPlane"), "CubeClear/Menu/daoju08");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "CubeClear_Gift_GiftPlane"), "CubeClear/Menu/En/daoju08");
			
			// Help text is keyed by mode, so the pause panel shows the text for the active mode.
			// GetValue(Transform) reaches these entries only after the game-level lookup for the
			// same path misses. That miss always happens, because no GAME entry uses this name.
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageType.CH, "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "可横向、纵向消除\n\n一次消除的越多，得分越多");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, LanguageType.CH, "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "可横向、斜向消除\n\n一次消除的越多，得分越多");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, LanguageType.CH, "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "一次消除的方块越多，得分越多");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.CH, "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "可横向、纵向消除\n\n一次消除的宝石、行列越多，得分越多");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageType.EN, "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "Can be cleared horizontally and vertically\n\nThe more you clear, the more you score");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, LanguageType.EN, "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "Can be cleared horizontally and obliquely\n\nThe more you clear, the more you score");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, LanguageType.EN, "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "The more blocks that are cleared at one time, the more points are scored");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.EN, "Canvas_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "Can be cleared horizontally and vertically\n\nThe more diamonds and ranks you clear, the more you score");
		




			// Everything from here down repeats the Canvas entries for a root named Canvas2, with
			// the same values. GetName includes the root object's name, so a second canvas needs
			// its own copy of every key. Editing one copy does not change the other.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_PrivacyButton"), "CubeClear/Menu/anniuyinsi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_PrivacyButton"), "CubeClear/Menu/En/anniuyinsi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ScoreCurrent"), "CubeClear/Menu/dangqinfenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ScoreCurrent"), "CubeClear/Menu/En/dangqinfenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ScoreHighest"), "CubeClear/Menu/zuigaofenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ScoreHighest"), "CubeClear/Menu/En/zuigaofenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ScorePass"), "CubeClear/Menu/guoguanfenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ScorePass"), "CubeClear/Menu/En/guoguanfenshu");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ScoreLevel"), "CubeClear/Menu/guaka");
			// As under Canvas, the EN level label uses a different file from the RoundBoard label,
			// and CH shares one file.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ScoreLevel"), "CubeClear/Menu/En/guaka01");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_RoundBoard_ScoreLevel"), "CubeClear/Menu/guaka");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_RoundBoard_ScoreLevel"), "CubeClear/Menu/En/guaka");
			// Mode-keyed like its Canvas counterpart, so it is found through the fallback lookup.
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.CH, "Canvas2_RoundBoard_Info"), "消除钻石方块过关\n每次消除的钻石越多分数越高");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.EN, "Canvas2_RoundBoard_Info"), "Clear Diamond\nScore is higher when clear more diamond per time");		
			// Same placeholders as the Canvas score lines: two for these modes and three for the
			// mode further below.
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageType.CH, "Canvas2_ScoreInfoText"), "行/列:<color=#00FF00FF> {0} </color>, 得分:<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageType.EN, "Canvas2_ScoreInfoText"), "Row/Column:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, LanguageType.CH, "Canvas2_ScoreInfoText"), "行/列<color=#00FF00FF> {0} </color>, 得分<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, LanguageType.EN, "Canvas2_ScoreInfoText"), "Row/Column:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, LanguageType.CH, "Canvas2_ScoreInfoText"), "方块<color=#00FF00FF> {0} </color>, 得分<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, LanguageType.EN, "Canvas2_ScoreInfoText"), "Square Block:<color=#00FF00FF> {0} </color>, Score:<color=#FFFF00FF> {1} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.CH, "Canvas2_ScoreInfoText"), "行/列<color=#00FF00FF> {0} </color>, 钻石:<color=#00FF00FF> {1} </color>, 得分<color=#FFFF00FF> {2} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.EN, "Canvas2_ScoreInfoText"), "Row/Column:<color=#00FF00FF> {0} </color>, Diamond:<color=#00FF00FF> {1} </color>, Score:<color=#FFFF00FF> {2} </color>");
			// The praise images again take the PraiseType name as the fourth key segment.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_PraiseImg", PraiseImgScp.PraiseType.HAO), "CubeClear/Menu/zitihao");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_PraiseImg", PraiseImgScp.PraiseType.TAIBANGLE), "CubeClear/Menu/zititaobangle");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_PraiseImg", PraiseImgScp.PraiseType.BUKESIYI), "CubeClear/Menu/zitibukesiyi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_PraiseImg", PraiseImgScp.PraiseType.TIANA), "CubeClear/Menu/zititianna");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_PraiseImg", PraiseImgScp.PraiseType.HAO), "CubeClear/Menu/En/zitihao");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_PraiseImg", PraiseImgScp.PraiseType.TAIBANGLE), "CubeClear/Menu/En/zititaobangle");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_PraiseImg", PraiseImgScp.PraiseType.BUKESIYI), "CubeClear/Menu/En/zitibukesiyi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_PraiseImg", PraiseImgScp.PraiseType.TIANA), "CubeClear/Menu/En/zititianna");
		
			// CH rank lines with only {0}. Any suffix argument passed alongside the rank is
			// ignored by string.Format.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.DAY), "<color=#00FF00FF> 今日 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.WEEK), "<color=#00FF00FF> 当周 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.MONTH), "<color=#00FF00FF> 当月 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.HISTORY), "<color=#00FF00FF> 历史 </color>榜单第<color=#FFFF00FF> {0} </color>");

			// EN rank lines take the rank as {0} and the ordinal suffix as {1}, the same as the
			// Canvas version.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.DAY), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> today </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.WEEK), "<color=#FFFF00FF> {0}{1} </color>in the<color=#00FF00FF> week </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.MONTH), "<color=#FFFF00FF> {0}{1} </color>in the<color=#00FF00FF> month </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ScoreRankPraiseImg_Text", ToolsStatisticsDimButtonScp.Dimension.HISTORY), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> history </color>");
		
			// Status-qualified info text, chosen by passing the GameOverImgScp.STATUS name as
			// type.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.NEXTLEVEL), "下一关");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER), "游戏结束");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOPUT), "无处安放!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), "分数不足!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.NEXTLEVEL_NOPUT), "无处安放!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.NEXTLEVEL), "Next level");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER), "Game over!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOPUT), "Nowhere to place!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), "Score is not enough!");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.NEXTLEVEL_NOPUT), "Nowhere to place!");

			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverCurrentInfoImg_ScoreNextLevel"), "下关过关分数");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverCurrentInfoImg_ScoreNextLevel"), "Pass score of next level:");

			// Per-status titles. A status without a line here leaves the old title in place.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL), "恭喜过关");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER), "游戏结束");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOPUT),	"游戏结束");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), "游戏结束");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL_NOPUT), "恭喜过关");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL), "Congratulations");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER), "Game over");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOPUT), "Game over");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), "Game over");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL_NOPUT), "Congratulations");
		
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsStatisticsImg_Title"), "统计");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsStatisticsImg_Title"), "Statistics");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsStatisticsImg_DimLayout_DimDayButton"), "CubeClear/Menu/anniudangtian");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsStatisticsImg_DimLayout_DimDayButton"), "CubeClear/Menu/En/anniudangtian");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsStatisticsImg_DimLayout_DimWeekButton"), "CubeClear/Menu/anniudangzhou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsStatisticsImg_DimLayout_DimWeekButton"), "CubeClear/Menu/En/anniudangzhou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsStatisticsImg_DimLayout_DimMonthButton"), "CubeClear/Menu/anniudangyue");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsStatisticsImg_DimLayout_DimMonthButton"), "CubeClear/Menu/En/anniudangyue");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsStatisticsImg_DimLayout_DimHistoryButton"), "CubeClear/Menu/anniulishi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsStatisticsImg_DimLayout_DimHistoryButton"), "CubeClear/Menu/En/anniulishi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimDayButton"), "CubeClear/Menu/anniudangtian");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimDayButton"), "CubeClear/Menu/En/anniudangtian");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimWeekButton"), "CubeClear/Menu/anniudangzhou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimWeekButton"), "CubeClear/Menu/En/anniudangzhou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimMonthButton"), "CubeClear/Menu/anniudangyue");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimMonthButton"), "CubeClear/Menu/En/anniudangyue");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimHistoryButton"), "CubeClear/Menu/anniulishi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_DimLayout_DimHistoryButton"), "CubeClear/Menu/En/anniulishi");
			// The NONE entry has no placeholder. The dimension entries take the rank, and EN also
			// takes the suffix.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.NONE), "未进任何榜单");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.DAY), "<color=#00FF00FF> 今日 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.WEEK), "<color=#00FF00FF> 当周 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.MONTH), "<color=#00FF00FF> 当月 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.HISTORY), "<color=#00FF00FF> 历史 </color>榜单第<color=#FFFF00FF> {0} </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.NONE), "Not in any list");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.DAY), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> today </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.WEEK), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> week </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.MONTH), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> month </color>");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", ToolsStatisticsDimButtonScp.Dimension.HISTORY), "<color=#FFFF00FF> {0}{1} </color>in<color=#00FF00FF> history </color>");
		
			// Gift button and toggle label asset paths, the same values as under Canvas.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsGiftButton_Img"), "CubeClear/Menu/daoju08");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsGiftButton_Img"), "CubeClear/Menu/En/daoju08");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsGiftImg_AwardToggle0_Label"), "CubeClear/Menu/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsGiftImg_AwardToggle1_Label"), "CubeClear/Menu/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsGiftImg_AwardToggle2_Label"), "CubeClear/Menu/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsGiftImg_AwardToggle0_Label"), "CubeClear/Menu/En/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsGiftImg_AwardToggle1_Label"), "CubeClear/Menu/En/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsGiftImg_AwardToggle2_Label"), "CubeClear/Menu/En/chuainziti");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsGiftImg_ToolsGiftUseButton"), "CubeClear/Menu/anniukanguanggao");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsGiftImg_ToolsGiftWaitButton"), "CubeClear/Menu/anniushaohou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsGiftImg_ToolsGiftGiveupButton"), "CubeClear/Menu/anniufangqi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsGiftImg_ToolsGiftUseButton"), "CubeClear/Menu/En/anniukanguanggao");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsGiftImg_ToolsGiftWaitButton"), "CubeClear/Menu/En/anniushaohou");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsGiftImg_ToolsGiftGiveupButton"), "CubeClear/Menu/En/anniufangqi");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsGiftImg_Title"), "惊喜礼包");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsGiftImg_Title"), "Surprise gift");
		
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsPauseImg_Title"), "游戏暂停");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsPauseImg_Title"), "Game Pause");
		
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_PassLevelImg"), "CubeClear/Menu/gongxiguoguan");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_PassLevelImg"), "CubeClear/Menu/En/gongxiguoguan");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_ButtonLayout_GameOverSureButton"), "CubeClear/Menu/newgame");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_ButtonLayout_GameOverSureButton"), "CubeClear/Menu/En/newgame");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_ButtonLayout_GameOverReliveButton"), "CubeClear/Menu/replay");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_ButtonLayout_GameOverReliveButton"), "CubeClear/Menu/En/replay");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_GameOverImg_ButtonLayout_GameOverNextButton"), "CubeClear/Menu/anniuxiayiguan");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_GameOverImg_ButtonLayout_GameOverNextButton"), "CubeClear/Menu/En/anniuxiayiguan");
		
			// As with the Canvas entries, type null gives the generic limit text and a ToolsType
			// name gives the per-tool text.
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsOverClueImg_Text"), "道具使用已超过 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsOverClueImg_Text"), "The tool used over 3 times");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_LUCKY), "随机增加一些颜色最多的方块\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_COLOUR), "方块变色\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_REFRESH), "刷新方块形状\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_HAMMER), "消除一个方块\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_ADD), "增加一个方块\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.CH, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_UNDO), "回退上一步\n每局最多使用 3 次");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_LUCKY), "Random add some cube which has most colour\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_COLOUR), "Change colour\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_REFRESH), "Refresh shape of cube\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_HAMMER), "Clear one cube\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_ADD), "Add one cube\nUp to 3 times per round");
			languageConf.Add(GetKey(GameStarterScp.GAME.CUBECLEAR, LanguageType.EN, "Canvas2_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_UNDO), "Go back\nUp to 3 times per round");
			
			// Mode-keyed help text, reached only through the fallback lookup in
			// GetValue(Transform).
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageType.CH, "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "可横向、纵向消除\n\n一次消除的越多，得分越多");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, LanguageType.CH, "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "可横向、斜向消除\n\n一次消除的越多，得分越多");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, LanguageType.CH, "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "一次消除的方块越多，得分越多");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.CH, "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "可横向、纵向消除\n\n一次消除的宝石、行列越多，得分越多");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageType.EN, "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "Can be cleared horizontally and vertically\n\nThe more you clear, the more you score");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, LanguageType.EN, "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "Can be cleared horizontally and obliquely\n\nThe more you clear, the more you score");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, LanguageType.EN, "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "The more blocks that are cleared at one time, the more points are scored");
			languageConf.Add(GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageType.EN, "Canvas2_ToolsPauseImg_CubeClearHelpButton_CubeClearHelpImg_Text"), "Can be cleared horizontally and vertically\n\nThe more diamonds and ranks you clear, the more you score");
		

		}
		/// <summary>
		/// Builds a key for mode-scoped entries from the mode name, the language name, the element
		/// name and each extra argument's ToString, joined by "|". Example: (CUBECLEAR_BAOSHI, EN,
		/// "Canvas_ScoreInfoText") gives "CUBECLEAR_BAOSHI|EN|Canvas_ScoreInfoText". The format
		/// matches the GAME overload, so both kinds of key share one dictionary and differ only in
		/// the text of the first segment.
		/// </summary>
		static string GetKey(GameStarterScp.GAMEMODE gameMode, LanguageType languageType, string name, params object[] args)
		{
			List<string> key = new List<string>() { gameMode.ToString(), languageType.ToString(), name };
			// With no extra arguments the loop adds nothing and the key has three segments. A null
			// element in args would throw a NullReferenceException at ToString.
			foreach (var arg in args)
			{
				key.Add(arg.ToString());
			}
			// Element names must not contain "|". If they did, two different part lists could join
			// to the same key.
			return string.Join("|", key.ToArray());
		}

        /// <summary>
        /// Public helper that joins the ToString of any values with "|", the same separator GetKey
        /// uses. A caller can rebuild a table key with it: JoinKey(GAME.CUBECLEAR, LanguageType.EN,
        /// "Canvas_PassLevelImg") gives "CUBECLEAR|EN|Canvas_PassLevelImg".
        /// </summary>
        public static string JoinKey(params object[] args)
        {
            List<string> key = new List<string>();
            foreach (var arg in args)
            {
                key.Add(arg.ToString());
            }
            return string.Join("|", key.ToArray());
        }

 		/// <summary>
 		/// GAME-scoped twin of the mode overload above. Its string list is passed to JoinKey as the
 		/// params array itself, through array covariance, so the result has the same "|" format.
 		/// </summary>
 		static string GetKey(GameStarterScp.GAME game, LanguageType languageType, string name, params object[] args)
		{
			List<string> key = new List<string>() { game.ToString(), languageType.ToString(), name };
			foreach (var arg in args)
			{
				key.Add(arg.ToString());
			}
			return JoinKey(key.ToArray());
		}

		/// <summary>
		/// Looks up a mode-scoped entry and returns null, not an exception, when the key is absent.
		/// Every SetLanguage_ method treats null as "leave the component as it is".
		/// </summary>
		public static string GetValue(GameStarterScp.GAMEMODE gameMode, LanguageType languageType, string name, params object[] args)
		{
			string key = GetKey(gameMode, languageType, name, args);
			return languageConf.ContainsKey(key) ? languageConf[key] : null;
		}
		/// <summary>
		/// The same lookup for game-scoped entries. Example: (CUBECLEAR, CH,
		/// "Canvas_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL) reads the key ending in
		/// "|NEXTLEVEL".
		/// </summary>
		public static string GetValue(GameStarterScp.GAME game, LanguageType languageType, string name, params object[] args)
		{
			string key = GetKey(game, languageType, name, args);
			return languageConf.ContainsKey(key) ? languageConf[key] : null;
		}
		/// <summary>
		/// Builds an element's name from its full Transform chain, root first, joined by "_". For a
		/// Text named Title inside ToolsPauseImg inside a root named Canvas, the result is
		/// "Canvas_ToolsPauseImg_Title". Underscores inside object names are not escaped, so
		/// different hierarchies can yield the same name.
		/// </summary>
		static string GetName(Transform trans)
		{
			List<string> paths = new List<string>();
			// Walks from the element up to the root. The loop ends when parent is null, so a root
			// object yields just its own name.
			for (Transform t = trans; t != null; t = t.parent)
			{
				paths.Add(t.name);
			}
			// Names are collected leaf-first, so reversing the list puts the root first to match
			// the table keys.
			paths.Reverse();
			return string.Join("_", paths.ToArray());
		}
		/// <summary>
		/// Resolves an element's value for the current session from the game, mode and language
		/// names stored in PlayerPrefs under "game", "game_mode" and "language_type". These must be
		/// set beforehand to parsable values of their enums, or Enum.Parse throws an
		/// ArgumentException. All three are parsed on every call, even when the game lookup alone
		/// would succeed.
		/// </summary>
		static string GetValue(Transform trans, params object[] args)
		{
			// Enum.Parse without an ignoreCase argument is case-sensitive, so the stored
			// preference must match the member name's case exactly.
			GameStarterScp.GAME game = (GameStarterScp.GAME)Enum.Parse(typeof(GameStarterScp.GAME), PlayerPrefs.GetString("game"));
			GameStarterScp.GAMEMODE gameMode = (GameStarterScp.GAMEMODE)Enum.Parse(typeof(GameStarterScp.GAMEMODE), PlayerPrefs.GetString("game_mode"));
			LanguageType languageType = (LanguageType)Enum.Parse(typeof(LanguageType), PlayerPrefs.GetString("language_type"));
			// The path is derived from the object's current position in the scene. Calling this on
			// an object whose parent is later changed gives a different key.
			string name = GetName(trans);
			// The game-scoped lookup runs first, with the extra args. Only when it returns null is
			// the mode-scoped key tried, and that second lookup uses the bare path without args.
			// Example: the path "Canvas_ScoreInfoText" in mode CUBECLEAR_LIUBIAN has no CUBECLEAR
			// key, so the second lookup reads "CUBECLEAR_LIUBIAN|EN|Canvas_ScoreInfoText".
			return GetValue(game, languageType, name, args) ?? GetValue(gameMode, languageType, name);
		}
		/// <summary>
		/// Swaps a RawImage's texture for the current language's asset and resizes it. The element
		/// keeps its previous width, and its height follows the new texture's aspect ratio. When a
		/// value is found, the object must carry both a RawImage and a RectTransform. With no
		/// value, nothing happens.
		/// </summary>
		public static void SetLanguage_RawImage(Transform trans, string type = null)
		{
			// When type is given it becomes the fourth key segment, for example "HAO" for a praise
			// image. Null keeps the three-segment key.
			string img = type == null ? GetValue(trans) : GetValue(trans, type);
			if (img != null)
			{
				RawImage image = trans.GetComponent<RawImage>();
				RectTransform imageRectTransform = trans.GetComponent<RectTransform>();
				// The size before the swap is saved so the layout width can be restored after
				// SetNativeSize replaces it with the texture's pixel size.
				Vector2 pre = imageRectTransform.sizeDelta;
				image.texture = Resources.Load<Texture2D>(img);
				// SetNativeSize sizes the element to the new texture's pixel size. The lines below
				// scale that size back down.
				image.SetNativeSize();
				Vector2 cur = imageRectTransform.sizeDelta;
				// Worked example: a 200x100 element given a 400x300 texture becomes 400x300 after
				// SetNativeSize. deltaX is 200/400 = 0.5, and scaling by it gives 200x150.
				var deltaX = pre.x / cur.x;
				var deltaY = pre.y / cur.y;
				float delta = deltaX;
				// Scaling both axes by one factor keeps the texture's aspect ratio while restoring
				// the original width.
				imageRectTransform.sizeDelta = cur * delta;
			}
		}
		/// <summary>
		/// Replaces the Image's sprite with the asset at the looked-up path and leaves the
		/// RectTransform size unchanged. Resources.Load returns null when no Sprite exists at that
		/// path, and assigning that null clears the image.
		/// </summary>
		public static void SetLanguage_Image(Transform trans, string type = null)
		{
			// type selects a qualified entry. It is passed to GetValue as the only extra key
			// argument.
			string img = type == null ? GetValue(trans) : GetValue(trans, type);
			if (img != null)
			{
				Image image = trans.GetComponent<Image>();
				image.sprite = Resources.Load<Sprite>(img);
			}
		}
		/// <summary>
		/// Writes the looked-up text directly with no formatting, so any {0} placeholders in the
		/// entry appear literally. A call with just trans, or with trans and type, binds to this
		/// overload rather than the params one below. C# prefers a method applicable in its normal
		/// form over one that needs an expanded params array.
		/// </summary>
		public static void SetLanguage_Text(Transform trans, string type = null)
		{
			// For a null type the lookup key has three segments. Otherwise the type string becomes
			// the fourth.
			string text = type == null ? GetValue(trans) : GetValue(trans, type);
			if (text != null)
			{
				Text t = trans.GetComponent<Text>();
				t.text = text;
			}
		}

		/// <summary>
		/// Variant that runs the entry through string.Format with args, for score lines and rank
		/// texts. To reach it the caller must supply at least one argument after type, for example
		/// SetLanguage_Text(trans, null, 2, 150). The type argument only shapes the key and is not
		/// passed to Format.
		/// </summary>
		public static void SetLanguage_Text(Transform trans, string type = null, params object[] args)
		{
			// The args are not part of the key. Only type can qualify the lookup here.
			string text = type == null ? GetValue(trans) : GetValue(trans, type);
			if (text != null)
			{
				Text t = trans.GetComponent<Text>();
				// args fill {0}, {1} and {2} in order. Fewer args than the highest placeholder
				// index needs throws a FormatException, and literal braces in a text entry would
				// have to be doubled.
				t.text = string.Format(text, args);
			}
		}

		/// <summary>
		/// Sets the main texture of a 3D object's material from the looked-up path. A MeshRenderer
		/// must be on the same object when a value is found.
		/// </summary>
		public static void SetLanguage_Mesh_Material(Transform trans, string type = null)
		{
			string mat = type == null ? GetValue(trans) : GetValue(trans, type);
			if (mat != null)
			{
				MeshRenderer mr = trans.GetComponent<MeshRenderer>();
				// Reading MeshRenderer.material gives the renderer its own material instance in
				// Unity, so only this object's texture changes and other renderers sharing the
				// material asset keep theirs.
				mr.material.mainTexture = Resources.Load<Texture>(mat);
			}
		}
	}
}
