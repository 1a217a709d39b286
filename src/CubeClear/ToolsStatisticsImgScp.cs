/*
 * Drives a chart panel of seven bars. Awake caches the bar images under BarLayout and the period
 * buttons under DimLayout. ShowChart resizes and labels those bars from (label, value) pairs.
 * ShowChartFirstTime and ShowChartGameOver call DeClick on every period button and then click one.
 * ShowChartFirstTime always clicks DAY; ShowChartGameOver clicks the widest period in which the
 * current game has a rank and also sets the localized title. Bar heights are scaled against the
 * height Bar0 had during Awake, so Awake must run before any chart is drawn.
 */
using System.Collections.Generic;
using ToolsScp;
using UnityEngine.UI;


namespace CubeClear
{
        public class ToolsStatisticsImgScp : UnityEngine.MonoBehaviour
        {
                /// <summary>
                /// Number of bar objects (Bar0 to Bar6) that Awake looks up. It is static so
                /// GetBarNum can report it without an instance, and it caps how many values
                /// ShowChart can take.
                /// </summary>
                private static int barNum = 7;
                /// <summary>
                /// Filled in index order by Awake, so barList[i] is the child named Bar followed by
                /// i.
                /// </summary>
                private List<RawImage> barList = new List<RawImage>();
                /// <summary>
                /// Holds only the periods that GetDimName maps to a button name. Any other value,
                /// such as NONE, gets no entry, and indexing with it throws KeyNotFoundException.
                /// </summary>
                private Dictionary<ToolsStatisticsDimButtonScp.Dimension, ToolsStatisticsDimButtonScp> dimDict = new Dictionary<ToolsStatisticsDimButtonScp.Dimension, ToolsStatisticsDimButtonScp>();
                /// <summary>
                /// Full-scale height, which ShowChart assigns to the bar whose value equals the
                /// largest value in the set.
                /// </summary>
                private float barMaxHeight;
                private Text title;


                public static int GetBarNum()
                {
                        return barNum;
                }

                private void Awake()
                {
                        // Everything is found by child path here, before Start and before any
                        // chart call, because later methods use these cached references directly.
                        title = transform.Find("Title").GetComponent<Text>();

                        // bar
                        for (int idx = 0; idx < barNum; idx++)
                        {
                                barList.Add(GetBar(idx));
                        }
                        // Read from Bar0's rect before ShowChart ever changes a sizeDelta, so it
                        // records the layout's original height. Reading it after a chart was drawn
                        // would give that bar's scaled height instead.
                        barMaxHeight = barList[0].GetComponent<UnityEngine.RectTransform>().rect.height;

                        // dimension
                        foreach (ToolsStatisticsDimButtonScp.Dimension dimType in System.Enum.GetValues(typeof(ToolsStatisticsDimButtonScp.Dimension)))
                        {
                                // Every enum value is tried; GetDim returns null for values with
                                // no button name, and those are skipped rather than stored.
                                ToolsStatisticsDimButtonScp dimButton = GetDim(dimType);
                                if (dimButton != null)
                                {
                                        dimDict[dimType] = dimButton;
                                }
                        }

                }

                private void Start()
                {
                        // Applies localized text to the title and localized images to each period
                        // button, using the references Awake has already cached.
                        Language.LanguageBase.SetLanguage_Text(title.transform);

                        foreach (ToolsStatisticsDimButtonScp dimButton in dimDict.Values)
                        {
                                Language.LanguageBase.SetLanguage_Image(dimButton.transform);
                        }
                }

                /// <summary>
                /// Calls DeClick on each button in dimDict. Both show methods call this first and
                /// then call Click on exactly one button.
                /// </summary>
                public void RestoreAllDimButton()
                {
                        foreach(KeyValuePair<ToolsStatisticsDimButtonScp.Dimension, ToolsStatisticsDimButtonScp> item in dimDict)
                        {
                                ToolsStatisticsDimButtonScp dimButton = item.Value;
                                dimButton.DeClick();
                        }
                }

                /// <summary>
                /// 第一次显示，显示日，并且高亮日按键，后面的需要根据游戏逻辑判断
                /// </summary>
                public void ShowChartFirstTime()
                {
                        RestoreAllDimButton();
                        // DAY must have a button in dimDict, or this indexer throws.
                        ToolsStatisticsDimButtonScp dimDay = dimDict[ToolsStatisticsDimButtonScp.Dimension.DAY];
                        dimDay.Click();
                }

                /// <summary>
                /// 如果有排名的话，就显示排名，然后确定高亮按钮
                /// 如果没有排名，那显示日，并且高亮日按钮
                /// </summary>
                public void ShowChartGameOver()
                {
                        // The game id comes from the board held by the scene object named
                        // CubeClear, and it is the key passed to GetCurrentGameRank for each
                        // period.
                        string gameId = UnityEngine.GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard().GetGameId();

                        RestoreAllDimButton();
                        // Checked from widest to narrowest period. The loop breaks at the first
                        // positive rank, so a game ranked in both MONTH and DAY shows the MONTH
                        // rank and clicks the MONTH button.
                        ToolsStatisticsDimButtonScp.Dimension[] dims = new ToolsStatisticsDimButtonScp.Dimension[]
                        {
                                ToolsStatisticsDimButtonScp.Dimension.HISTORY,
                                ToolsStatisticsDimButtonScp.Dimension.MONTH,
                                ToolsStatisticsDimButtonScp.Dimension.WEEK,
                                ToolsStatisticsDimButtonScp.Dimension.DAY
                        };
                        bool isShow = false;
                        foreach (ToolsStatisticsDimButtonScp.Dimension dim in dims)
                        {
                                int rank = ToolsStatisticsDimButtonScp.GetCurrentGameRank(gameId, dim);
                                // A rank of zero or less counts as unranked. Suffix examples: 1
                                // gives st; 22 gives nd because 22 % 10 is 2; 13 gives th because
                                // 13 % 100 / 10 is 1; 20 gives th because 20 % 10 is 0.
                                if (rank > 0)
                                {
                                        // The period name is used as the text key; the rank and its
                                        // English ordinal suffix are passed in as its format arguments.
                                        Language.LanguageBase.SetLanguage_Text(this.title.transform, dim.ToString(), new object[] { rank, rank % 100 / 10 == 1 || rank % 10 == 0 || rank % 10 > 3 ? "th" : new string[] { "", "st", "nd", "rd" }[rank % 10] });
                                        ToolsStatisticsDimButtonScp dimButton = dimDict[dim];
                                        dimButton.Click();
                                        isShow = true;
                                        break;
                                }
                        }

                        /// 如果都没有，应该是第一次玩，或者是没有过记录，这个时候显示
                        if (!isShow)
                        {
                                // With no rank in any period, the title uses the NONE key with no
                                // format arguments and the DAY button is clicked, as in
                                // ShowChartFirstTime.
                                Language.LanguageBase.SetLanguage_Text(this.title.transform, ToolsStatisticsDimButtonScp.Dimension.NONE.ToString());
                                ToolsStatisticsDimButtonScp dimDay = dimDict[ToolsStatisticsDimButtonScp.Dimension.DAY];
                                dimDay.Click();
                        }
                }

                /// <summary>
                /// The list may hold at most barList.Count entries, since entry i is drawn on
                /// barList[i]; bars past the last entry are hidden. Heights are proportional to the
                /// largest value: values 5 and 10 with a barMaxHeight of 200 give heights 100 and
                /// 200. If no value is above zero, every shown bar gets height 0.
                /// </summary>
                public void ShowChart(List<Tuple<string, int>> values)
                {
                        // Starting at int.MinValue lets any first value replace it. With an empty
                        // list it stays there, the loops below draw nothing, and every bar ends up
                        // hidden.
                        int maxValue = int.MinValue;
                        foreach (Tuple<string, int> item in values)
                        {
                                if (item.T2 > maxValue)
                                {
                                        maxValue = item.T2;
                                }
                        }

                        // All bars are re-enabled first because an earlier call with fewer values
                        // may have hidden some.
                        foreach (RawImage bar in barList)
                        {
                                bar.gameObject.SetActive(true);
                        }
                        for (int i = 0; i < values.Count; i++)
                        {
                                RawImage bar = barList[i];
                                string x = values[i].T1;
                                int y = values[i].T2;

                                // x
                                SetBarX(bar, x);
                                // y
                                SetBarY(bar, y.ToString());
                                // set
                                float h = maxValue > 0 ? 1f * y / maxValue * barMaxHeight : 0f;
                                // Only the height changes; the current width in sizeDelta.x is
                                // written back as it was.
                                UnityEngine.RectTransform rt = bar.GetComponent<UnityEngine.RectTransform>();
                                rt.sizeDelta = new UnityEngine.Vector2(rt.sizeDelta.x, h);
                        }
                        for (int i = values.Count; i < barList.Count; i++)
                        {
                                RawImage bar = barList[i];
                                bar.gameObject.SetActive(false);
                        }
                }

                /// <summary>
                /// Finds the button under DimLayout by the name GetDimName returns. A null name
                /// short-circuits to null so that Awake can skip that value.
                /// </summary>
                private ToolsStatisticsDimButtonScp GetDim(ToolsStatisticsDimButtonScp.Dimension dimType)
                {
                        string dimName = GetDimName(dimType);
                        return dimName == null ? null : transform.Find("DimLayout").Find(dimName).GetComponent<ToolsStatisticsDimButtonScp>();
                }

                /// <summary>
                /// Maps the four periods to child object names. Any other value, including NONE,
                /// falls through the switch and yields null.
                /// </summary>
                private string GetDimName(ToolsStatisticsDimButtonScp.Dimension dimType)
                {
                        string dimName = null;
                        switch(dimType)
                        {
                                case ToolsStatisticsDimButtonScp.Dimension.DAY:
                                        dimName = "DimDayButton";
                                        break;
                                case ToolsStatisticsDimButtonScp.Dimension.WEEK:
                                        dimName = "DimWeekButton";
                                        break;
                                case ToolsStatisticsDimButtonScp.Dimension.MONTH:
                                        dimName = "DimMonthButton";
                                        break;
                                case ToolsStatisticsDimButtonScp.Dimension.HISTORY:
                                        dimName = "DimHistoryButton";
                                        break;
                        }
                        return dimName;
                }

                /// <summary>
                /// Bar idx is the BarLayout child named by GetBarName, for example Bar3 for idx 3.
                /// </summary>
                private RawImage GetBar(int idx)
                {
                        string barName = GetBarName(idx);
                        return transform.Find("BarLayout").Find(barName).GetComponent<RawImage>();
                }

                private string GetBarName(int idx)
                {
                        return string.Format("Bar{0}", idx);
                }

                /// <summary>
                /// Writes the category label into the bar's child named X; SetBarY does the same
                /// for the value text in the child named Y.
                /// </summary>
                private void SetBarX(RawImage bar, string str)
                {
                        UnityEngine.UI.Text barX = bar.transform.Find("X").GetComponent<UnityEngine.UI.Text>();
                        barX.text = str;
                }

                private void SetBarY(RawImage bar, string str)
                {
                        UnityEngine.UI.Text barY = bar.transform.Find("Y").GetComponent<UnityEngine.UI.Text>();
                        barY.text = str;
                }


        }


}
