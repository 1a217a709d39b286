/*
 * Records a skip and hides the like panel, leaving the comment and store counters unchanged.
 */
using home;
using UnityEngine;

namespace Rate
{
    public class SkipButtonScp : MonoBehaviour
    {
        public void Click()
        {
            StatisticScp.RecordRateSkip();
            CanvasRateScp rate = transform.parent.parent.GetComponent<CanvasRateScp>();
            rate.OffOuterRate();
        }
    }
}
