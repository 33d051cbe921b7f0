/*
 * Drives a blackboard panel that shows a title, up to six clickable statements and a scrollable
 * note for the chosen one, all read from ElectricsCommon.discoveryNotes. Refresh fills the labels,
 * hides empty ones and marks one as selected by putting it on the "UI3DInvisible" layer. Each
 * frame Update treats that layer as the selection signal: the first active label on it sets
 * strCurrent and the note text. RefreshSub then highlights that label and resizes the note and
 * scroll view to the text. Refresh runs once on the first Update, after Start has cached the note
 * components that RefreshSub uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlaneBlackboard_Discovery_S : MonoBehaviour
{
  public GameObject gme3DTextNameOfShiYan; // 黑板头部
  public GameObject gmeText1;
  public GameObject gmeText2;
  public GameObject gmeText3;
  public GameObject gmeText4;
  public GameObject gmeText5;
  public GameObject gmeText6;
  public GameObject gmeRawImageMask;  // 穿孔板蒙版（最上层）
  public GameObject gmeTextNote;  // 中间文本栏
  /// <summary>
  /// Cached in Start from gmeTextNote; RefreshSub reads its text and preferredHeight, so it must be
  /// set before RefreshSub runs.
  /// </summary>
  Text noteText; // 子节点

  public GameObject gmeShowLine;
  public GameObject gmeScrollView;
  RectTransform rectTransformTextNote; // 子节点

  /// <summary>
  /// Key of the statement whose note is shown; an empty string means none, which makes RefreshSub
  /// use its default all-grey branch and lets the next Update reapply the selection.
  /// </summary>
  string strCurrent = "";
  /// <summary>
  /// Defers the first Refresh to Update so that noteText and rectTransformTextNote from Start are
  /// already cached.
  /// </summary>
  bool isFirstUpdate = false;
  string strCurrentShowModel = "";   // 20210518 add
  /// <summary>
  /// 脚本初始化加载的内容
  /// </summary>
  void Start ()
  {
    noteText = gmeTextNote.GetComponent<Text>();  // 子节点1
    rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
    noteText.text = "";
  }
  /// <summary>
  /// 脚本生命期内帧自循环
  /// </summary>
  void Update ()
  {
    // On the first frame strCurrent is still empty, so RefreshSub greys every label; the checks
    // below then pick the selected label in this same frame.
    if (!isFirstUpdate)
    {
      isFirstUpdate = true;
      Refresh();
      RefreshSub();
    }

    // Labels are tested in order 1 to 6 and only the first active one on the "UI3DInvisible" layer
    // wins, so if several share that layer the lowest-numbered one is shown.
    if (gmeText1.layer == LayerMask.NameToLayer("UI3DInvisible") && gmeText1.activeSelf) // 还有另外五句话没被点击，只是被点击了第一句
    {
      // Comparing with strCurrent makes the note text and colours change only when the selection
      // changes, not on every frame.
      if (strCurrent != "毕业延误")
      {
        Lab3D.mouseState = 0;
        strCurrent = "毕业延误";
        noteText.text = ElectricsCommon.discoveryNotes.strText1_Notes;
        RefreshSub();
        // 刷新文本框内容   strText1_Notes
      }
    }
    else if (gmeText2.layer == LayerMask.NameToLayer("UI3DInvisible") && gmeText2.activeSelf)
    {
      if (strCurrent != "毕业出走")
      {
        Lab3D.mouseState = 0;
        strCurrent = "毕业出走";
        noteText.text = ElectricsCommon.discoveryNotes.strText2_Notes;
        RefreshSub();
        // 刷新文本框内容   strText2_Notes
      }
    }
    else if (gmeText3.layer == LayerMask.NameToLayer("UI3DInvisible") && gmeText3.activeSelf)
    {
      if (strCurrent != "科研叛逃")
      {
        Lab3D.mouseState = 0;
        strCurrent = "科研叛逃";
        noteText.text = ElectricsCommon.discoveryNotes.strText3_Notes;
        RefreshSub();
        // 刷新文本框内容   strText3_Notes
      }
    }
    else if (gmeText4.layer == LayerMask.NameToLayer("UI3DInvisible") && gmeText4.activeSelf)
    {
      if (strCurrent != "学师失捷")
      {
        strCurrent = "学师失捷";
        noteText.text = ElectricsCommon.discoveryNotes.strText4_Notes;
        RefreshSub();
        // 刷新文本框内容   strText4_Notes
      }
    }
    else if (gmeText5.layer == LayerMask.NameToLayer("UI3DInvisible") && gmeText5.activeSelf)
    {
      if (strCurrent != "德行未修")
      {
        strCurrent = "德行未修";
        noteText.text = ElectricsCommon.discoveryNotes.strText5_Notes;
        RefreshSub();
        // 刷新文本框内容   strText5_Notes
      }
    }
    else if (gmeText6.layer == LayerMask.NameToLayer("UI3DInvisible") && gmeText6.activeSelf)
    {
      if (strCurrent != "博采众议")
      {
        strCurrent = "博采众议";
        noteText.text = ElectricsCommon.discoveryNotes.strText6_Notes;
        RefreshSub();
        // 刷新文本框内容   strText6_Notes
      }
    }
  }
  /// <summary>
  /// 滚动条下滚事件
  /// </summary>
  public void OnScrollDown()
  {
    // Only raises the shared flag; nothing in this class clears it.
    Lab3D.isMouseCtrlButton = true;
  }
  /// <summary>
  /// 刷新黑板显示数据
  /// </summary>
  public void Refresh()
  {
    // Becomes true at the first non-empty statement, so the checks below mark at most one label on
    // the "UI3DInvisible" layer.
    bool hasSelected = false;

    gme3DTextNameOfShiYan.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strTitle;

    gmeText1.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText1;
    gmeText2.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText2;
    gmeText3.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText3;
    gmeText4.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText4;
    gmeText5.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText5;
    gmeText6.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText6;

    // Same component as noteText; clearing it here means RefreshSub shows the fallback message
    // until Update assigns a statement's note.
    gmeTextNote.GetComponent<Text>().text = "";

    // Every label goes back to "UI3D" first, so a selection left over from earlier data cannot
    // survive a refresh.
    gmeText1.layer = LayerMask.NameToLayer("UI3D");
    gmeText2.layer = LayerMask.NameToLayer("UI3D");
    gmeText3.layer = LayerMask.NameToLayer("UI3D");
    gmeText4.layer = LayerMask.NameToLayer("UI3D");
    gmeText5.layer = LayerMask.NameToLayer("UI3D");
    gmeText6.layer = LayerMask.NameToLayer("UI3D");

    // An empty string hides that statement; a non-empty one is shown and, if it is the first such,
    // marked as selected.
    if (ElectricsCommon.discoveryNotes.strText1 == "") // 说明没传进来数据
    {
      gmeText1.SetActive(false);
    }
    else // 说明传进来数据了
    {
      gmeText1.SetActive(true);
      if (!hasSelected)
      {
        hasSelected = true;
        gmeText1.layer = LayerMask.NameToLayer("UI3DInvisible");
      }
    }

    if (ElectricsCommon.discoveryNotes.strText2 == "") // 说明没传进来数据
    {
      gmeText2.SetActive(false);
    }
    else // 说明传进来数据了
    {
      gmeText2.SetActive(true);
      if (!hasSelected)
      {
        hasSelected = true;
        gmeText2.layer = LayerMask.NameToLayer("UI3DInvisible");
      }
    }

    if (ElectricsCommon.discoveryNotes.strText3 == "") // 说明没传进来数据
    {
      gmeText3.SetActive(false);
    }
    else // 说明传进来数据了
    {
      gmeText3.SetActive(true);
      if (!hasSelected)
      {
        hasSelected = true;
        gmeText3.layer = LayerMask.NameToLayer("UI3DInvisible");
      }
    }

    if (ElectricsCommon.discoveryNotes.strText4 == "") // 说明没传进来数据
    {
      gmeText4.SetActive(false);
    }
    else // 说明传进来数据了
    {
      gmeText4.SetActive(true);
      if (!hasSelected)
      {
        hasSelected = true;
        gmeText4.layer = LayerMask.NameToLayer("UI3DInvisible");
      }
    }

    if (ElectricsCommon.discoveryNotes.strText5 == "") // 说明没传进来数据
    {
      gmeText5.SetActive(false);
    }
    else // 说明传进来数据了
    {
      gmeText5.SetActive(true);
      if (!hasSelected)
      {
        hasSelected = true;
        gmeText5.layer = LayerMask.NameToLayer("UI3DInvisible");
      }
    }

    if (ElectricsCommon.discoveryNotes.strText6 == "") // 说明没传进来数据
    {
      gmeText6.SetActive(false);
    }
    else // 说明传进来数据了
    {
      gmeText6.SetActive(true);
      if (!hasSelected)
      {
        hasSelected = true;
        gmeText6.layer = LayerMask.NameToLayer("UI3DInvisible");
      }
    }

    // The separator object follows the data's isShowLine flag on every refresh.
    if (ElectricsCommon.discoveryNotes.isShowLine)
    {
      gmeShowLine.SetActive(true);
    }
    else
    {
      gmeShowLine.SetActive(false);
    }

    // Label 1 is always put on the selection layer as well; Update also requires activeSelf, so
    // when strText1 is empty and strText2 is not, label 1 stays hidden and label 2 is chosen.
    gmeText1.layer = LayerMask.NameToLayer("UI3DInvisible");
    // Clearing the key forces the next Update to treat the marked label as a new selection and
    // load its note.
    strCurrent = "";
  }
  /// <summary>
  /// 刷新文本内容显示
  /// </summary>
  public void RefreshSub()
  {
    string myStr = strCurrent;

    // The chosen label gets the lighter grey 0.85 and the other five get 0.45, so exactly one
    // stands out.
    switch (myStr)
    {
      case "毕业延误":
        // Reading .material makes Unity give this renderer its own material instance, so the
        // colour change affects only this label.
        gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

        gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        break;
      case "毕业出走":
        gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

        gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        break;
      case "科研叛逃":
        gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

        gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        break;
      case "学师失捷":
        gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

        gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        break;
      case "德行未修":
        gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

        gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        break;
      case "博采众议":
        gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        break;
      // Reached when strCurrent is empty or matches no key, for example right after Refresh.
      default: // 什么都不选择的情况
        gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        break;
    }

    // An empty note is replaced by a fixed error message, so the panel never shows a blank note
    // area.
    if (noteText.text == "") // 20200525 add
    {
      noteText.text = "UTF-8说明文字显示错误，检查PHP读取TXT时GB2312转UTF-8环节classJsonData/ElectricsDeskGenerateTask.php第974行";
    }
    if (noteText.text != "")  // 说明说明文字文件可以显示
    {
      // The note rect stays 492 wide and takes the height its text needs, so the scroll view can
      // scroll through all of it.
      rectTransformTextNote.sizeDelta = new Vector2(492, noteText.preferredHeight);
    }

    // 滚动视图 gmeScrollView 调节
    if (noteText.preferredHeight < 276.67)
    {
      // The visible window follows the text height up to 276.67; for a preferredHeight of 150 it
      // becomes 471 by 150 with nothing to scroll.
      gmeScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(471, noteText.preferredHeight);
    }
    else
    {
      // Taller text, for example 400, is capped at 276.67 and the remaining height is reached by
      // scrolling.
      gmeScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(471, 276.67f);
    }
  }
}
