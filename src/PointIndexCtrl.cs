/*
 * Drives one labelled point on an axis. Start finds its child Text labels by name, shows
 * PointIndex, and hides labels when the shared ShowText setting is off. On each left-mouse-button
 * or trigger release, if the rule object's x is inside this point's inclusive Min..Max range, it
 * changes the rule object's layer, calls Lab3D.UpdatePlayerAndPlayerControl, and snaps the rule
 * object to this point. RefreshTextPos writes the point's scaled distance from PointZeroPos into
 * TextPos.
 */
using UnityEngine;
using JLSGUbWRWlHBPFk832; 
using UnityEngine.UI;

public class PointIndexCtrl : MonoBehaviour
{ 
  public float PointIndex; 
  public Text PointText;
  public Text TextPos;
  public Text Index;

  /// <summary>
  /// Min and Max are inclusive x bounds for the rule object that make this point capture it.
  /// Neither is set in this file.
  /// </summary>
  public float Min;
  public float Max;

  private GameObject RuleObj;

  // Use this for initialization
  void Start()
  {  
    PointText = base.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003B862)).GetComponent<Text>();
    PointText.text = PointIndex.ToString(); 
    if (base.name != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003B17C))
    {
      TextPos = base.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003B3A6)).GetComponent<Text>();
      Index = base.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003B418)).GetComponent<Text>();
    }
    // With ShowText off, TextPos is hidden here when it is set; the child named in the earlier
    // check leaves it null.
    if (!Instance022.instance._phy_zenvano_022.ShowText) //是否显示点在轴上的情况
    {
      if (TextPos != null) TextPos.gameObject.SetActive(false);
      PointText.gameObject.SetActive(false);
    }
    RuleObj = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003A664));
  }

  // Update is called once per frame
  void Update()
  {
    // Every instance runs this test on the same release. If ranges overlap, which point ends up
    // holding the rule object depends on Unity's Update order.
    if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
    {
      if (RuleObj.transform.position.x >= Min) //坐标最小值
      {
        if (RuleObj.transform.position.x <= Max) //坐标最大值
        {
          RuleObj.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0001BEDE));
          Lab3D.UpdatePlayerAndPlayerControl();
          // Only x changes; the rule object keeps its own y and z.
          RuleObj.transform.position = new Vector3(base.transform.position.x, 
                                                   RuleObj.transform.position.y, 
                                                   RuleObj.transform.position.z);
        }
      }
    }
  }
  /// <summary>
  /// 点坐标位置
  /// </summary>
  public void RefreshTextPos()
  {
    // Point 0 returns here, so its TextPos is never written.
    if (PointIndex == 0) return;
    // Both positions are divided by 5, subtracted and multiplied by 100. For example, x 1.25 with
    // zero at 0.25 gives (0.25 - 0.05) * 100 = 20 before formatting.
    TextPos.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003B888) + ((base.transform.position.x / 5 - Instance022.instance._phy_zenvano_022.PointZeroPos.position.x / 5) * 100).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x00003FF4)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003B892);
  }
}
