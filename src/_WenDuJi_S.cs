/*
 * Writes a fixed two-line label into the TextMesh of the assigned ShiShuTxt object, reapplying it
 * every frame.
 */
using UnityEngine;

public class _WenDuJi_S : MonoBehaviour
{
    //显示数字文件
    public GameObject ShiShuTxt;
    //显示数据信息
    private TextMesh XianShiTxt;

	void Start ()
    {
        XianShiTxt = ShiShuTxt.GetComponent<TextMesh>();
	}
	
	void Update ()
    {
        XianShiTxt.text = "NON CONTACT\nTHERMOMETER";
    }
}
