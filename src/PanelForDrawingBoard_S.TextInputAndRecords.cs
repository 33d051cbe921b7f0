/*
 * Commits and records objects on the drawing board. FinishTextInput takes the newest drawObjs
 * entry when it is a Text object. If its input field is empty, the entry is discarded. Otherwise
 * the field is frozen and sized to its text, and its outline, bounding rect and start point are
 * stored in gmeForTrans's parent space. It may then append a Create OperateRecorder holding a
 * copy. CreatEllipsePoints fills penDots with an ellipse outline, and iResume runs a callback
 * after a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    /// <summary>
    /// Restores the system cursor and hides each of the rubber, pen and text cursor images that is
    /// active.
    /// </summary>
    public void OnPanelForDrawingBoard_Paint_Exit()
    {
        Cursor.visible = true;

        if (gmeImageRubber.activeSelf)
        {
            gmeImageRubber.SetActive(false);
        }

        if (gmeImagePen.activeSelf)
        {
            gmeImagePen.SetActive(false);
        }

        if (gmeImageText.activeSelf)
        {
            gmeImageText.SetActive(false);
        }
    }

    /// <summary>
    /// Produces iSegments + 1 points, starting at the top (angle 0 gives sin 0, cos 1) and stepping
    /// 360 / iSegments degrees, so the last point repeats the first and closes the curve. For
    /// example, iSegments 4, radii 2 and 1 and center (0, 0) give (0,1), (2,0), (0,-1), (-2,0),
    /// (0,1), up to float rounding.
    /// </summary>
    void CreatEllipsePoints(DrawObject drawObj, int iSegments, Vector3 vctCenter, float fradiusX, float fradiusY)
    {
        float x;
        float y = 0;
        float th = 0;
        drawObj.penDots.Clear();
        drawObj.penLengths.Clear();
        for (int i = 0; i < (iSegments + 1); ++i)
        {
            x = Mathf.Sin(Mathf.Deg2Rad * th) * fradiusX + vctCenter.x;
            y = Mathf.Cos(Mathf.Deg2Rad * th) * fradiusY + vctCenter.y;
            th += 360.0f / iSegments;
            drawObj.penDots.Add(new Vector3(x, y, 0));
        }
    }

    public void OnImageRubberDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Handles only the last drawObjs entry, and only while its field is still interactable, so a
    /// second call does nothing. Passing isNew false skips the Create record.
    /// </summary>
    public void FinishTextInput(bool isNew = true)
    {
        if (drawObjs.Count <= 0 || drawObjs[drawObjs.Count - 1].strType != "Text")
        {
            return;
        }

        GameObject gmeInputField = Lab3D.GetChildGameObjectByName(drawObjs[drawObjs.Count - 1].gmeParent, "PanelText_Display_InputField");

        if (gmeInputField.GetComponent<InputField>().interactable)
        {
            gmeInputField.GetComponent<InputField>().interactable = false;

            // An empty entry leaves no trace: its GameObject is destroyed at once and it is
            // removed from the list.
            if (gmeInputField.GetComponent<InputField>().text == string.Empty)
            {
                DestroyImmediate(drawObjs[drawObjs.Count - 1].gmeParent);
                drawObjs.RemoveAt(drawObjs.Count - 1);
            }
            else
            {
                Text text;
                float width, height;

                text = Lab3D.GetChildGameObjectByName(gmeInputField, "Text").GetComponent<Text>();
                text.text = gmeInputField.GetComponent<InputField>().text;

                // The label's preferred size becomes the field size; multiplying it by the paint
                // panel's lossyScale gives world units for the outline and rect.
                width = text.preferredWidth;
                height = text.preferredHeight;

                gmeInputField.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

                drawObjs[drawObjs.Count - 1].strText = gmeInputField.GetComponent<InputField>().text;

                drawObjs[drawObjs.Count - 1].vct2Start = gmeInputField.transform.position;

                // Five world points walk right, down, left and back from the field position,
                // treating it as the top-left corner; each point gets a length of 0.
                drawObjs[drawObjs.Count - 1].penDots.Clear();
                drawObjs[drawObjs.Count - 1].penDots.Add(gmeInputField.transform.position);
                drawObjs[drawObjs.Count - 1].penDots.Add(gmeInputField.transform.position + new Vector3(width * gmePanelForDrawingBoard_Paint.transform.lossyScale.x, 0, 0));
                drawObjs[drawObjs.Count - 1].penDots.Add(gmeInputField.transform.position + new Vector3(width * gmePanelForDrawingBoard_Paint.transform.lossyScale.x, -height * gmePanelForDrawingBoard_Paint.transform.lossyScale.y, 0));
                drawObjs[drawObjs.Count - 1].penDots.Add(gmeInputField.transform.position + new Vector3(0, -height * gmePanelForDrawingBoard_Paint.transform.lossyScale.y, 0));
                drawObjs[drawObjs.Count - 1].penDots.Add(gmeInputField.transform.position);

                drawObjs[drawObjs.Count - 1].penLengths.Clear();
                drawObjs[drawObjs.Count - 1].penLengths.Add(0);
                drawObjs[drawObjs.Count - 1].penLengths.Add(0);
                drawObjs[drawObjs.Count - 1].penLengths.Add(0);
                drawObjs[drawObjs.Count - 1].penLengths.Add(0);
                drawObjs[drawObjs.Count - 1].penLengths.Add(0);

                drawObjs[drawObjs.Count - 1].rect.xMin = gmeInputField.transform.position.x;
                drawObjs[drawObjs.Count - 1].rect.xMax = gmeInputField.transform.position.x + width * gmePanelForDrawingBoard_Paint.transform.lossyScale.x;
                drawObjs[drawObjs.Count - 1].rect.yMin = gmeInputField.transform.position.y - height * gmePanelForDrawingBoard_Paint.transform.lossyScale.y;
                drawObjs[drawObjs.Count - 1].rect.yMax = gmeInputField.transform.position.y;

                // Each world point is converted by placing gmeForTrans there and reading
                // localPosition back; the rect's two corners are converted the same way. vct2End
                // is not set here and is only converted.
                for (int i = 0; i < drawObjs[drawObjs.Count - 1].penDots.Count; ++i)
                {
                    gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].penDots[i];
                    drawObjs[drawObjs.Count - 1].penDots[i] = gmeForTrans.transform.localPosition;
                }

                gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].vct2Start;
                drawObjs[drawObjs.Count - 1].vct2Start = gmeForTrans.transform.localPosition;
                gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].vct2End;
                drawObjs[drawObjs.Count - 1].vct2End = gmeForTrans.transform.localPosition;

                gmeForTrans.transform.position = new Vector2(drawObjs[drawObjs.Count - 1].rect.xMin, drawObjs[drawObjs.Count - 1].rect.yMin);
                drawObjs[drawObjs.Count - 1].rect.xMin = gmeForTrans.transform.localPosition.x;
                drawObjs[drawObjs.Count - 1].rect.yMin = gmeForTrans.transform.localPosition.y;
                gmeForTrans.transform.position = new Vector2(drawObjs[drawObjs.Count - 1].rect.xMax, drawObjs[drawObjs.Count - 1].rect.yMax);
                drawObjs[drawObjs.Count - 1].rect.xMax = gmeForTrans.transform.localPosition.x;
                drawObjs[drawObjs.Count - 1].rect.yMax = gmeForTrans.transform.localPosition.y;

                // The record holds a copy, so later edits to the live entry do not change it,
                // though gmeParent stays shared.
                if (isNew)
                {
                    OperateRecorder operateRecorder = new OperateRecorder();
                    operateRecorder.strType = "Create";
                    operateRecorder.drawObj.Copy(drawObjs[drawObjs.Count - 1]);
                    operateRecorders.Add(operateRecorder);
                }

                isCreated = false;
            }
        }
    }

    /// <summary>
    /// Waits 0.1 s, then calls action if it is not null; it must be started with StartCoroutine.
    /// </summary>
    IEnumerator iResume(Action action)
    {
        yield return new WaitForSeconds(0.1f);

        if (action != null)
        {
            action();
        }

        yield break;
    }

    public class DrawObject
    {
        /// <summary>
        /// Rebuilds penDots from new entries and reads from.penLengths index for index, so that
        /// list needs at least as many entries as from.penDots. fLengthAll is not copied.
        /// </summary>
        public void Copy(DrawObject from)
        {
            strType = from.strType;
            strLineType = from.strLineType;
            iNumber = from.iNumber;
            strText = from.strText;
            penDots.Clear();
            for (int i = 0; i < from.penDots.Count; ++i)
            {
                penDots.Add(new Vector2(from.penDots[i].x, from.penDots[i].y));
                penLengths.Add(from.penLengths[i]);
            }
            vct2Start = from.vct2Start;
            vct2End = from.vct2End;
            rect = from.rect;
            col = from.col;
            fWidth = from.fWidth;
            gmeParent = from.gmeParent;
        }

        public string strType;

        public string strLineType;
        public int iNumber;
        public string strText;

        public List<Vector2> penDots = new List<Vector2>();
        public List<float> penLengths = new List<float>();
        public float fLengthAll;
        public Vector2 vct2Start;
        public Vector2 vct2End;

        public Rect rect;
        public Color col;
        public float fWidth;

        public GameObject gmeParent;
    }

    public class OperateRecorder
    {
        public string strType;
        public bool isClear = false;
        public DrawObject drawObj = new DrawObject();
    }
}
