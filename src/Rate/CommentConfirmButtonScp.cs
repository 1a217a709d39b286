/*
 * Hides this button's parent panel and then the like panel through the grandparent CanvasRateScp,
 * which closes the comment flow.
 */
using UnityEngine;

namespace Rate
{
    public class CommentConfirmButtonScp : MonoBehaviour
    {
        public void Click()
        {
            Transform commentConfirmImage = transform.parent;
            commentConfirmImage.gameObject.SetActive(false);

            CanvasRateScp canvasRateScp = transform.parent.parent.GetComponent<CanvasRateScp>();
            canvasRateScp.OffOuterRate();
        }
    }
}
