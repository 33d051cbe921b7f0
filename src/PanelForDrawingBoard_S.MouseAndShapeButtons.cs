/*
 * Handles the drawing board's mouse input and its toolbar buttons. The toolbar handlers set the
 * shape code in strCreatType, switch the paint panel's raycasting on or off, and place the
 * sub-button panel and its arrow. On mouse-down, a new DrawObject with the current colour, width
 * and line type is added to drawObjs; for text input, a child object with a focused input field is
 * also built at the cursor. On mouse-up, the last DrawObject's points are converted to local
 * coordinates through gmeForTrans, and a copy is pushed to operateRecorders. Both handlers act on
 * the last list entry, so a mouse-down must come before its mouse-up.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    //panel鼠标按下事件
    public void OnPanelForDrawingBoardMouseDown()
    {
        // isCreated is cleared first so that a mouse-down which creates nothing leaves the next
        // mouse-up with nothing to record.
        isCreated = false;
        FinishTextInput(true);

        // An empty type is the plain mouse tool set by OnButtonMouseClick, so no object is made
        // and only the panels below are hidden.
        if (strCreatType != string.Empty)
        {
            Lab3D.isMouseCtrlButton = true;

            DrawObject drawObj = new DrawObject();

            drawObj.strType = strCreatType;

            drawObj.strLineType = strLineType;

            // iNumber is post-incremented, so each object gets the next number, and the GameObject
            // name built from it below differs between objects.
            drawObj.iNumber = iNumber++;

            drawObj.col = colNow;//赋值笔刷颜色
            //赋值笔刷宽度
            drawObj.fWidth = fWidthNow;

            //将 新对象添加到列表中
            drawObjs.Add(drawObj);

            isPanelForDrawingBoardMouseDown = true;

            if (strCreatType == "cmdInput")
            {
                // A text entry gets its own parent object under the paint panel, named with the
                // object's number and stored in gmeParent.
                GameObject gmeTmp = new GameObject("createDrawObj" + drawObjs[drawObjs.Count - 1].iNumber);
                //设置为 父节点的子节点
                gmeTmp.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeTmp.transform.localPosition = Vector3.zero;
                gmeTmp.transform.localScale = new Vector3(1, 1, 1);//重置缩放比

                drawObjs[drawObjs.Count - 1].gmeParent = gmeTmp;

                GameObject tmpInputField = Instantiate(gmeInputField, Vector3.zero, Quaternion.identity);
                tmpInputField.name = "inputField";
                tmpInputField.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);

                // The world position is set after parenting, so the field lands at the Lab3D mouse
                // position whatever the parent's transform is.
                tmpInputField.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0);//设置开始创建的位置
                tmpInputField.transform.localScale = new Vector3(1, 1, 1);//重置缩放比

                tmpInputField.SetActive(true);

                //输入框初始文本 与画笔颜色一致
                Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>().color = colNow;

                //输入框初始文本 与画笔宽度一致
                if (Mathf.Abs(fWidthNow - 1 * fWidthXiShu) < 0.1f)
                {
                    // Font size follows pen width: a width within 0.1 of 1, 2.5 or 4.5 times
                    // fWidthXiShu gives 13, 20 or 32, and any other width keeps the prefab's size.
                    // For example, with fWidthXiShu at 2, a width of 5 matches 2.5 × 2 and gives
                    // 20.
                    Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>().fontSize = 13;
                }
                else if (Mathf.Abs(fWidthNow - 2.5f * fWidthXiShu) < 0.1f)
                {
                    Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>().fontSize = 20;
                }
                else if (Mathf.Abs(fWidthNow - 4.5f * fWidthXiShu) < 0.1f)
                {
                    Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>().fontSize = 32;
                }

                // The field starts empty and is focused so typing goes straight into it.
                tmpInputField.GetComponent<InputField>().text = string.Empty;
                tmpInputField.GetComponent<InputField>().ActivateInputField();//可以选中输入框

                // One frame later, the lambda shows and focuses this same captured field again and
                // resets the two Lab3D flags, even if another field has been created since.
                StartCoroutine(TestInputField(() =>
                {
                    Lab3D.isHasPanelShowSelected = false;

                    tmpInputField.SetActive(true);

                    tmpInputField.GetComponent<InputField>().ActivateInputField();//可以选中输入框

                    Lab3D.isMouseCtrlButton = true;

                }));

                // isCreated is set here only for text input; mouse-up skips cmdInput, so text
                // boxes are never recorded there.
                isCreated = true;
            }
        }

        // This runs on every mouse-down, including the empty-type case.
        gmePanellSubButtons.SetActive(false);//隐藏按钮面板
        gmeImageArrow.SetActive(false);
    }



    IEnumerator TestInputField(System.Action action)
    {
        // Yielding 0 pauses the coroutine for one frame before the action runs.
        yield return 0;

        action();
    }


    public void OnPanelForDrawingBoardMouseUp()
    {
        isPanelForDrawingBoardMouseDown = false;

        // Only a finished stroke or shape flagged by isCreated is recorded; text input and the
        // mouse tool are excluded.
        if (strCreatType != string.Empty && strCreatType != "cmdInput" && isCreated)
        {
            for (int i = 0; i < drawObjs[drawObjs.Count - 1].penDots.Count; i++)
            {
                // gmeForTrans acts as a converter: setting its world position and reading
                // localPosition maps a world point into its parent's local space, and each pen dot
                // is replaced in place.
                gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].penDots[i];
                drawObjs[drawObjs.Count - 1].penDots[i] = gmeForTrans.transform.localPosition;
            }

            // Start and end points go through the same world-to-local conversion.
            gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].vct2Start;
            drawObjs[drawObjs.Count - 1].vct2Start = gmeForTrans.transform.localPosition;

            gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].vct2End;
            drawObjs[drawObjs.Count - 1].vct2End = gmeForTrans.transform.localPosition;


            // The max corner is converted before the min corner. Rect's xMax and yMax setters keep
            // xMin and yMin fixed, and the min setters keep the max fixed, so neither step
            // disturbs the other pair.
            gmeForTrans.transform.position = new Vector2
            (
                    drawObjs[drawObjs.Count - 1].rect.xMax,
                    drawObjs[drawObjs.Count - 1].rect.yMax
            );
            drawObjs[drawObjs.Count - 1].rect.xMax = gmeForTrans.transform.localPosition.x;
            drawObjs[drawObjs.Count - 1].rect.yMax = gmeForTrans.transform.localPosition.y;



            gmeForTrans.transform.position = new Vector2
            (
                drawObjs[drawObjs.Count - 1].rect.xMin,
                drawObjs[drawObjs.Count - 1].rect.yMin
            );
            drawObjs[drawObjs.Count - 1].rect.xMin = gmeForTrans.transform.localPosition.x;
            drawObjs[drawObjs.Count - 1].rect.yMin = gmeForTrans.transform.localPosition.y;



            // The new recorder is tagged "isLButtonClicked" and takes its drawObj from the
            // finished object through Copy, after conversion, so it holds local coordinates.
            operateRecorders.Add(new OperateRecorder());
            operateRecorders[operateRecorders.Count - 1].strType = "isLButtonClicked";

            operateRecorders[operateRecorders.Count - 1].drawObj.Copy(drawObjs[drawObjs.Count - 1]);
        }


        // This is cleared on every mouse-up, so a later release without a new creation records
        // nothing.
        isCreated = false;

    }

    public void OnButtonDown()
    {
        // A press on a toolbar button is marked as a control-button press and ends any open text
        // input.
        Lab3D.isMouseCtrlButton = true;

        FinishTextInput(true);

    }
    public void OnButtonMouseClick()
    {
        // An empty type makes later mouse-downs create nothing.
        strCreatType = string.Empty;

        // With raycastTarget off, clicks pass through the paint panel to whatever lies beneath it.
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = false;

        //鼠标单击 时关闭按钮的面板
        gmePanellSubButtons.SetActive(false);

        gmeImageArrow.SetActive(false);

        strMainButton = "MouseClick";

        //颜色重复设置
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;

    }



    public void OnButtonPenClick()
    {
        // The pen is "任意折线", the type that Update draws and the eraser removes. The other shape
        // codes are "1" arrow, "2" line, "3" rectangle and "4" ellipse. Only "cmdInput" is handled
        // specially on mouse-down, where it creates a text box.
        strCreatType = "任意折线";
        // With raycastTarget on, the paint panel catches pointer events so drawing can start.
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();

        gmePanellSubButtons.SetActive(true);//显示，用户选择 建立子面板

        gmeImageArrow.SetActive(true);

        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);//设置面板大小
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);

        // The arrow's x offset steps by 24 per tool: pen -96, line -72, arrow -48, rectangle -24,
        // ellipse 0.
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-96, 15.46f);

        strMainButton = "ButtonPen";

        //颜色重复设置
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonLineClick()
    {
        // Code "2" is a straight line; the panel setup matches the pen except for the arrow
        // offset.
        strCreatType = "2";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();

        gmePanellSubButtons.SetActive(true);//显示，用户选择 建立子面板

        gmeImageArrow.SetActive(true);

        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);//设置面板大小
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);

        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-72, 15.46f);

        strMainButton = "yscMainBtnLine";

        //颜色重复设置
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;
    }

    public void OnButtonArrowClick()
    {
        // Code "1" is an arrow shape.
        strCreatType = "1";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();

        gmePanellSubButtons.SetActive(true);//显示，用户选择 建立子面板

        gmeImageArrow.SetActive(true);

        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);//设置面板大小
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);

        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-48, 15.46f);

        strMainButton = "yscMainBtnArrow";

        //颜色重复设置
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;
    }

    public void OnButtonRectClick()
    {
        // Code "3" is a rectangle; its main-button name is "yscMainBtnRight".
        strCreatType = "3";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();

        gmePanellSubButtons.SetActive(true);//显示，用户选择 建立子面板

        gmeImageArrow.SetActive(true);

        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);//设置面板大小
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);

        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-24, 15.46f);

        // strMainButton names the selected tool before SetMainButtonColor runs.
        strMainButton = "yscMainBtnRight";

        //颜色重复设置
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;
    }

    public void OnButtonEllipseClick()
    {
        // Code "4" is an ellipse, and its main-button name is "yscMainBtnCircle".
        strCreatType = "4";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();

        gmePanellSubButtons.SetActive(true);//显示，用户选择 建立子面板

        gmeImageArrow.SetActive(true);

        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);//设置面板大小
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);

        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 15.46f);

        strMainButton = "yscMainBtnCircle";

        //颜色重复设置
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;
    }
}
