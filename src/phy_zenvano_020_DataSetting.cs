/*
 * Sets up a curve panel's axes and one two-point curve when the component starts, then resets the
 * points and refreshes the panel. Start stores the static instance and the axis settings, then
 * calls CreateCurves, which adds the curve and ends by calling ResetData. CreateCurves sets up
 * curves[0], which is the curve it just added only when the list starts empty.
 */
using UnityEngine;

public class phy_zenvano_020_DataSetting : MonoBehaviour
{
    /// <summary>
    /// Set only in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_020_DataSetting instance;
    public _PanelCurveObject_S panelSetting;
    void Start()
    {
        instance = this;
        panelSetting.labObjCurve.fScaleX = 0.05f;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fCenterX = -75;
        panelSetting.labObjCurve.fCenterY = -40;

        panelSetting.labObjCurve.strX = "宏人数";
        panelSetting.labObjCurve.strY = "个友住";
        panelSetting.labObjCurve.fScaleY = 0.5f;
        panelSetting.labObjCurve.fScalePixelY = 14;

        panelSetting.labObjCurve.iRecordState = 2;
        // Comes after the axis setup, so the refresh at the end of ResetData sees these values.
        CreateCurves();

    }
    public void CreateCurves()
    {
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].strDrawType = "Point_Line";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "Obj_Parameter";
        panelSetting.labObjCurve.curves[0].strNameY = "zhjin32";
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["ZhiJin32Name"] + " D1";

        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 0.98039215960f, 0);

        // ResetData loops over these two points.
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        ResetData();
    }
    public void ResetData()
    {
        // Only curve 0 is reset, and every point gets -10000 for both X and Y.
        for (int j = 0; j < panelSetting.labObjCurve.curves[0].curveDatas.Count; j++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[j].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[j].fDataY = -10000;
        }
        // Runs after the values are written, so the panel redraws with the reset data.
        panelSetting.OnButtonRefreshClick();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
