/*
 * Stateless helpers: generic list statistics (largest, smallest, top n, all-equal checks, leading
 * equal runs), random sampling without replacement, conversion between DateTime and second counts,
 * underscore-joined keys, mutable pair and triple holders, and linear maps between picture, screen
 * and unit coordinates. The list helpers return new lists or elements and leave their input
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ToolsScp
{
    public class Tools
    {

        /// <summary>
        /// Linear scan that keeps the first of any equal maxima; an empty list throws at ls[0]. Min
        /// works the same way.
        /// </summary>
        public static T Max<T>(List<T> ls) where T : IComparable<T>
        {
            T v = ls[0];
            foreach (T vv in ls)
            {
                if (v.CompareTo(vv) < 0)
                {
                    v = vv;
                }
            }
            return v;
        }
        public static T Min<T>(List<T> ls) where T : IComparable<T>
        {
            T v = ls[0];
            foreach (T vv in ls)
            {
                if (v.CompareTo(vv) > 0)
                {
                    v = vv;
                }
            }
            return v;
        }
        /// <summary>
        /// Sorts a copy ascending, reverses it unless reverse is set, then takes up to n items. For
        /// example, [3, 1, 2] with n = 2 gives [3, 2], or [1, 2] with reverse; n of zero or less
        /// gives an empty list.
        /// </summary>
        public static List<T> TopN<T>(List<T> ls, int n, bool reverse = false)
                                            where T : IComparable<T>
        {
            List<T> ls2 = new List<T>();
            ls2.AddRange(ls);
            ls2.Sort();
            if (!reverse)
            {
                ls2.Reverse();
            }

            List<T> ls3 = new List<T>();
            for (int i = 0; i < Mathf.Min(n, ls2.Count); i++)
            {
                ls3.Add(ls2[i]);
            }
            return ls3;


        }
        /// <summary>
        /// True when every adjacent pair compares equal, so empty and single-item lists count as
        /// steady.
        /// </summary>
        public static bool IsSteady<T>(List<T> ls) where T : IComparable<T>
        {
            for (int i = 0; i < ls.Count - 1; i++)
            {
                T a = ls[i];
                T b = ls[i + 1];
                if (a.CompareTo(b) != 0)
                {
                    return false;
                }
            }
            return true;
        }
        //unsteady之前的连续数字
        public static List<T> Cutoff<T>(List<T> ls) where T : IComparable<T>
        {
            List<T> ls2 = new List<T>();
            // index ends at the last item of the leading equal run. For example, [5, 5, 7, 5]
            // gives index 1 and returns [5, 5]; an empty list leaves -1 and returns an empty list.
            int index = -1;
            for (int i = 0; i < ls.Count; i++)
            {
                index = i;
                if (i == ls.Count - 1)
                {
                    break;
                }
                T a = ls[i];
                T b = ls[i + 1];
                if (a.CompareTo(b) != 0)
                {
                    break;
                }
            }
            for (int i = 0; i <= index; i++)
            {
                ls2.Add(ls[i]);
            }
            return ls2;
        }
        /// <summary>
        /// Removing each picked index from the pool keeps any position from being drawn twice.
        /// Output order is random and the count is capped at ls.Count.
        /// </summary>
        public static List<T> RandomSelect<T>(List<T> ls, int n)
        {
            List<int> indexList = new List<int>();
            for (int i = 0; i < ls.Count; i++)
            {
                indexList.Add(i);
            }
            List<T> ls2 = new List<T>();
            int nn = Mathf.Min(n, ls.Count);
            System.Random r = new System.Random();
            for (int i = 0; i < nn; i++)
            {
                int t = r.Next(0, indexList.Count);
                ls2.Add(ls[indexList[t]]);
                indexList.RemoveAt(t);
            }
            return ls2;
        }
        public static int GetTimeStamp(DateTime dateTime)
        {
            // The epoch is converted with the current time zone before subtracting, and the int
            // cast drops fractional seconds.
            DateTime sTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return (int)(dateTime.Subtract(sTime).TotalSeconds);
        }
        public static DateTime GetDateTime(int timeStamp)
        {
            DateTime sTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // GetTimeStamp(sTime) is 0, so this is the converted epoch plus timeStamp seconds,
            // undoing GetTimeStamp; for example, 60 gives one minute past it.
            return sTime.AddSeconds(timeStamp - GetTimeStamp(sTime));
        }
        /// <summary>
        /// Joins each argument's ToString with underscores, so (3, "a", true) gives "3_a_True"; a
        /// null argument throws on ToString.
        /// </summary>
        public static string GetKey(params object[] keys)
        {
            List<string> ls = new List<string>();
            foreach (object key in keys)
            {
                ls.Add(key.ToString());
            }
            return string.Join("_", ls.ToArray());
        }


    }
    public class Tuple<TT1, TT2>
    {
        public TT1 T1 { get; set; }
        public TT2 T2 { get; set; }
        public Tuple(TT1 t1, TT2 t2)
        {
            T1 = t1;
            T2 = t2;
        }
    }
    public class Triple<TT1, TT2, TT3>
    {
        public TT1 T1 { get; set; }
        public TT2 T2 { get; set; }
        public TT3 T3 { get; set; }
        public Triple(TT1 t1, TT2 t2, TT3 t3)
        {
            T1 = t1;
            T2 = t2;
            T3 = t3;
        }
    }

    /// <summary>
    /// Picture and screen positions differ only by the scale factor, and Screen2Picture undoes
    /// Picture2Screen.
    /// </summary>
    public class SpaceMap
    {
        public static float Picture2Screen(float posPicture, float scalePicture2Screen)
        {
            return posPicture * scalePicture2Screen;
        }
        public static float Screen2Picture(float posScreen, float scalePicture2Screen)
        {
            return posScreen / scalePicture2Screen;
        }
        public static float Screen2Unit(float posScreen, float screenPixel)
        {
            // Moves the origin to the screen center and divides by 100; for example, 740 on a
            // 1080-pixel axis gives (740 - 540) / 100 = 2.
            return (posScreen - screenPixel / 2) / 100;
        }

    }
}
