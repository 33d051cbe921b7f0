/*
 * Sets up a curve chart when the scene starts. It labels both axes from the language dictionary,
 * sets the chart's origin, scales and record state, and builds one green line curve with five
 * manually supplied points. Start registers the component in the static instance, fills in the
 * axis settings, then calls CreateCurves, which ends by calling ResetData to place the points.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using LitJson;
public class phy_zenvano_066_DataSetting : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started; if several copies
    /// start, the last one is kept.
    /// </summary>
    public static phy_zenvano_066_DataSetting instance;
    public phy_zenvano_079_PanelCurveObject_S panelSetting;


    void Start()
    {
        phy_zenvano_066_DataSetting.instance = this;
        this.panelSetting.labObjCurve.strX = Lab3D.languagesDic["挂点"];
        this.panelSetting.labObjCurve.strY = Lab3D.languagesDic["周期"];
        this.panelSetting.labObjCurve.fCenterX = -50f;
        this.panelSetting.labObjCurve.fCenterY = -27f;
        this.panelSetting.labObjCurve.iRecordState = 2;
        this.panelSetting.labObjCurve.fScaleX = 1f;
        this.panelSetting.labObjCurve.fScaleY = 5f;
        this.panelSetting.labObjCurve.fScalePixelX = 20f;
        this.panelSetting.labObjCurve.fScalePixelY = 15f;
        this.CreateCurves();
    }

    public void CreateCurves()
    {
        // The new curve is reached as index 0, so this assumes the curves list starts empty.
        this.panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        this.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        this.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        this.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        this.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        this.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        this.panelSetting.labObjCurve.curves[0].colFront = new Color(0f, 0.98039216f, 0f);
        this.panelSetting.labObjCurve.curves[0].strDrawType = "Line";
        this.panelSetting.labObjCurve.curves[0].strDataSourceType = "Manual";
        this.panelSetting.labObjCurve.curves[0].strNameY = "周期";
        this.panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["周期"] + ":";
        this.ResetData();
    }


    public void ResetData()
    {

        // Each point's x becomes its index, so the five points sit at x = 0, 1, 2, 3, 4, and every
        // y is cleared to 0; the number of points does not change.
        for (int i = 0; i < this.panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            this.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = (float)i;
            this.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = 0f;
        }
    }

    void Update()
    {

    }
}
