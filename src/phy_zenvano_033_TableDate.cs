/*
 * Plots resistance readings against impurity values from the phy_zenvano_033 singleton on a curve
 * chart held by panelSetting. Start builds curve 0 with nine placeholder points, sets the axis
 * labels and scales, then asks the panel to redraw. Each frame, Update checks the shared
 * refushTable flag: when it is raised, Update copies the readings into the points, clears the flag
 * and redraws. SetZZero runs every frame after that and flattens the z position of the panel's
 * drawn children.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives one chart panel: curve 0 is built in Start and refilled from phy_zenvano_033 readings
/// whenever its refushTable flag is raised.
/// </summary>
public class phy_zenvano_033_TableDate : MonoBehaviour {
    public phy_zenvano_033_PanelCurveObject_S panelSetting;
    /// <summary>
    /// Set in Start, so it is null until this component has started.
    /// </summary>
    public static phy_zenvano_033_TableDate instance;
    public Transform panelBody;
    /// <summary>
    /// Index of the curve that Start, Update and CreateNewQuXian write to. Nothing shown changes it
    /// from 0.
    /// </summary>
    public int lineNum = 0;
    /// <summary>
    /// Number appended to each curve's show name. CreateNewQuXian raises it by one after each use,
    /// but Start does not, so Start's curve and the first created curve both end in 0.
    /// </summary>
    public int line = 0;
    public List<Color> lineColors = new List<Color>();

    void Start() {
        instance = this;
        // The ten colours below are the palette that CreateNewQuXian picks from by lineNum.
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

        // The nine points added here are the slots that Update fills by reading index, so the
        // readings list can hold at most nine entries.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());

        // Every slot starts at -10000, the same value Update writes for a zero reading, so
        // unfilled and zero readings look the same.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++) {
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -10000;
        }
        panelSetting.labObjCurve.curves[lineNum].strDrawType = "空心点与线段";
        panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "程序传递数据";
        panelSetting.labObjCurve.curves[lineNum].strNameX = "";
        panelSetting.labObjCurve.curves[lineNum].strNameY = "";
        panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["ps_曲线"] + line;
        panelSetting.labObjCurve.curves[lineNum].colFront = new Color(0, 1, 0);
        panelSetting.labObjCurve.strY = "R/Ω";
        panelSetting.labObjCurve.strX = "C/F";

        panelSetting.labObjCurve.fScaleX = 0.1f;
        panelSetting.labObjCurve.fScaleY = 6f;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;

        panelSetting.centerX = -100;
        panelSetting.centerY = -50;
        // Refresh runs last, so the panel draws with every setting above already applied.
        panelSetting.labObjCurve.iRecordState = 2;
        panelSetting.OnButtonRefreshClick();
    }

    void Update() {
        // The reading and the position share one index i, so impurity must have at least as many
        // entries as resistance.
        if (phy_zenvano_033.instance.refushTable) {
            for (int i = 0; i < phy_zenvano_033.instance.resistance.Count; i++) {
                // A reading of exactly 0 counts as no data. For example, resistance {5, 0} with
                // impurity {0.1, 0.2} sets point 0 to (0.1, 5) and point 1 to (-10000, -10000).
                if (phy_zenvano_033.instance.resistance[i] != 0) {
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = phy_zenvano_033.instance.resistance[i];
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = phy_zenvano_033.instance.impurity[i];

                } else {
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -10000;
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -10000;
                }

            }
            // The flag is cleared before the redraw, so each raised flag is copied once and not
            // again on later frames.
            phy_zenvano_033.instance.refushTable = false;
            panelSetting.OnButtonRefreshClick();
        }
        SetZZero();
    }

    /// <summary>
    /// Appends a new Curve to the list, then adds ten points, set to -100000, to the curve at index
    /// lineNum and styles that curve.
    /// </summary>
    public void CreateNewQuXian() {
        // This check keeps lineColors[lineNum] inside the ten-colour palette.
        if (lineNum < 9) {
            panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());

            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            for (int i = 0; i < 10; i++) {
                panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -100000;
                panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -100000;
            }
            panelSetting.labObjCurve.curves[lineNum].strDrawType = "空心点与线段";
            panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "程序传递数据";
            panelSetting.labObjCurve.curves[lineNum].strNameX = "";
            panelSetting.labObjCurve.curves[lineNum].strNameY = "";
            panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["ps_曲线"] + line;
            panelSetting.labObjCurve.curves[lineNum].colFront = lineColors[lineNum];
            line++;
            panelSetting.OnButtonRefreshClick();
        }
    }

    /// <summary>
    /// The z value of the last child of the first child acts as a cheap trigger. Only when it is
    /// off zero are all three sets of transforms flattened. This needs panelBody to have at least
    /// two children and its first child to have at least one.
    /// </summary>
    public void SetZZero() {
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).localPosition.z != 0) {
            for (int i = 0; i < panelBody.childCount; i++) {
                // Only z is zeroed here: the new Vector3 keeps the current local x and y.
                panelBody.GetChild(i).localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
            }
            for (int i = 0; i < panelBody.GetChild(0).childCount; i++) {
                panelBody.GetChild(0).GetChild(i).localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
            }
            for (int i = 0; i < panelBody.GetChild(1).childCount; i++) {
                panelBody.GetChild(1).GetChild(i).localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
            }
        }
    }
}
