/*
 * Moves from the comment panel to the confirmation panel: the grandparent CanvasRateScp shows the
 * confirmation, then this button hides its own parent panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Rate
{
    public class CommentSureButtonScp : MonoBehaviour
    {
        public void Click()
        {
            // GameObject.Find searches only active objects across the whole scene, so the comment
            // panel must still be active at this point.
            GameObject commentInputFieldGameObject = GameObject.Find("CommentInputField");
            Text text = commentInputFieldGameObject.transform.Find("Text").GetComponent<Text>();

            CanvasRateScp rateCanvas = transform.parent.parent.GetComponent<CanvasRateScp>();
            rateCanvas.ShowCommentConfirm();

            Transform commentImage = transform.parent;
            commentImage.gameObject.SetActive(false);
        }
    }
}
