/*
 * A clue image that hides itself on Start. Each time it is enabled, it appears at full opacity and
 * fades out over about 1.5 seconds on a cosine curve, then deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using ToolsScp;

namespace CubeClear
{
    public class ToolsOverClueImgScp : MonoBehaviour
    {

        void Start()  
        {
            gameObject.SetActive(false);
        }

        void OnEnable()
        {
            RawImage img = GetComponent<RawImage>();
            // Alpha is reset to 1 on each enable, because the last fade left it near zero.
            img.color = new Color(img.color.r, img.color.g, img.color.b, 1);
            StartCoroutine(HideAfterWhileCortoutin(1.5f));
        }
        
        private IEnumerator HideAfterWhileCortoutin(float seconds)
        {
            float theta = 0;
            RawImage img = this.GetComponent<RawImage>();
            // Theta runs from 0 to π/2, so alpha = cos(theta) falls from 1 toward 0, slowly at
            // first and then faster.
            while (theta < (Mathf.PI/2))
            {
                float alpha = Mathf.Cos(theta);
                img.color = new Color(img.color.r, img.color.g, img.color.b, alpha);

                // delta t / delta theta = seconds / (Mathf.PI/2)
                // delta t = seconds * delta theta / (Mathf.PI/2)
                // delta theta = (Mathf.PI/2) * delta t / seconds
                float delta = (Mathf.PI/2) / (seconds / Time.deltaTime);
                // At 60 fps, deltaTime is about 0.0167 s, so delta is about (π/2)/90, or 0.0175
                // rad. The fade then takes about 90 frames, or 1.5 s.
                theta += delta;
                yield return null;
            }
            this.gameObject.SetActive(false);
        }
    
    }
}
