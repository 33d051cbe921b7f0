/*
 * Builds and refreshes a chart with up to two six-point curves, fed from the static tables in
 * phy_zenvano_009_BiaoGeData. Start sets up the axes and a first curve, and CreateNewQuXian adds a
 * second curve. UpdateQuXian reads the table entry chosen by dataNum and marks which rows are
 * valid. It then sums those rows into slot 6, recomputes the maxima over both entries, copies
 * changed points into the matching curve, rescales the axes and redraws through
 * OnButtonRefreshClick. Update flattens the z positions of the panel's children every frame.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class phy_zenvano_009_QuXianSetting : MonoBehaviour
{
    /// <summary>
    /// Chart object whose labObjCurve holds the axis scales and the curve list; every redraw in
    /// this class goes through its OnButtonRefreshClick.
    /// </summary>
    public _PanelCurveObject_S panelSetting;
    /// <summary>
    /// Assigned in Start, so it stays null until a component has started and then points to the
    /// most recent one.
    /// </summary>
    public static phy_zenvano_009_QuXianSetting instance;

    /// <summary>
    /// SetZZero needs this to have at least two children, with the first one having at least one
    /// child of its own.
    /// </summary>
    public Transform panelBody;
    public float oldTotalx = 0;
    public float oldTotalF = 0;

	[MethodImpl(MethodImplOptions.NoInlining)]
    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        // Both axis scales start at 1; UpdateQuXian later resizes them from the data maxima, while
        // the pixel sizes and centre set here are not changed again in this class.
        panelSetting.labObjCurve.fScaleX = 1f;
        panelSetting.labObjCurve.fScaleY = 1f;
        panelSetting.labObjCurve.fScalePixelX = 25;
        panelSetting.labObjCurve.fScalePixelY = 25;
        panelSetting.centerX = -43;
        panelSetting.centerY = -23;

        panelSetting.labObjCurve.strX = "X";
        panelSetting.labObjCurve.strY = "Y";
        panelSetting.labObjCurve.iRecordState = 1;

        // Curve 0 gets six points, one for each data row of a table entry (slot 6 holds the totals
        // and is not plotted).
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].strDrawType = "Lines";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "Curve";
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["Lab3D_UiName"] + "1";
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        // All six points start at (-1, -1) until UpdateQuXian copies table values into them.
        for (int i = 0; i < 6; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -1f;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -1f;
        }

        // UpdateQuXian overwrites this counter with 1 plus the number of valid rows.
        phy_zenvano_009_BiaoGeData.goodData[0]++;
        panelSetting.OnButtonRefreshClick();
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void CreateNewQuXian()
    {
        // curves[1] is hardcoded, so this only addresses the new curve when exactly one curve
        // already exists.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[1].strDrawType = "Lines";
        panelSetting.labObjCurve.curves[1].strDataSourceType = "Curve";
        panelSetting.labObjCurve.curves[1].strNameX = "";
        panelSetting.labObjCurve.curves[1].strNameY = "";
        panelSetting.labObjCurve.curves[1].strShowName = Lab3D.languagesDic["Lab3D_UiName"] + "2";
        panelSetting.labObjCurve.curves[1].colFront = new Color(0, 1, 1);

        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        // These placeholders use -100000, the same value that UpdateQuXian's change test checks
        // for.
        for (int i = 0; i < 6; i++)
        {
            panelSetting.labObjCurve.curves[1].curveDatas[i].fDataX = -100000f;
            panelSetting.labObjCurve.curves[1].curveDatas[i].fDataY = -100000f;
        }

        phy_zenvano_009_BiaoGeData.goodData[1]++;
        panelSetting.OnButtonRefreshClick();
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // After the first flattening, SetZZero returns at once on later frames.
        SetZZero();
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateQuXian()
    {
        // dataNum selects both the table entry and the curve, so curves[dataNum] must already
        // exist.
        int i = phy_zenvano_009_BiaoGeData.dataNum;
        phy_zenvano_009_BiaoGeData.myData[][] mydate = phy_zenvano_009_BiaoGeData.mydata;

        // The counter ends as 1 plus the valid rows, so an entry with four valid rows gives 5.
        phy_zenvano_009_BiaoGeData.goodData[i] = 1;
        // Slot 6 accumulates the totals, so it is cleared before summing.
        mydate[i][6].x = 0;
        mydate[i][6].F = 0;
        for (int ikk = 0; ikk < 6; ikk++)
        {
            // A row is valid only when both x and F are non-negative, with zero allowed; a row
            // holding -100000 in either field is left out of the totals and the maxima.
            if (mydate[i][ikk].F >= 0 && mydate[i][ikk].x >= 0)
            {
                phy_zenvano_009_BiaoGeData.goodData[i]++;
                mydate[i][6].x += mydate[i][ikk].x;
                mydate[i][6].F += mydate[i][ikk].F;
                mydate[i][ikk].isGoodData = true;
            }
            else
            {
                mydate[i][ikk].isGoodData = false;
            }
        }

        // The maxima are rebuilt from zero over both table entries on every call, not just the
        // selected one; if no row is valid they stay at 0.
        phy_zenvano_009_BiaoGeData.maxX = 0;
        phy_zenvano_009_BiaoGeData.maxF = 0;
        phy_zenvano_009_BiaoGeData.maxXEach[0] = 0;
        phy_zenvano_009_BiaoGeData.maxXEach[1] = 0;
        phy_zenvano_009_BiaoGeData.maxFEach[0] = 0;
        phy_zenvano_009_BiaoGeData.maxFEach[1] = 0;

        // Length - 1 skips the totals slot. The length of entry 0 is used for both entries, so
        // entry 1 must be at least as long.
        for (int j = 0; j < phy_zenvano_009_BiaoGeData.mydata[0].Length - 1; j++)
        {
            if (phy_zenvano_009_BiaoGeData.mydata[0][j].x > phy_zenvano_009_BiaoGeData.maxXEach[0])
            {
                if (phy_zenvano_009_BiaoGeData.mydata[0][j].isGoodData)
                    phy_zenvano_009_BiaoGeData.maxXEach[0] = phy_zenvano_009_BiaoGeData.mydata[0][j].x;
            }
            if (phy_zenvano_009_BiaoGeData.mydata[1][j].x > phy_zenvano_009_BiaoGeData.maxXEach[1])
            {
                if (phy_zenvano_009_BiaoGeData.mydata[1][j].isGoodData)
                {
                    phy_zenvano_009_BiaoGeData.maxXEach[1] = phy_zenvano_009_BiaoGeData.mydata[1][j].x;
                }
            }
            if (phy_zenvano_009_BiaoGeData.mydata[0][j].F > phy_zenvano_009_BiaoGeData.maxFEach[0])
            {
                if (phy_zenvano_009_BiaoGeData.mydata[0][j].isGoodData)
                {
                    phy_zenvano_009_BiaoGeData.maxFEach[0] = phy_zenvano_009_BiaoGeData.mydata[0][j].F;
                }
            }
            if (phy_zenvano_009_BiaoGeData.mydata[1][j].F > phy_zenvano_009_BiaoGeData.maxFEach[1])
            {
                if (phy_zenvano_009_BiaoGeData.mydata[1][j].isGoodData)
                {
                    phy_zenvano_009_BiaoGeData.maxFEach[1] = phy_zenvano_009_BiaoGeData.mydata[1][j].F;
                }
            }

            if (phy_zenvano_009_BiaoGeData.mydata[0][j].isGoodData)
            {
                if (phy_zenvano_009_BiaoGeData.mydata[0][j].x > phy_zenvano_009_BiaoGeData.maxX)
                {
                    phy_zenvano_009_BiaoGeData.maxX = phy_zenvano_009_BiaoGeData.mydata[0][j].x;
                }
            }

            if (phy_zenvano_009_BiaoGeData.mydata[1][j].isGoodData)
            {
                if (phy_zenvano_009_BiaoGeData.mydata[1][j].x > phy_zenvano_009_BiaoGeData.maxX)
                {
                    phy_zenvano_009_BiaoGeData.maxX = phy_zenvano_009_BiaoGeData.mydata[1][j].x;
                }
            }

            if (phy_zenvano_009_BiaoGeData.mydata[0][j].isGoodData)
            {
                if (phy_zenvano_009_BiaoGeData.mydata[0][j].F > phy_zenvano_009_BiaoGeData.maxF)
                {
                    phy_zenvano_009_BiaoGeData.maxF = phy_zenvano_009_BiaoGeData.mydata[0][j].F;
                }
            }

            if (phy_zenvano_009_BiaoGeData.mydata[1][j].isGoodData)
            {
                if (phy_zenvano_009_BiaoGeData.mydata[1][j].F > phy_zenvano_009_BiaoGeData.maxF)
                {
                    phy_zenvano_009_BiaoGeData.maxF = phy_zenvano_009_BiaoGeData.mydata[1][j].F;
                }
            }
        }

        for (int ikk = 0; ikk < 6; ikk++)
        {
            // A point is copied when both coordinates changed, or when one changed and the other
            // is not -100000. For example, if only F changed while x is -100000, the point is left
            // as it was.
            if ((mydate[i][ikk].x != panelSetting.labObjCurve.curves[i].curveDatas[ikk].fDataX &&
                 mydate[i][ikk].F != panelSetting.labObjCurve.curves[i].curveDatas[ikk].fDataY) ||
                (mydate[i][ikk].x != -100000f &&
                 mydate[i][ikk].F != panelSetting.labObjCurve.curves[i].curveDatas[ikk].fDataY) ||
                (mydate[i][ikk].x != panelSetting.labObjCurve.curves[i].curveDatas[ikk].fDataX &&
                 mydate[i][ikk].F != -100000f))
            {
                panelSetting.labObjCurve.curves[i].curveDatas[ikk].fDataX = mydate[i][ikk].x;
                panelSetting.labObjCurve.curves[i].curveDatas[ikk].fDataY = mydate[i][ikk].F;

                // The X scale changes in every case except maxX exactly equal to 3 × fScaleX. The
                // cast applies to maxX before the integer division: maxX = 10.5 gives 10 / 3 + 1 =
                // 4, so three steps cover 12.
                if (phy_zenvano_009_BiaoGeData.maxX / 3f > panelSetting.labObjCurve.fScaleX)
                {
                    panelSetting.labObjCurve.fScaleX = (int)phy_zenvano_009_BiaoGeData.maxX / 3 + 1;
                }
                else if (phy_zenvano_009_BiaoGeData.maxX < panelSetting.labObjCurve.fScaleX * 3)
                {
                    panelSetting.labObjCurve.fScaleX = (int)phy_zenvano_009_BiaoGeData.maxX / 3 + 1;
                }
                // The Y axis works the same way with two steps: maxF = 7.2 gives 7 / 2 + 1 = 4, so
                // the axis spans 8. Both rescales only run when some point was copied.
                if (phy_zenvano_009_BiaoGeData.maxF / 2f > panelSetting.labObjCurve.fScaleY)
                {
                    panelSetting.labObjCurve.fScaleY = (int)phy_zenvano_009_BiaoGeData.maxF / 2 + 1;
                }
                else if (phy_zenvano_009_BiaoGeData.maxF < panelSetting.labObjCurve.fScaleY * 2)
                {
                    panelSetting.labObjCurve.fScaleY = (int)phy_zenvano_009_BiaoGeData.maxF / 2 + 1;
                }
            }
        }

        // The chart is redrawn even when no point changed.
        panelSetting.OnButtonRefreshClick();
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void SetZZero()
    {
        // The z of the last child under the first child is used as the sign that flattening is
        // already done.
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            return;
        }

        // Only the direct children and the children of the first two children are flattened; their
        // x and y are kept.
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
        }

        for (int j = 0; j < panelBody.GetChild(0).childCount; j++)
        {
            panelBody.GetChild(0).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(j).transform.localPosition.x, panelBody.GetChild(0).GetChild(j).transform.localPosition.y, 0);
        }

        for (int j = 0; j < panelBody.GetChild(1).childCount; j++)
        {
            panelBody.GetChild(1).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(j).transform.localPosition.x, panelBody.GetChild(1).GetChild(j).transform.localPosition.y, 0);
        }
    }
}
