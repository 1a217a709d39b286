/*
 * A gift panel that offers three awards, each a blueprint shape drawn at random from the current
 * game mode's shape set. ShowGift generates awards only when the list is short, so an offer
 * persists until ClearAwards empties it. It then places one gift-status blueprint over each
 * BluePrintMod slot. GetChoosedAward reads the AwardToggle children and returns the award under
 * the first toggle that is on. Blueprints built for display are kept in bluePrintBuffer, which is
 * destroyed at the start of each ShowGift.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Language;

using ToolsScp;
using home;
using Ads;

namespace CubeClear
{
    public class ToolsGiftImgScp : MonoBehaviour
    {
        public enum AwardType
        {
            BLUEPRINT,
            SCORE
        }

        private static Dictionary<AwardType, string> awardInfoFormat = new Dictionary<AwardType, string>()
			{
				{AwardType.BLUEPRINT, "下轮出现三个"},
				{AwardType.SCORE, "得分永久增加{0}%"}
			};
        /// <summary>
        /// The child objects AwardToggle0..2 and BluePrintMod0..2 are looked up by index up to this
        /// count, so they must exist for every index.
        /// </summary>
        private static int awardNum = 3;

        /// <summary>
        /// Shape ids offered per game mode.
        /// </summary>
        private static Dictionary<home.GameStarterScp.GAMEMODE, List<int>> bluePrintShapeSet = new Dictionary<home.GameStarterScp.GAMEMODE, List<int>>()
     			{
				    {home.GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, new List<int> {1, 3, 4, 5, 6, 7, 8, 13, 14}},
                    {home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, new List<int> {1, 3, 4, 5, 6, 7, 8, 13, 14}},
                    {home.GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, new List<int> {0, 2, 3, 4, 5, 6, 7, 8, 9, 10}},
                    {home.GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, new List<int> {16, 17, 18, 19, 20}}
     			};

        /// <summary>
        /// Items are (type, parameter). For a blueprint, the parameter is a shape id. An empty list
        /// means the next ShowGift regenerates the offer.
        /// </summary>
        private List<Tuple<AwardType, int>> awards = new List<Tuple<AwardType, int>>();

        private List<BluePrintScp> bluePrintBuffer = new List<BluePrintScp>();
        
        /// <summary>
        /// Transform.Find returns null when no child has the name, and callers dereference the
        /// result without checking.
        /// </summary>
        private Transform GetAwardToggleTrans(int idx)
        {
            string transName = string.Format("AwardToggle{0}", idx);
            return this.transform.Find(transName);
        }

        private Transform GetBluePrintModTrans(int idx)
        {
            string transName = string.Format("BluePrintMod{0}", idx);
            return this.transform.Find(transName);
        }

        private void AwardsFactory(home.GameStarterScp.GAMEMODE gameMode)
        {
            awards = new List<Tuple<AwardType, int>>();
            int awardTypeNum = typeof(AwardType).GetEnumNames().Length;
            for (int i = 0; i < awardNum; i++)
            {
                // Every generated award is typed BLUEPRINT, so each parameter is a shape id.
                AwardType awardType = AwardType.BLUEPRINT;
                int awardParam = 0;
                switch (awardType)
                {
                    case AwardType.BLUEPRINT:
                        int shapeNum =  bluePrintShapeSet[gameMode].Count;
                        // Random.Range with ints excludes the upper bound, so the index is
                        // 0..Count-1. For LIUBIAN this yields a shape from 16 to 20. The three
                        // draws are independent, so duplicates can occur. A game mode missing from
                        // bluePrintShapeSet makes the dictionary lookup throw.
                        awardParam = bluePrintShapeSet[gameMode][Random.Range(0, shapeNum)];
                        break;
                    case AwardType.SCORE:
                        awardParam = 10;
                        break;
                    default:
                        break;
                }
                awards.Add(new Tuple<AwardType, int>(awardType, awardParam));
            }
        }

        public void ShowGift()
        {
            // 标题 语言设置
            LanguageBase.SetLanguage_Text(transform.Find("Title"));

            // 清空蓝图
            ClearBluePrint();

            CubeClearBGScp bg = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>();
            CubeClearBoardScp board = bg.GetBoard();
            home.GameStarterScp.GAMEMODE gameMode = bg.gameMode;

            // The awards are regenerated only when the list is short. Reopening the panel without
            // ClearAwards therefore shows the same three shapes again.
            if (awards.Count < awardNum)
            {
                AwardsFactory(gameMode);
            }

            for (int i = 0; i < awardNum; i++)
            {
                Tuple<AwardType, int> award = awards[i];
                switch (award.T1)
                {
                    case AwardType.BLUEPRINT:
                        Transform trans = GetAwardToggleTrans(i).Find("Label");
                        Language.LanguageBase.SetLanguage_RawImage(trans);

                        int shapeId = award.T2;
                        CubeClearPieceScp.PieceColor color = BluePrintScp.GetColorOfShapeId(gameMode, shapeId);
                        // Each blueprint is created in the LEFT location with GIFT status. It is
                        // then moved to its slot.
                        BluePrintScp bluePrint = board.InitOneBluePrint(shapeId, color, BluePrintScp.BluePrintLocation.LEFT, BluePrintScp.STATUS.GIFT);
                        
                        Transform posTrans = GetBluePrintModTrans(i);
                        Vector3 posAfterInit = posTrans.position;
                        // Only x and z come from the slot marker. The y value set at creation is
                        // kept.
                        bluePrint.transform.position = new Vector3(posAfterInit.x, bluePrint.transform.position.y, posAfterInit.z);
                        
                        bluePrint.ShowOnUI();
                        // The blueprint is buffered so the next ShowGift or ClearBluePrint can
                        // destroy it.
                        bluePrintBuffer.Add(bluePrint);
                        break;
                    case AwardType.SCORE:
                        int score = award.T2;
                        break;
                    default:
                        break;
                }
            }


        }
        
        /// <summary>
        /// This returns the first award whose toggle is on, or null when none is on. It indexes
        /// awards directly, so ShowGift must have filled the list first.
        /// </summary>
        public Tuple<AwardType, int> GetChoosedAward()
        {
            int choosedIdx = -1;
            for (int i = 0; i < awardNum; i++)
            {
                Transform awardTrans = GetAwardToggleTrans(i);
                Toggle toggle = awardTrans.GetComponent<Toggle>();
                if (toggle.isOn)
                {
                    choosedIdx = i;
                    break;
                }
            }
            if (choosedIdx >= 0)
            {
                return awards[choosedIdx];
            }
            else 
            {
                return null;
            }
        }

        /// <summary>
        /// This empties the offer without touching the displayed blueprints. New shapes appear only
        /// on the next ShowGift.
        /// </summary>
        public void ClearAwards()
        {
            awards = new List<Tuple<AwardType, int>>();
        }

        public void ClearBluePrint()
        {
            foreach (BluePrintScp bluePrint in bluePrintBuffer)
            {
                // DestroyImmediate removes the objects at once, so the new blueprints that
                // ShowGift creates right after never share the frame with the old ones.
                GameObject.DestroyImmediate(bluePrint.gameObject);
            }
            bluePrintBuffer = new List<BluePrintScp>();
        }


    }
}
