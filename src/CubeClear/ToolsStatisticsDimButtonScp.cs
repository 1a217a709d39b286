/*
 * A period selector (day, week, month, history) on the score statistics chart. A click resets the
 * sibling buttons through the panel, charts the top scores for this button's period and enlarges
 * the button; DeClick shrinks it back. GetTopScore filters the board's score record by a time
 * window from GetTimePeriod and a per-mode minimum score. It keeps the highest GetBarNum entries
 * and returns them in time order. IsCurrentGameInList and GetCurrentGameRank reuse that list for
 * the current game.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

using ToolsScp;

namespace CubeClear
{
    public class ToolsStatisticsDimButtonScp : MonoBehaviour
    {
        public enum Dimension
        {
            /// <summary>
            /// NONE has no entry in gameScoreThreshold, so a top-score query for NONE throws at the
            /// threshold lookup.
            /// </summary>
            NONE,
            DAY,
            WEEK,
            MONTH,
            HISTORY
        }

        public static Dictionary<Dimension, string> DimensionName = new Dictionary<Dimension, string>
        {
            {Dimension.DAY, "当天"},
            {Dimension.WEEK, "当周"},
            {Dimension.MONTH, "当月"},
            {Dimension.HISTORY, "历史"}
        };

        /// <summary>
        /// This gives the minimum score per mode and period for a record to be listed. It also sets
        /// the height of the placeholder bars that pad the chart. A mode missing here makes the
        /// lookups throw.
        /// </summary>
        public static Dictionary<home.GameStarterScp.GAMEMODE, Dictionary<Dimension, int>> gameScoreThreshold = new
     	        Dictionary<home.GameStarterScp.GAMEMODE, Dictionary<Dimension, int>>
		        {
				    {home.GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, new Dictionary<Dimension, int> {
                        {Dimension.DAY, 200},
                        {Dimension.WEEK, 500},
                        {Dimension.MONTH, 1000},
                        {Dimension.HISTORY, 2000}
                    }},
                    {home.GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI, new Dictionary<Dimension, int> {
                        {Dimension.DAY, 200},
                        {Dimension.WEEK, 500},
                        {Dimension.MONTH, 1000},
                        {Dimension.HISTORY, 2000}
                    }},
                    {home.GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, new Dictionary<Dimension, int> {
                        {Dimension.DAY, 2000},
                        {Dimension.WEEK, 5000},
                        {Dimension.MONTH, 10000},
                        {Dimension.HISTORY, 20000}
                    }},
                    {home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, new Dictionary<Dimension, int> {
                        {Dimension.DAY, 2000},
                        {Dimension.WEEK, 5000},
                        {Dimension.MONTH, 10000},
                        {Dimension.HISTORY, 20000}
                    }}
             	};

        public Dimension dimension;

        /// <summary>
        /// This marks the button as the chosen period. It blocks repeated clicks and tells DeClick
        /// whether to shrink.
        /// </summary>
        private bool isChoosed;

        private Vector3 scaleInit;

        private Vector3 scaleExp;

        private void Awake() 
        {
            // The scale is captured in Awake, before any animation, so scaleInit is the resting
            // size and the chosen size is 1.3 times it.
            scaleInit = transform.localScale;
            scaleExp = scaleInit * 1.3f;
        }
        
        public void Click() 
        {
            // Clicking the button already chosen does nothing: the chart is not rebuilt and the
            // button is not rescaled.
            if (isChoosed)
            {
                return;
            }
            // The statistics panel sits two levels above this button.
            ToolsStatisticsImgScp parent = this.transform.parent.parent.GetComponent<ToolsStatisticsImgScp>();
            // The siblings are reset before this button sets its own flag and scale, so any reset
            // of this button happens first and cannot undo the selection.
            parent.RestoreAllDimButton();
            ShowTopScore(dimension);
            isChoosed = true;
            ChangeScale(scaleExp);
        }
        public void DeClick()
        {
            if (isChoosed)
            {
                ChangeScale(scaleInit);
                isChoosed = false;
            }
        }

        /// <summary>
        /// This returns a half-open window [from, to) of timestamps from Tools.GetTimeStamp, built
        /// from today's local midnight.
        /// </summary>
        private static ToolsScp.Tuple<int, int> GetTimePeriod(Dimension dim)
        {
            int from = 0;
            int to = 0;

            System.DateTime dateNow = System.DateTime.Now;
            string dateNowString = dateNow.ToString("yyyyMMdd");
            // Formatting the date and parsing it back drops the time of day, giving the timestamp
            // of today's midnight.
            int tsDayBegin = ToolsScp.Tools.GetTimeStamp(System.DateTime.ParseExact(dateNowString, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
            int tsDayEnd = tsDayBegin + 3600 * 24; 

            switch (dim)
            {
                case Dimension.DAY:
                    from = tsDayBegin;
                    to = from + 3600 * 24;
                    break;
                case Dimension.WEEK:
                    int dayOfWeek = (int) dateNow.DayOfWeek;
                    // DayOfWeek gives Sunday as 0. Mapping it to 7 makes weeks run Monday to
                    // Sunday. On a Wednesday (3), from is midnight minus 2 days, and to is
                    // tomorrow's midnight plus 4 days, which is the next Monday.
                    dayOfWeek = dayOfWeek == 0 ? 7 : dayOfWeek;
                    from = tsDayBegin - 3600 * 24 * (dayOfWeek-1);
                    to = tsDayEnd + 3600 * 24 * (7-dayOfWeek);
                    break;
                case Dimension.MONTH:
                    int year = int.Parse(dateNow.ToString("yyyy"));  
                    int month = int.Parse(dateNow.ToString("MM"));
                    int dayOfMonth = int.Parse(dateNow.ToString("dd"));
                    int daysInMonth = System.DateTime.DaysInMonth(year, month);
                    // On the 15th of a 30-day month, from is today's midnight minus 14 days (the
                    // 1st). To is tomorrow's midnight plus 15 days, which is the 1st of the next
                    // month.
                    from = tsDayBegin - 3600 * 24 * (dayOfMonth-1);
                    to = tsDayEnd + 3600 * 24 * (daysInMonth-dayOfMonth);
                    break;
                case Dimension.HISTORY:
                    from = 0;
                    // For HISTORY the end is the second after "now", so with the strict < check a
                    // record stamped this exact second is included.
                    to = ToolsScp.Tools.GetTimeStamp(System.DateTime.Now) + 1;
                    break;
                // Any other value yields (0, 0), an empty window that matches no record.
                default:
                    break;
            }
            return new ToolsScp.Tuple<int, int>(from, to);
        }

        private static Dictionary<string, ToolsScp.Tuple<int, int>> GetRecord(Dimension dim)
        {
            CubeClearBoardScp board = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
            
            Dictionary<string, ToolsScp.Tuple<int, int>> recent = null;
            switch (dim)
            {
                case Dimension.DAY:
                case Dimension.WEEK:
                case Dimension.MONTH:
                    // Day, week and month all read scoreRecent, so those periods only see games
                    // kept in that record. HISTORY reads scoreHistory.
                    recent = board.scoreRecent;
                    break;
                case Dimension.HISTORY:
                    recent = board.scoreHistory;
                    break;
                default:
                    break;
            }
            return recent;
        }

        private static string GetTimeShowFormat(Dimension dim)
        {
            string format = string.Empty;
            switch (dim)
            {
                case Dimension.DAY:
                    format = "HH:mm";
                    break;
                case Dimension.WEEK:
                    // "ddd" gives the abbreviated day name in the current culture. "MMdd" gives
                    // labels such as 0315.
                    format = "ddd";
                    break;
                case Dimension.MONTH:
                    format = "MMdd";
                    break;
                case Dimension.HISTORY:
                    format = "MMdd";
                    break;
                default:
                    break;
            }
            return format;
        }

        private void ShowTopScore(Dimension dim)
        {
            // The records arrive oldest first, so the bars run left to right in time.
            List<ToolsScp.Triple<string, int, int>> top = GetTopScore(dim);
            
            string timeShowFormat = GetTimeShowFormat(dim);
            
            List<ToolsScp.Tuple<string, int>> bars = new List<ToolsScp.Tuple<string, int>>();
            foreach (ToolsScp.Triple<string, int, int> item in top) 
            {
                int score = item.T2;
                int ts = item.T3;
                string dateTimeString = ToolsScp.Tools.GetDateTime(ts).ToString(timeShowFormat);
                bars.Add(new ToolsScp.Tuple<string, int>(dateTimeString, score));
            }

            CubeClearBGScp bg = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>();
            home.GameStarterScp.GAMEMODE gameMode = bg.gameMode;
            int barNumMax = ToolsStatisticsImgScp.GetBarNum();
            int scoreThreshold = gameScoreThreshold[gameMode][dim];
            // Empty slots are padded with unlabeled bars at the threshold height. With 7 bars and
            // 3 records, i runs from 4 to 7, adding 4 placeholders for 7 bars in all.
            for (int i = bars.Count+1; i <= barNumMax; i ++)
            {
                int score = scoreThreshold;
                string timeText = string.Empty;
                bars.Add(new Tuple<string, int>(timeText, score));
            }

            ToolsStatisticsImgScp parent = this.transform.parent.parent.GetComponent<ToolsStatisticsImgScp>();
            parent.ShowChart(bars);
        }
        
        public static List<ToolsScp.Triple<string, int, int>> GetTopScore(Dimension dim)
        {
            int barNumMax = ToolsStatisticsImgScp.GetBarNum();
            CubeClearBGScp bg = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>();
            home.GameStarterScp.GAMEMODE gameMode = bg.gameMode;
            int scoreThreshold = gameScoreThreshold[gameMode][dim];

            Dictionary<string, ToolsScp.Tuple<int, int>> record = GetRecord(dim);
            ToolsScp.Tuple<int, int> period = GetTimePeriod(dim);
            int from = period.T1;
            int to = period.T2;

            List<ToolsScp.Triple<string, int, int>> recordList = new List<ToolsScp.Triple<string, int, int>>();
            foreach (KeyValuePair<string, ToolsScp.Tuple<int, int>> kvp in record)
            {
                string gameId = kvp.Key;
                int score = kvp.Value.T1;
                int ts = kvp.Value.T2;
                // The window is half-open. A BAIBIAN DAY record scoring 150 is dropped because
                // that threshold is 200.
                if (ts >= from && ts < to && score >= scoreThreshold)
                {
                    recordList.Add(new ToolsScp.Triple<string, int, int>(gameId, score, ts));
                }
            }

            // The records are sorted by score, highest first, so GetRange keeps the best ones.
            // List.Sort is not stable, so equal scores at the cutoff may be kept in any order.
            recordList.Sort(delegate(ToolsScp.Triple<string, int, int> x, ToolsScp.Triple<string, int, int> y)
            {
                return y.T2.CompareTo(x.T2);
            });
            // With fewer qualifying records than bars, the list is shorter. With none, it is
            // empty.
            int maxNum = Mathf.Min(barNumMax, recordList.Count);
            List<ToolsScp.Triple<string, int, int>> top = recordList.GetRange(0, maxNum);
            // The kept entries are sorted again by timestamp, ascending, for the chart's time
            // axis.
            top.Sort(delegate(ToolsScp.Triple<string, int, int> x, ToolsScp.Triple<string, int, int> y)
            {
                return x.T3.CompareTo(y.T3);
            });
            return top;
        }
        
        public static bool IsCurrentGameInList(Dimension dim)
        {
            CubeClearBoardScp board = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
            string currentGameId = board.GetGameId();
            List<ToolsScp.Triple<string, int, int>> top = GetTopScore(dim);
            // The dictionary acts as a set of game ids. A repeated id just overwrites its entry.
            Dictionary<string, int> dict = new Dictionary<string, int>();
            foreach (ToolsScp.Triple<string, int, int> item in top)
            {
                dict[item.T1] = 1;
            }
            // This is true only when the current game is within the period, at or above the
            // threshold, and among the top entries.
            return dict.ContainsKey(currentGameId);
        }

        public static int GetCurrentGameRank(string gameId, Dimension dim)
        {
            List<ToolsScp.Triple<string, int, int>> top = GetTopScore(dim);
            // GetTopScore returns time order, so the list is sorted by score again before ranking.
            // With scores 300 (earlier) and 500 (later), the 300 game ranks 2.
            top.Sort(delegate(ToolsScp.Triple<string, int, int> x, ToolsScp.Triple<string, int, int> y)
            {
                return y.T2.CompareTo(x.T2);
            });
            // The rank is 1-based. It stays 0 when the game is not in the top list.
            int rank = 0;
            for (int i = 0; i < top.Count; i ++)
            {
                string currentGameId = top[i].T1;
                if (currentGameId == gameId)
                {
                    rank = i + 1;
                    break;
                }
            }
            return rank;
        }

        private void ChangeScale(Vector3 scaleTo)
        {
            // Stopping the running scale animation first keeps two of them from writing localScale
            // at once when Click and DeClick follow quickly.
            StopAllCoroutines();
            StartCoroutine(ChangeScaleCoroutine(scaleTo));
        }
        
        private IEnumerator ChangeScaleCoroutine(Vector3 scaleTo)
        {
            float seconds = 0.2f;
            float theta = 0;
            // The animation starts from the current scale, so one reversed midway continues from
            // where the other stopped.
            Vector3 scaleFrom = this.transform.localScale;
            while (theta < (Mathf.PI/2))
            {
                // Sine easing moves fast at first and slows near the target over about 0.2 s. The
                // step size is scaled by deltaTime, the same way as the clue fade.
                float ratio = Mathf.Sin(theta);
                this.transform.localScale = Vector3.Lerp(scaleFrom, scaleTo, ratio);
                float delta = (Mathf.PI/2) / (seconds / Time.deltaTime);
                theta += delta;
                yield return new WaitForSeconds(Time.deltaTime);
            }
        }
    }
}
