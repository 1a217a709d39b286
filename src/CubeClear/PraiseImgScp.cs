using System.Collections;
using UnityEngine;
using Language;

namespace CubeClear
{
    /// <summary>
    /// The praise picture shown for a while when several lines clear at once.
    /// </summary>
    public class PraiseImgScp : MonoBehaviour
    {
        /// <summary>
        /// From two lines at once (HAO) up to five or more (TIANA). The names are text keys.
        /// </summary>
        public enum PraiseType
        {
            HAO,
            TAIBANGLE,
            BUKESIYI,
            TIANA
        }

        public void Show(PraiseType praiseType)
        {
            gameObject.SetActive(true);
            LanguageBase.SetLanguage_RawImage(transform, praiseType.ToString());
            StopAllCoroutines();
            StartCoroutine(HideAfterWhile(1f));
        }

        private IEnumerator HideAfterWhile(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            gameObject.SetActive(false);
        }
    }
}
