using home;
using UnityEngine;

namespace Rate
{
    /// <summary>
    /// Expects to sit two levels below the CanvasRateScp object.
    /// </summary>
    public class CommentButtonScp : MonoBehaviour
    {
        public void Click()
        {
            // The comment is recorded twice on each click.
            StatisticScp.RecordComment();

            CanvasRateScp rateCanvas = transform.parent.parent.GetComponent<CanvasRateScp>() as CanvasRateScp;
            rateCanvas.ShowComment();

            StatisticScp.RecordComment();
        }
    }
}
