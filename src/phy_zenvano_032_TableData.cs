/*
 * Plots resistance against another measured quantity on a curve panel, reading its data and flags
 * from the phy_zenvano_032 singleton. Start sets the panel scales and creates a first curve of 9
 * points parked at -10000. Update watches the singleton's flags: updateTable re-scales and
 * relabels the axes, refushTable copies the impurity and resistance lists into the curve at index
 * lineNum, and each flag is cleared once handled. Each change ends with OnButtonRefreshClick.
 * SetZZero then runs every frame to put panel children back at local z = 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class phy_zenvano_032_TableData : MonoBehaviour {

    public phy_zenvano_032_PanelCurveObject_S panelSetting;

    /// <summary>
    /// Set in Start, so other scripts can reach it only after this component has started.
    /// </summary>
    public static phy_zenvano_032_TableData instance;
    public Transform panelBody;
    /// <summary>
    /// Index of the curve that Start, CreateNewQuXian and the refushTable copy all write to;
    /// nothing shown changes it after Start.
    /// </summary>
    public int lineNum = 0;
    /// <summary>
    /// Counter appended to each new curve's display name; CreateNewQuXian raises it after each
    /// curve it adds.
    /// </summary>
    public int line = 0;
    /// <summary>
    /// Filled in Start with 10 colours; CreateNewQuXian picks one by lineNum, which its guard keeps
    /// below 8.
    /// </summary>
    public List<Color> lineColors;
    #region 系统函数
    void Start () 
    {
        instance = this;
        lineNum = 0;

        lineColors.Add(new Color(0, 1, 0));
        lineColors.Add(new Color(0, 1, 1));
        lineColors.Add(new Color(1, 0, 0));
        lineColors.Add(new Color(1, 0.5f, 0));
        lineColors.Add(new Color(1, 0, 1));
        lineColors.Add(new Color(1, 1, 0));
        lineColors.Add(new Color(0, 1, 0.5f));
        lineColors.Add(new Color(1, 0, 0.5f));
        lineColors.Add(new Color(0.5f, 0, 0.5f));
        lineColors.Add(new Color(0.5f, 0, 1));

        panelSetting.labObjCurve.fScaleX = 0.12f;
        panelSetting.labObjCurve.fScaleY = 3.5f;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;
        panelSetting.centerX = -100;
        panelSetting.centerY = -50;
        panelSetting.labObjCurve.strX = "n/m";
        panelSetting.labObjCurve.strY = "R/Ω";
        panelSetting.labObjCurve.iRecordState = 2;

        // curves[lineNum] is the curve just added only while the list starts empty and lineNum is
        // 0.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[lineNum].strDrawType = "Curve";
        panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "Auto";
        panelSetting.labObjCurve.curves[lineNum].strNameX = "";
        panelSetting.labObjCurve.curves[lineNum].strNameY = "";
        panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["R/Ω"] + "";
        panelSetting.labObjCurve.curves[lineNum].colFront = new Color(0, 1, 0);
        for (int i = 0; i < 9; i++)
        {
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        }

        // Counts curves[0] but writes curves[lineNum]; both are the same curve here because
        // lineNum was set to 0 above.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; ++i)
        {
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -10000;
        }

        panelSetting.OnButtonRefreshClick();
    }


    // Update is called once per frame
    void Update () 
    {
        if (!phy_zenvano_032.instance.isChange)
        {
            // Raises isChange only once index is 4 or 5 with isRemeber set; nothing here lowers it
            // again.
            if ((phy_zenvano_032.instance.index == 4 || phy_zenvano_032.instance.index == 5)
                && phy_zenvano_032.instance.isRemeber)
            {
                phy_zenvano_032.instance.isChange = true;
            }
        }

        if (phy_zenvano_032.instance.updateTable)
        {
            // Choice by fenbu: values 0 and 1 get the resistance axis scaled by change, and any
            // other value gets fixed scales labelled "调零前N".
            if (phy_zenvano_032.instance.fenbu == 0 || phy_zenvano_032.instance.fenbu == 1)
            {
                if (phy_zenvano_032.instance.fenbu == 0)
                {
                    // The change branch below sets fScaleY to 6 in both cases, so this 3.5 does
                    // not last past the next few lines.
                    panelSetting.labObjCurve.fScaleY = 3.5f;
                }
                if (phy_zenvano_032.instance.change == 0)
                {
                    panelSetting.labObjCurve.fScaleX = 3;
                    panelSetting.labObjCurve.fScaleY = 6;
                }
                else
                {
                    panelSetting.labObjCurve.fScaleX = 0.04f;
                    panelSetting.labObjCurve.fScaleY = 6;
                }
                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;
                panelSetting.centerX = -100;
                panelSetting.centerY = -50;
                if (phy_zenvano_032.instance.change == 0)
                    panelSetting.labObjCurve.strX = "labelX1";
                else
                    panelSetting.labObjCurve.strX = "labelX2";
                panelSetting.labObjCurve.strY = "R/Ω";
                panelSetting.labObjCurve.iRecordState = 2;
            }
            else
            {
                panelSetting.labObjCurve.fScaleX = 10;
                panelSetting.labObjCurve.fScaleY = 1;
                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;
                panelSetting.centerX = -100;
                panelSetting.centerY = -50;
                panelSetting.labObjCurve.strX = "调零前N";
                panelSetting.labObjCurve.strY = "R/Ω";
                panelSetting.labObjCurve.iRecordState = 2;
            }
            panelSetting.OnButtonRefreshClick();
            // Clearing the flag makes the re-layout run once per request, not every frame.
            phy_zenvano_032.instance.updateTable = false;
        }

        // The lineNum < 8 check matches the CreateNewQuXian limit.
        if (phy_zenvano_032.instance.refushTable && lineNum < 8)
        {
            // Each index i needs a matching curveDatas point and resistance entry. Example:
            // impurity [2, 0] with resistance [5, 7] gives point 0 = (2, 5), and point 1 goes to
            // (-10000, -10000) because a zero impurity is treated as no reading.
            for (int i = 0; i < phy_zenvano_032.instance.impurity.Count; ++i)
            {
                if (phy_zenvano_032.instance.impurity[i] != 0)
                {
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = phy_zenvano_032.instance.impurity[i];
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = phy_zenvano_032.instance.resistance[i];
                }
                else
                {
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -10000;
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -10000;
                }
            }
            phy_zenvano_032.instance.refushTable = false;
            panelSetting.OnButtonRefreshClick();
        }

        SetZZero();
    }
    #endregion

    #region 自定义函数

    public void CreateNewQuXian()
    {
        // At 8 or more, no curve is added and line stays the same.
        if (lineNum >= 8)
        {
            return;
        }

        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[lineNum].strDrawType = "Curve";
        panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "Auto";
        panelSetting.labObjCurve.curves[lineNum].strNameX = "";
        panelSetting.labObjCurve.curves[lineNum].strNameY = "";
        panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["R/Ω"] + line;
        panelSetting.labObjCurve.curves[lineNum].colFront = lineColors[lineNum];

        // Ten points are added here against nine in Start, and they are parked at -100000 instead
        // of -10000.
        for (int i = 0; i < 10; i++)
        {
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        }

        for (int i = 0; i < 10; ++i) {
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -100000;
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -100000;
        }
        line++;
        panelSetting.OnButtonRefreshClick();
    }

    public void SetZZero()
    {
        // Needs panelBody to have at least two children and its first child to have at least one.
        // The z of that first child's last child decides whether the first two loops run.
        Vector3 localVector = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        if (localVector.z != 0)
        {
            for (int i = 0; i < panelBody.childCount; ++i)
            {
                panelBody.GetChild(i).transform.localPosition =
                    new Vector3(panelBody.GetChild(i).transform.localPosition.x,
                    panelBody.GetChild(i).transform.localPosition.y, 0);
            }

            for (int i = 0; i < panelBody.GetChild(0).childCount; ++i)
            {
                panelBody.GetChild(0).GetChild(i).transform.localPosition =
                    new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x,
                    panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
            }
        }
        // Children of the second child are flattened every frame, whatever the check above found.
        for (int i = 0; i < panelBody.GetChild(1).childCount; ++i)
        {
            panelBody.GetChild(1).GetChild(i).transform.localPosition =
                    new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x,
                    panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
        }
    }

    #endregion
}
