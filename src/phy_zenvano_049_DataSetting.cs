/*
 * Configures a curve panel when the scene starts: it stores this component in a static field, sets
 * the panel's scales, centre, axis names and record state, adds one table-sourced line curve, then
 * asks the panel to refresh. The curve is added before the refresh call so that the refresh runs
 * with it already in place.
 */
using UnityEngine;

public class phy_zenvano_049_DataSetting : MonoBehaviour
{
    public static phy_zenvano_049_DataSetting instance;
    public phy_zenvano_049_PanelCurveObject_S panelSetting;

	void Start () {

        instance = this;

        panelSetting.labObjCurve.fScalePixelX = 20f;
        panelSetting.labObjCurve.fScalePixelY = 13f;
        panelSetting.labObjCurve.fScaleX = 1f;
        panelSetting.labObjCurve.fScaleY = 10f;

        panelSetting.labObjCurve.fCenterX = -50.0f;
        panelSetting.labObjCurve.fCenterY = -2f;

        panelSetting.labObjCurve.strX = "Year";
        panelSetting.labObjCurve.strY = "Rate";

        panelSetting.labObjCurve.iRecordState = 2;
        CreateCurves();
        panelSetting.OnButtonRefreshClick();
	}

    public void CreateCurves() {

        // Each call appends a new curve, while the settings below always write into index 0, the
        // first curve in the list.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].strDrawType = "折线";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "表格";
        panelSetting.labObjCurve.curves[0].strNameX = "Year";
        panelSetting.labObjCurve.curves[0].strNameY = "Rate";

        // Colour channels run from 0 to 1, so 200/255 gives green at about 0.78.
        panelSetting.labObjCurve.curves[0].colFront = new Color(0f, 200f / 255.0f, 0f);
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["3"] + "人口增长率";
    }

	void Update () {
		
	}
}
