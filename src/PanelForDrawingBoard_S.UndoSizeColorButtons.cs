/*
 * Handles the drawing board's tool buttons: text and rubber tool selection, undo, clear, stroke
 * width and pen colour. Tool clicks set strCreatType and strMainButton, toggle the sub-button
 * strip and arrow, and update Lab3D.isHasPanelShowSelected. Undo and clear share two lists.
 * drawObjs holds the live strokes, and operateRecorders is a stack of records that undo pops from
 * its end. The width and colour handlers store fWidthNow and colNow and then retint their buttons.
 * SetSizeButtonColor reads colNow, so the size buttons take on the current pen colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    #region 图形按钮点击事件

    /// <summary>
    /// 主按钮——文本按钮点击事件
    /// </summary>
    public void OnButtonTextClick()
    {
        // Switching on raycastTarget lets the paint panel's Image receive pointer events while
        // this tool is active.
        strCreatType = "S";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        // All sub-buttons are shown first, so any hidden by an earlier tool come back. Then Clear
        // and Delete are hidden again below for the text tool.
        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(220, 20);
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(24, 15.46f);
        Lab3D.GetChildGameObjectByName(gmePanellSubButtons, "ButtonClear").SetActive(false);
        Lab3D.GetChildGameObjectByName(gmePanellSubButtons, "ButtonDelete").SetActive(false);
        strMainButton = "ButtonTextAdd";
        SetMainButtonColor();
        //代表已经激活画板上的 除宽度以外的所有按钮
        Lab3D.isHasPanelShowSelected = true;
    }
    /// <summary>
    /// 主按钮——橡皮按钮点击事件
    /// </summary>
    public void OnButtonRubberClick()
    {
        strCreatType = "橡皮擦";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        strMainButton = "ButtonRubber";
        SetMainButtonColor();
        // Detaching and re-attaching makes the rubber image the last child of the paint panel.
        // Unity UI draws later siblings on top, so the rubber cursor stays above existing strokes.
        gmeImageRubber.transform.SetParent(null);
        gmeImageRubber.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
        //代表没有激活画板上的除宽度以外的所有按钮
        Lab3D.isHasPanelShowSelected = false;
    }
    /// <summary>
    /// 主按钮——撤销按钮点击事件
    /// </summary>
    public void OnButtonUndoClick()
    {
        // Set when the popped record belongs to a run of clear records. It makes the loop pop one
        // more record, so a single undo can restore several cleared strokes.
        bool isClear = false;
        string strType = "";
        do
        {
            isClear = false;
            // With an empty stack nothing happens, and the loop exits because isClear stays false.
            if (operateRecorders.Count > 0)
            {
                strType = operateRecorders[operateRecorders.Count - 1].strType;
                if (strType != null)
                {
                    if (strType == "isLButtonClicked")
                    {
                        //撤销绘制：删除对应编号的线条
                        foreach (DrawObject drawObj in drawObjs)
                        {
                            // Undoing a drawing removes the live stroke whose iNumber matches the
                            // record. It destroys the stroke's GameObject and drops the stroke
                            // from drawObjs.
                            if (drawObj.iNumber == operateRecorders[operateRecorders.Count - 1].drawObj.iNumber)
                            {
                                GameObject.DestroyImmediate(drawObj.gmeParent);
                                drawObjs.Remove(drawObj);
                                // The break is required because drawObjs was just modified inside
                                // the foreach. Continuing the enumeration would throw.
                                break;
                            }
                        }
                    }
                    else if (strType == "C")
                    {
                        // A clear record holds a copy of the erased stroke. A fresh copy is
                        // rebuilt, added back and redrawn through ReFresh.
                        DrawObject drawObj2 = new DrawObject();
                        drawObj2.Copy(operateRecorders[operateRecorders.Count - 1].drawObj);
                        drawObjs.Add(drawObj2);
                        ReFresh(drawObj2);
                        //连续的清空记录一并撤销
                        if ((operateRecorders.Count - 2 >= 0) && operateRecorders[operateRecorders.Count - 1].isClear && operateRecorders[operateRecorders.Count - 2].isClear)
                        {
                            isClear = true;
                        }
                    }
                }
                // The top record is popped in every case, including records whose type is null or
                // not recognised.
                operateRecorders.RemoveAt(operateRecorders.Count - 1);
            }
        } while (isClear);
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        //代表没有在任何面板上被选中
        Lab3D.isHasPanelShowSelected = false;
    }

    /// <summary>
    /// 主按钮——清空按钮点击事件
    /// </summary>
    public void OnButtonDeleteClick()
    {
        //清空之前所有记录
        foreach (DrawObject drawObj in drawObjs)
        {
            // Only strokes with at least one pen length are recorded. Empty strokes are destroyed
            // without a record, so undo cannot restore them.
            if (drawObj.penLengths.Count > 0)
            {
                OperateRecorder operateRecorder = new OperateRecorder();
                operateRecorder.strType = "C";
                operateRecorder.isClear = true;
                operateRecorder.drawObj.Copy(drawObj);
                operateRecorders.Add(operateRecorder);
            }
            // Each stroke's GameObject is destroyed inside the loop. The list itself is emptied
            // only afterwards, because removing items during the foreach would break the
            // enumeration.
            GameObject.DestroyImmediate(drawObj.gmeParent);
        }
        drawObjs.Clear();
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        //代表没有在任何面板上被选中
        Lab3D.isHasPanelShowSelected = false;
    }
    

    public void SetPanelSubButtonsAllActiveTrue()
    {
        foreach (Transform tran in gmePanellSubButtons.transform)
        {
            tran.gameObject.SetActive(true);
        }
    }
    #region 宽度按钮
    /// <summary>
    /// 宽度小按钮点击事件
    /// </summary>
    public void OnButtonSize1Click()
    {
        // The three widths are 1, 2.5 and 4.5 times fWidthXiShu. SetSizeButtonColor later maps
        // each one back to its button using the cut-offs at 2 and 4.
        fWidthNow = 1 * fWidthXiShu;
        SetSizeButtonColor();
    }
    /// <summary>
    /// 宽度中按钮按钮点击事件
    /// </summary>
    public void OnButtonSize2Click()
    {
        fWidthNow = 2.5f * fWidthXiShu;
        SetSizeButtonColor();
    }
    /// <summary>
    /// 宽度大按钮按钮点击事件
    /// </summary>
    public void OnButtonSize3Click()
    {
        fWidthNow = 4.5f * fWidthXiShu;
        SetSizeButtonColor();
    }
    private void SetSizeButtonColor()
    {
        ColorBlock colorBtn1 = Lab3D.GetChildGameObjectByName(gameObject, "ButtonSize1").GetComponent<Button>().colors;
        ColorBlock colorBtn2 = Lab3D.GetChildGameObjectByName(gameObject, "ButtonSize2").GetComponent<Button>().colors;
        ColorBlock colorBtn3 = Lab3D.GetChildGameObjectByName(gameObject, "ButtonSize3").GetComponent<Button>().colors;
        // Example: with fWidthNow = 2.5 * fWidthXiShu, the first test fails because 2.5 is greater
        // than 2. The second test passes because 2.5 is at most 4, so button 2 gets colNow and the
        // other two turn grey.
        if (fWidthNow <= 2 * fWidthXiShu)
        {
            colorBtn1.normalColor = colNow;
            colorBtn2.normalColor = new Color(0.5f, 0.5f, 0.5f);
            colorBtn3.normalColor = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            if (fWidthNow <= 4 * fWidthXiShu)
            {
                colorBtn1.normalColor = new Color(0.5f, 0.5f, 0.5f);
                colorBtn2.normalColor = colNow;
                colorBtn3.normalColor = new Color(0.5f, 0.5f, 0.5f);
            }
            else
            {
                colorBtn1.normalColor = new Color(0.5f, 0.5f, 0.5f);
                colorBtn2.normalColor = new Color(0.5f, 0.5f, 0.5f);
                colorBtn3.normalColor = colNow;
            }
        }
        // All three buttons highlight in the current pen colour, whichever one is selected.
        colorBtn1.highlightedColor = colNow;
        colorBtn2.highlightedColor = colNow;
        colorBtn3.highlightedColor = colNow;

        // ColorBlock is a struct, so the edited copies have no effect until they are assigned back
        // to each Button.
        Lab3D.GetChildGameObjectByName(gameObject, "ButtonSize1").GetComponent<Button>().colors = colorBtn1;
        Lab3D.GetChildGameObjectByName(gameObject, "ButtonSize2").GetComponent<Button>().colors = colorBtn2;
        Lab3D.GetChildGameObjectByName(gameObject, "ButtonSize3").GetComponent<Button>().colors = colorBtn3;
    }
    #endregion


    #region 颜色按钮
    /// <summary>
    /// 颜色按钮1点击事件
    /// </summary>
    public void OnButtonColor1Click()
    {
        // Each colour button stores its index and copies the pen colour from its matching
        // ImageColorButton child. SetColorButtonColor then retints using the new iColButtonIndex
        // and colNow.
        iColButtonIndex = 1;
        //设置当前涂改颜色
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageColorButton1").GetComponent<Image>().color;
        SetColorButtonColor();
    }
    /// <summary>
    /// 颜色按钮2点击事件
    /// </summary>
    public void OnButtonColor2Click()
    {
        //设置当前颜色按钮为2号颜色按钮
        iColButtonIndex = 2;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageColorButton2").GetComponent<Image>().color;
        SetColorButtonColor();
    }

    /// <summary>
    /// 颜色按钮3点击事件
    /// </summary>
    public void OnButtonColor3Click()
    {
        //设置当前颜色按钮为3号颜色按钮
        iColButtonIndex = 3;

        colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageColorButton3").GetComponent<Image>().color;
        SetColorButtonColor();
    }

    /// <summary>
    /// 颜色按钮4点击事件
    /// </summary>
    public void OnButtonColor4Click()
    {
        iColButtonIndex = 4;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageColorButton4").GetComponent<Image>().color;
        SetColorButtonColor();
    }
    /// <summary>
    /// 颜色按钮5点击事件
    /// </summary>
    public void OnButtonColor5Click()
    {
        //设置当前颜色按钮为5号颜色按钮
        iColButtonIndex = 5;

        colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageColorButton5").GetComponent<Image>().color;
        SetColorButtonColor();
    }

    /// <summary>
    /// 颜色按钮6点击事件
    /// </summary>
    public void OnButtonColor6Click()
    {
        //设置当前颜色按钮为6号颜色按钮
        iColButtonIndex = 6;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageColorButton6").GetComponent<Image>().color;
        SetColorButtonColor();
    }
    /// <summary>
    /// 颜色按钮7点击事件
    /// </summary>
    public void OnButtonColor7Click()
    {
        //设置当前颜色按钮为7号颜色按钮
        iColButtonIndex = 7;

        colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageColorButton7").GetComponent<Image>().color;
        SetColorButtonColor();
    }

    /// <summary>
    /// 颜色按钮8点击事件
    /// </summary>
    public void OnButtonColor8Click()
    {
        //设置当前颜色按钮为8号颜色按钮
        iColButtonIndex = 8;

        colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageColorButton8").GetComponent<Image>().color;
        SetColorButtonColor();
    }
    #endregion



    #endregion
}
