/*
 * Lays out a callout label from fixed child slots. Child 1 is a leader line rotated by Angle and
 * stretched to distance, child 3 is an underline sized to the text in child 2, and the text sits 7
 * units above the underline. The object's name prefix can replace the default angle of 30 and
 * length of 60. Each frame the text copies this object's local rotation.
 */
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;

public class S_PartName : MonoBehaviour {
    /// <summary>
    /// 角度
    /// </summary>
    public float Angle;
    /// <summary>
    /// 距离
    /// </summary>
    public float distance;
    /// <summary>
    /// 父对象的图片
    /// </summary>
    private RectTransform Imagerct;
    /// <summary>
    /// 该对象票图片
    /// </summary>
    private RectTransform Image1rct;

	void Start () {
        Angle = 30;
        distance = 60;

        // The object needs at least four children, with indices 1, 2 and 3 in these roles.
        Imagerct = transform.GetChild(1).GetComponent<RectTransform>();
        Image1rct = transform.GetChild(3).GetComponent<RectTransform>();

        // A name matching none of these prefixes keeps the defaults of 30 and 60.
        ControlSingleAngle("FenLiao_Btn", 30, 100);
        ControlSingleAngle("ShiTui", 15, 60);
        ControlSingleAngle("FangNei_Btn", -25, 80);
        ControlSingleAngle("RunHua_Bg", -15, 60);
        ControlSingleAngle("GongLiao_Bg", 15, 50);
        ControlSingleAngle("DaoLiao_Btn", 30, 80);
        ControlSingleAngle("UNKNOWN_PART", 40, 60);

        float angle = Angle * Mathf.Deg2Rad;
        string s = transform.GetChild(2).GetComponent<Text>().text;

        // The underline is 2 units wider than the text's preferred width.
        transform.GetChild(3).GetComponent<RectTransform>().sizeDelta = new Vector2(transform.GetChild(2).GetComponent<Text>().preferredWidth + 2, 0.3f);

        // With 30 and 60 the leader tip is at about (52, 30); adding half the underline width puts
        // its left end at the tip when its pivot is centred.
        Image1rct.anchoredPosition = new Vector2(distance * Mathf.Cos(angle) + Image1rct.sizeDelta.x / 2, distance * Mathf.Sin(angle));

        transform.GetChild(2).GetComponent<RectTransform>().anchoredPosition = transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 7);

        // The leader sits halfway to the tip, about (26, 15) in that example, so a line of length
        // distance rotated by Angle runs from the origin to the tip.
        Imagerct.anchoredPosition = new Vector2(distance * Mathf.Cos(angle) / 2, Image1rct.anchoredPosition.y / 2);

        transform.GetChild(1).GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, Angle);
        transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(distance, 0.4f);
	}

    void Update()
    {
        transform.GetChild(2).GetComponent<RectTransform>().localEulerAngles = transform.localEulerAngles;
    }

    /// <summary>
    /// 单独调整角度方法
    /// </summary>
    /// <param name="_name">文本名</param>
    /// <param name="_angle">旋转角度</param>
    /// <param name="_distance">延伸长度</param>
    private void ControlSingleAngle(string _name, float _angle, float _distance)
    {
        if (transform.name.StartsWith(_name))
        {
            GetComponent<S_PartName>().Angle = _angle;
            GetComponent<S_PartName>().distance = _distance;
        }
    }
}
