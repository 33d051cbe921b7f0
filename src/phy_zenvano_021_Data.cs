/*
 * At startup, fills in the axis labels, scales and one green line curve of the panel's
 * labObjCurve, refreshes the panel, then hides it.
 */
using UnityEngine;
public class phy_zenvano_021_Data : MonoBehaviour
{
    public phy_zenvano_021_PanelCurveObject_S panelSetting;
    void Start ()
    {
        panelSetting.labObjCurve.iRecordState = 1;
        panelSetting.labObjCurve.strY = "表格输出(元)";
        panelSetting.labObjCurve.strX = "时间 t(秒)";
        panelSetting.labObjCurve.fScaleX = 0.2f;
        panelSetting.labObjCurve.fScaleY = 1f;
        // Index 0 below refers to this new curve only if curves starts empty.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";
        // The legend name is looked up in Lab3D.languagesDic, using the Y-axis label string as the
        // key.
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["表格输出(元)"] + "";
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].strDataSourceType = "LabDataCenter";
        panelSetting.labObjCurve.curves[0].strDrawType = "line";
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        panelSetting.labObjCurve.fScalePixelX = 18f;
        panelSetting.labObjCurve.fScalePixelY = 18f;
        panelSetting.labObjCurve.fCenterX = -48f;
        panelSetting.labObjCurve.fCenterY = -44f;
        // Refresh comes after all fields are set, and before the panel is deactivated.
        panelSetting.OnButtonRefreshClick();
        panelSetting.gameObject.SetActive(false);
    }
    void Update () {
    }
}
