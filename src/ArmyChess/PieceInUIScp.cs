/*
 * Shows a piece in a UI panel as RawImage layers. InitParam has to store camp, role, outline flag
 * and scale before Start runs. Start then finds the Camp, Role and Outline children, loads their
 * textures through PieceScp's path tables, sets the outline's visibility and applies the scale
 * once.
 */
using UnityEngine;

namespace ArmyChess
{
    public class PieceInUIScp : MonoBehaviour
    {
        PieceScp.STATUS status;
        PieceScp.CAMP camp;
        PieceScp.ROLE role;
        bool outLineActive;
        Transform campTrans;
        Transform roleTrans;
        Transform outlineTrans;
        float scale = 1;
        // Start is called before the first frame update
        void Start()
        {
            campTrans = transform.Find("Camp");
            roleTrans = transform.Find("Role");
            outlineTrans = transform.Find("Outline");
            string colorPath = PieceScp.colorResourcePath[this.camp];
            campTrans.GetComponent<UnityEngine.UI.RawImage>().texture =
                (Texture)Resources.Load(colorPath);
            // The role key joins camp and role, and the table holds RED and BLUE entries only.
            string rolePath = PieceScp.roleResourcePath[PieceScp.GetKey(camp, role)];
            roleTrans.GetComponent<UnityEngine.UI.RawImage>().texture =
                (Texture)Resources.Load(rolePath);
            SetOutline();
            // The factor multiplies the existing scale instead of replacing it.
            transform.localScale *= scale;
        }
        public void InitParam(PieceScp.CAMP _camp, PieceScp.ROLE _role, PieceScp.STATUS _status,bool _outLineActive = false,float _scale =1 )
        {
            status = _status;
            camp = _camp;
            role = _role;
            outLineActive = _outLineActive;
            scale = _scale;
        }
        public PieceScp.CAMP GetCamp() { return camp; }
        public PieceScp.ROLE GetRole() { return role; }
        void SetOutline()
        {
            outlineTrans.gameObject.SetActive(this.outLineActive);
        }
        /// <summary>
        /// AddOutline and DeOutline keep the flag and the Outline child in step. They rely on
        /// outlineTrans, which Start assigns.
        /// </summary>
        public void AddOutline()
        {
            outLineActive = true;
            SetOutline();
        }
        public void DeOutline()
        {
            outLineActive = false;
            SetOutline();
        }
    }

}
