/*
 * Opens the comment panel and records a comment, which blocks later Android prompts.
 */
using home;
using UnityEngine;

namespace Rate
{
    public class CommentButtonScp : MonoBehaviour
    {
        public void Click()
        {
            CanvasRateScp rateCanvas = transform.parent.parent.GetComponent<CanvasRateScp>();
            rateCanvas.ShowComment();

            StatisticScp.RecordComment();
        }
    }
}
