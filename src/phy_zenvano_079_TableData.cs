/*
 * Runs a measurement table that fills one row per trial from a shared experiment singleton and
 * keeps cleared rows queued for refilling. OnRemeberButtonClick writes the length columns and sets
 * isLength. Update writes the time column when the singleton raises isRefush and sets isTime. Once
 * both flags are set, Update moves on to the next row: the first queued cleared index if numClears
 * is not empty, otherwise num. OnChoseClearButtonClick empties a row and queues its index. Every
 * frame Update also resizes the panel and shows or hides the fifth column according to isShow.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_zenvano_079_TableData : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts can only reach this table after this component has started.
    /// </summary>
    public static phy_zenvano_079_TableData instance;

    public GameObject DrawLines;
    public GameObject nextButton;
    public GameObject title01, title02;
    public GameObject text;
    public GameObject lines;

    /// <summary>
    /// Label written into the first cell of each row added at runtime; because Start sets it to 10,
    /// the first added row reads "10".
    /// </summary>
    private int numLine;
    /// <summary>
    /// num is the index of the next new row to fill when no cleared rows are queued. clearNums
    /// counts the cleared rows still waiting, and OnNiheButtonClick subtracts it from num.
    /// </summary>
    public int num, clearNums;
    /// <summary>
    /// isTime and isLength record whether the time and the length of the current row have been
    /// written; Update advances to another row only when both are true.
    /// </summary>
    public bool isTime, isLength, isRemove;
    // Start is called before the first frame update
    void Start()
    {
        clearNums = 0;
        instance = this;

        num = 0;
        numLine = 10;

        isTime = false;
        isLength = false;
    }

    // Update is called once per frame
    void Update()
    {
        // numClears holds cleared row indices, so while it is not empty the row being filled is
        // its first entry instead of the next new row.
        if (phy_zenvano_079.instance.numClears.Count != 0)
        {
            phy_zenvano_079.instance.remeberNum = phy_zenvano_079.instance.numClears[0];

            if (phy_zenvano_079.instance.timeTs.Count != 0 && phy_zenvano_079.instance.isRefush)
            {
                // A zero time is what OnChoseClearButtonClick stores for a cleared slot, so a zero
                // is not written into the cell.
                if (phy_zenvano_079.instance.timeTs[phy_zenvano_079.instance.numClears[0]] != 0)
                {
                    InputField zTime = transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_zenvano_079.instance.numClears[0]).GetChild(3).GetChild(0).GetComponent<InputField>();
                    float zNum = phy_zenvano_079.instance.timeTs[phy_zenvano_079.instance.remeberNum];
                    zTime.text = zNum.ToString("F2");
                }
                phy_zenvano_079.instance.isRefush = false;
                isTime = true;
            }

            if (isTime && isLength)
            {
                // Adds a spare row when the filled row is the last one, so a next row exists
                // before the queue advances.
                if (phy_zenvano_079.instance.remeberNum >= transform.GetChild(2).GetChild(0).GetChild(0).childCount - 1)
                    OnAddButtonlick();

                // Dequeues the refilled index; num then becomes lengths.Count so that new
                // measurements resume after the existing entries.
                phy_zenvano_079.instance.numClears.Remove(phy_zenvano_079.instance.numClears[0]);
                clearNums--;
                isTime = false;
                isLength = false;
                phy_zenvano_079.instance.isRefushLine = true;
                phy_zenvano_079.instance.isCeliang = false;
                num = phy_zenvano_079.instance.lengths.Count;
            }
        }
        else
        {
            // With no cleared rows queued, the target row is num, the next new row.
            phy_zenvano_079.instance.remeberNum = num;

            if (phy_zenvano_079.instance.timeTs.Count != 0 && phy_zenvano_079.instance.isRefush)
            {
                // Creates the row if num has reached the row count, so the GetChild call below
                // does not go out of range.
                if (phy_zenvano_079.instance.remeberNum >= transform.GetChild(2).GetChild(0).GetChild(0).childCount)
                    OnAddButtonlick();

                // Only an empty time cell is filled, so a time already shown in that row is kept.
                if (transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_zenvano_079.instance.remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text == string.Empty)
                {
                    InputField n = transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_zenvano_079.instance.remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>();
                    float l = phy_zenvano_079.instance.timeTs[phy_zenvano_079.instance.remeberNum];
                    n.text = l.ToString("F2");
                }
                phy_zenvano_079.instance.isRefush = false;
                isTime = true;
            }

            if (isTime && isLength)
            {
                if (phy_zenvano_079.instance.remeberNum >= transform.GetChild(2).GetChild(0).GetChild(0).childCount - 1)
                    OnAddButtonlick();

                // Both values are in, so the index moves to the next row and num follows it.
                phy_zenvano_079.instance.remeberNum++;
                num = phy_zenvano_079.instance.remeberNum;
                isLength = false;
                isTime = false;
                phy_zenvano_079.instance.isRefushLine = true;
                phy_zenvano_079.instance.isCeliang = false;
            }
        }

        // Layout is reapplied every frame. The isShow state uses a taller header and a container
        // height of 79 and shows child 4 of each row; the other state uses a height of 63.1 and
        // hides that column.
        if (phy_zenvano_079.instance.isShow)
        {
            transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(0, 13.2f);
            transform.GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(260, 110.8f);
            transform.GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition3D = new Vector3(130f,-55.6f, 0);
            transform.GetChild(4).GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 20.5f, 0);
            transform.GetChild(2).GetChild(1).GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-78.4f, 0.4f, 0);

            RectTransform zTemp = transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>();
            Vector2 zRect = transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta;
            zTemp.sizeDelta = new Vector2(zRect.x, 79);

            transform.GetChild(1).GetChild(6).gameObject.SetActive(true);

            for (int i = 0; i < transform.GetChild(2).GetChild(0).GetChild(0).childCount; i++)
            {
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(4).gameObject.SetActive(true);
            }
        }
        else
        {
            transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(0, 28);
            transform.GetChild(1).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(260, 95f);
            transform.GetChild(1).GetChild(0).GetComponent<RectTransform>().anchoredPosition3D = new Vector3(130f, -48f, 0);
            transform.GetChild(4).GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 37f, 0);
            transform.GetChild(2).GetChild(1).GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-78.4f, 16f,0);

            RectTransform zTemp = transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>();
            Vector2 zRect = transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta;
            zTemp.sizeDelta = new Vector2(zRect.x, 63.1f);

            transform.GetChild(1).GetChild(6).gameObject.SetActive(false);

            for (int i = 0; i < transform.GetChild(2).GetChild(0).GetChild(0).childCount; i++)
            {
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(4).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Records the length for the current target row. isChiMove must be true, otherwise only a
    /// prompt is shown. After recording, the method resets the ruler, re-enables the ball collider
    /// and clears isChiMove, so each measurement needs a fresh ruler move.
    /// </summary>
    public void OnRemeberButtonClick()
    {
        if (!phy_zenvano_079.instance.isChiMove)
        {
            phy_zenvano_079.TiShiXianCeLiang();
            return;
        }

        phy_zenvano_079.instance.isCeliang = true;

        // The length comes from the hinge's connected anchor. For example, an anchor y of 0.75
        // gives 0.75 * 2 - 1 = 0.50.
        float zLength = phy_zenvano_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1;

        // True when num points past the end of lengths, meaning a new row is being measured. For
        // example, with 3 lengths and num = 3, 3 < 4 holds.
        if (phy_zenvano_079.instance.lengths.Count < num + 1)
        {
            if (phy_zenvano_079.instance.numClears.Count == 0)
            {
                // Nothing is queued, so the length is appended and its index equals num.
                phy_zenvano_079.instance.lengths.Add(zLength);
                ShowMeasureRow(num);
            }
            else
            {
                // A cleared slot is queued, so that slot is overwritten instead and the list does
                // not grow.
                phy_zenvano_079.instance.lengths[phy_zenvano_079.instance.numClears[0]] = zLength;
                ShowMeasureRow(phy_zenvano_079.instance.remeberNum);
            }
        }
        else if (phy_zenvano_079.instance.numClears.Count > 0)
        {
            phy_zenvano_079.instance.lengths[phy_zenvano_079.instance.numClears[0]] = zLength;
            ShowMeasureRow(phy_zenvano_079.instance.remeberNum);
            // Sets num back to the list length so the next new row follows the last stored entry.
            num = phy_zenvano_079.instance.lengths.Count;
        }
        else
        {
            // Re-measures the row already being filled in place.
            phy_zenvano_079.instance.lengths[phy_zenvano_079.instance.remeberNum] = zLength;
            ShowMeasureRow(phy_zenvano_079.instance.remeberNum);
        }

        // When the time is still missing, the user is prompted to provide it as well.
        if (!isTime)
        {
            phy_zenvano_079.TiShiXianChangGuDing();
        }

        phy_zenvano_079.instance.isChiMove = false;
        phy_zenvano_079.instance.gangzhichi.transform.position = new Vector3(-1.26f, 0.004f, 0.01f);
        phy_zenvano_079.instance.gangzhichi.transform.eulerAngles = new Vector3(180, -90, 0);
        phy_zenvano_079.instance.smallBallDir.GetComponent<SphereCollider>().enabled = true;

        // Together with isTime, this lets Update advance to the next row.
        isLength = true;
    }

    /// <summary>
    /// Writes three derived columns from the hinge anchor y, which must lie within the range where
    /// the square root is defined. Column 1 is 2y - 1, column 2 is 2y and column 4 is sqrt(2y). For
    /// example, y = 0.75 gives 0.50, 1.50 and 1.22.
    /// </summary>
    private void ShowMeasureRow(int row)
    {
        float zAnchor = phy_zenvano_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y;
        Transform zRow = transform.GetChild(2).GetChild(0).GetChild(0).GetChild(row);

        InputField zSmall = zRow.GetChild(1).GetChild(0).GetComponent<InputField>();
        float zf = zAnchor * 2 - 1;
        zSmall.text = zf.ToString("F2");

        InputField zT = zRow.GetChild(2).GetChild(0).GetComponent<InputField>();
        float ts = zAnchor * 2;
        zT.text = ts.ToString("F2");

        InputField zClearL = zRow.GetChild(4).GetChild(0).GetComponent<InputField>();
        zClearL.text = Mathf.Sqrt(zAnchor * 2).ToString("F2");
    }

    /// <summary>
    /// Resets the whole table and all shared measurement state. The loop also resets one curve
    /// point per row, so curveDatas must have at least as many entries as there are rows;
    /// OnAddButtonlick adds one entry with each row.
    /// </summary>
    public void OnClearButtonClick()
    {
        clearNums = 0;
        for (int i = 0; i < transform.GetChild(2).GetChild(0).GetChild(0).childCount; i++)
        {
            transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>().text = string.Empty;
            transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>().text = string.Empty;
            transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>().text = string.Empty;
            transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>().text = string.Empty;

            // -10000 is the same value OnAddButtonlick gives each new curve point.
            phy_zenvano_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            phy_zenvano_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }


        // Walks backwards so every entry is removed and the lists end up empty.
        for (int i = phy_zenvano_079.instance.lengths.Count-1; i >= 0; i--)
        {
            phy_zenvano_079.instance.lengths.Remove(phy_zenvano_079.instance.lengths[i]);
        }
        isLength = false;

        for (int i = phy_zenvano_079.instance.timeTs.Count-1; i >= 0; i--)
        {
            phy_zenvano_079.instance.timeTs.Remove(phy_zenvano_079.instance.timeTs[i]);
        }
        isTime = false;

        for (int i = phy_zenvano_079.instance.numClears.Count-1; i >= 0; i--)
        {
           
            phy_zenvano_079.instance.numClears.Remove(phy_zenvano_079.instance.numClears[i]);
        }

        // Both indices go back to 0, so the next measurement fills the first row.
        phy_zenvano_079.instance.remeberNum = 0;
        num = 0;

        phy_zenvano_079.instance.isCeliang = false;
        phy_zenvano_079.instance.isNihe = false;

        // Refreshes the curve panel after its points were reset.
        phy_zenvano_079_PanelCurveObject_S.instance.OnButtonRefreshClick();

        phy_zenvano_079_MoveImage.instance.image.SetActive(false);
    }
    /// <summary>
    /// Clears the selected row (numClear) and queues its index for refilling. The checks come
    /// first: the selection image must be active, the row index must not exceed num, and the row
    /// must hold a length or a time.
    /// </summary>
    public void OnChoseClearButtonClick()
    {
        if (!phy_zenvano_079_MoveImage.instance.image.activeSelf)
        {
            phy_zenvano_079.TiShiXianXuanZe();
            return;
        }

        if (phy_zenvano_079.instance.numClear > num)
        {
            phy_zenvano_079.TiShiWuXuShanChu();
            phy_zenvano_079_MoveImage.instance.image.SetActive(false);
            return;
        }

        Transform zRow = transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_zenvano_079.instance.numClear);
        // A row with both the length and time cells empty has nothing to remove.
        if (zRow.GetChild(1).GetChild(0).GetComponent<InputField>().text == string.Empty
            && zRow.GetChild(3).GetChild(0).GetComponent<InputField>().text == string.Empty)
        {
            phy_zenvano_079.TiShiWuXuShanChu();
            phy_zenvano_079_MoveImage.instance.image.SetActive(false);
            return;
        }

        // While isNihe is set, more than five complete rows must exist, so at least five remain
        // after removing this one.
        if (phy_zenvano_079.instance.isNihe)
        {
            int zFilled = 0;
            for (int i = 0; i < transform.GetChild(2).GetChild(0).GetChild(0).childCount; i++)
            {
                Transform zLine = transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i);
                if (zLine.GetChild(1).GetChild(0).GetComponent<InputField>().text != string.Empty
                    && zLine.GetChild(3).GetChild(0).GetComponent<InputField>().text != string.Empty)
                {
                    zFilled++;
                }
            }

            // For example, with exactly 5 complete rows the removal is refused.
            if (zFilled <= 5)
            {
                phy_zenvano_079_MoveImage.instance.image.SetActive(false);
                phy_zenvano_079.TiShiWuFaShanChu();
                return;
            }
        }

        zRow.GetChild(1).GetChild(0).GetComponent<InputField>().text = string.Empty;
        zRow.GetChild(2).GetChild(0).GetComponent<InputField>().text = string.Empty;
        zRow.GetChild(3).GetChild(0).GetComponent<InputField>().text = string.Empty;
        zRow.GetChild(4).GetChild(0).GetComponent<InputField>().text = string.Empty;

        phy_zenvano_079.instance.numClears.Add(phy_zenvano_079.instance.numClear);

        // The slots are zeroed and kept in the list rather than removed, so the indices of later
        // rows stay the same.
        if (phy_zenvano_079.instance.lengths.Count > phy_zenvano_079.instance.numClear)
        {
            phy_zenvano_079.instance.lengths[phy_zenvano_079.instance.numClear] = 0;
        }
        if (phy_zenvano_079.instance.timeTs.Count > phy_zenvano_079.instance.numClear)
        {
            phy_zenvano_079.instance.timeTs[phy_zenvano_079.instance.numClear] = 0;
        }
        clearNums++;

        // The row being filled was cleared. The shorter list is padded with a 0 so both lists have
        // equal length, and the in-progress flags are dropped.
        if (phy_zenvano_079.instance.numClear == phy_zenvano_079.instance.remeberNum)
        {
            if (phy_zenvano_079.instance.lengths.Count < phy_zenvano_079.instance.timeTs.Count)
            {
                phy_zenvano_079.instance.lengths.Add(0);
            }
            else if (phy_zenvano_079.instance.lengths.Count > phy_zenvano_079.instance.timeTs.Count)
            {
                phy_zenvano_079.instance.timeTs.Add(0);
            }

            isTime = false;
            isLength = false;
            phy_zenvano_079.instance.isCeliang = false;
        }
        else if (phy_zenvano_079.instance.lengths.Count != phy_zenvano_079.instance.timeTs.Count)
        {
            if (phy_zenvano_079.instance.lengths.Count < phy_zenvano_079.instance.timeTs.Count)
            {
                phy_zenvano_079.instance.lengths.Add(0);
            }
            else
            {
                phy_zenvano_079.instance.timeTs.Add(0);
            }

            phy_zenvano_079.instance.numClears.Add(0);
            // Shifts every entry one place to the right so that num can take index 0.
            for (int i = phy_zenvano_079.instance.numClears.Count - 1; i > 0; i--)
            {
                phy_zenvano_079.instance.numClears[i] = phy_zenvano_079.instance.numClears[i - 1];
            }
            phy_zenvano_079.instance.numClears[0] = num;
            clearNums++;
        }

        // While a measurement is in progress, entry 0 is the row being filled, so it is left out
        // of the dedupe and the sort.
        int zStart = (isTime || isLength) ? 1 : 0;

        for (int i = zStart; i < phy_zenvano_079.instance.numClears.Count - 1; i++)
        {
            for (int j = i + 1; j < clearNums; j++)
            {
                if (phy_zenvano_079.instance.numClears[i] == phy_zenvano_079.instance.numClears[j])
                {
                    phy_zenvano_079.instance.numClears.Remove(phy_zenvano_079.instance.numClears[j]);
                    clearNums--;
                }
            }
        }

        // Swapping whenever a[i] < a[j] over all pairs leaves the list ascending. For example,
        // [3,1,2] becomes [1,3,2] and then [1,2,3], so the lowest cleared row is refilled first.
        for (int i = zStart; i < phy_zenvano_079.instance.numClears.Count; i++)
        {
            for (int j = zStart; j < phy_zenvano_079.instance.numClears.Count; j++)
            {
                if (phy_zenvano_079.instance.numClears[i] < phy_zenvano_079.instance.numClears[j])
                {
                    int temp = phy_zenvano_079.instance.numClears[i];
                    phy_zenvano_079.instance.numClears[i] = phy_zenvano_079.instance.numClears[j];
                    phy_zenvano_079.instance.numClears[j] = temp;
                }
            }
        }

        phy_zenvano_079.instance.isRefushLine = true;
        phy_zenvano_079_MoveImage.instance.image.SetActive(false);
    }
    /// <summary>
    /// Appends a row from the lines template, labels it with numLine and adds a matching curve
    /// point at -10000, keeping curveDatas the same length as the row list.
    /// </summary>
    public void OnAddButtonlick()
    {
        GameObject lines1 = Instantiate(lines);
        lines1.transform.parent = transform.GetChild(2).GetChild(0).GetChild(0);
        lines1.transform.GetChild(0).GetChild(0).GetComponent<InputField>().text = numLine.ToString();
        numLine++;
        lines1.transform.localScale = new Vector3(1, 1, 1);
        // The local z is set to 0 so the new row lies flat in the layout.
        lines1.transform.localPosition = new Vector3(lines1.transform.localPosition.x, lines1.transform.localPosition.y,0);

        phy_zenvano_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        int i = phy_zenvano_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count - 1;
        phy_zenvano_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
        phy_zenvano_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;

        RectTransform zTemp = lines1.transform.parent.GetComponent<RectTransform>();
        Rect zRect = lines1.transform.parent.GetComponent<RectTransform>().rect;
        // Widens the container by 36 for each added row. The height set here is overwritten by
        // Update on the next frame.
        zTemp.sizeDelta = new Vector2(zRect.width + 36, 79);
    }

    /// <summary>
    /// Shows DrawLines by restoring its scale; OnCloseButtonClick hides it again with a y scale of
    /// 0.
    /// </summary>
    public void OnDrawButtonClick()
    {
        DrawLines.transform.localScale = new Vector3(1, 1, 1);
        phy_zenvano_079.instance.refushLine = true;
        phy_zenvano_079.instance.isRefushLine = true;
    }
    /// <summary>
    /// Toggles choseLine and swaps the button, title and text to match. isShow is always set to the
    /// opposite of the new choseLine, which in turn switches the layout in Update.
    /// </summary>
    public void OnNextButtonClick()
    {
        // A line refresh is requested only when at least one row has been started.
        if(num-1 >= 0)
        {
            phy_zenvano_079.instance.isRefushLine = true;
        }

        if (!phy_zenvano_079.instance.choseLine)
        {
            phy_zenvano_079.instance.choseLine = true;
            nextButton.transform.GetChild(0).GetComponent<Text>().text = "" + Lab3D.languagesDic[""];
            nextButton.transform.GetChild(1).gameObject.SetActive(true);
            title01.GetComponent<Text>().text = "" + Lab3D.languagesDic[""];
            title02.SetActive(false);
            text.SetActive(false);
            phy_zenvano_079.instance.isShow = false;
        }
        else
        {
            phy_zenvano_079.instance.choseLine = false;
            nextButton.transform.GetChild(0).GetComponent<Text>().text = "" + Lab3D.languagesDic[""];
            nextButton.transform.GetChild(1).gameObject.SetActive(false);
            title01.GetComponent<Text>().text = "" + Lab3D.languagesDic[""];
            title02.SetActive(true);
            text.SetActive(true);
            phy_zenvano_079.instance.isShow = true;
        }

        phy_zenvano_079.instance.refushLine = true;
    }

    /// <summary>
    /// Fitting needs at least five rows that have not been cleared. For example, num = 7 with
    /// clearNums = 2 gives 5 and is allowed, while num = 6 with clearNums = 2 gives 4 and shows a
    /// prompt.
    /// </summary>
    public void OnNiheButtonClick()
    {
        if(num-clearNums < 5) {
            phy_zenvano_079.TiShiWuFaNiHe();
        }else
        {
            phy_zenvano_079.instance.isNihe = true;
            phy_zenvano_079.instance.isRefushLine = true;
        }
    }
    
    public void OnCloseButtonClick()
    {
        DrawLines.transform.localScale = new Vector3(1, 0, 1);
    }
}
