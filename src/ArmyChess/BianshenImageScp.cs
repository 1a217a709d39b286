/*
 * Shows the role the transform wheel landed on in the child InfoText label and logs it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ArmyChess
{
    public class BianshenImageScp : MonoBehaviour
    {
        //显示转盘选中的变身角色
        public void SetInfo(PieceScp.ROLE role)
        {
            transform.Find("InfoText").GetComponent<Text>().text = role.ToString();
            Debug.Log($"The wheel stops on {role}");
        }
    }
}
