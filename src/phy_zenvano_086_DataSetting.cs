/*
 * Sets up a curve-plotting panel when the scene starts. It sets the axis labels, scales and
 * origin, then adds two line curves that read their data from a file. Finally it refreshes the
 * panel so the graph is drawn with these settings. The static instance gives other scripts access
 * to this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_086_DataSetting : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it stays null until Start has run.
    /// </summary>
    public static phy_zenvano_086_DataSetting instance;
    /// <summary>
    /// 面板设置信息
    /// </summary>
    public phy_zenvano_086_PanelCurveObject_S panelSetting;

    // Use this for initialization
    void Start()
    {
        instance = this;

        panelSetting.labObjCurve.iRecordState = 2;
        // 坐标轴
        panelSetting.labObjCurve.strX = "米 m";
        panelSetting.labObjCurve.strY = "牛 N";
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;
        panelSetting.labObjCurve.fScaleX = 1;
        panelSetting.labObjCurve.fScaleY = 0.01f;

        panelSetting.labObjCurve.fCenterX = -56;
        panelSetting.labObjCurve.fCenterY = -45;

        CreateCurves();

        // Runs last so the redraw sees the axis settings and both curves.
        panelSetting.OnButtonRefreshClick();
    }
    /// <summary>
    /// 绘制曲线
    /// </summary>
    public void CreateCurves()
    {
        // Indices 0 and 1 below assume the curves list was empty beforehand; a second call appends
        // more curves instead.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].strDataSourceType = "file";
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["humidity"];
        panelSetting.labObjCurve.curves[0].strNameX = "m";
        panelSetting.labObjCurve.curves[0].strNameY = "牛 N";
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 255 / 255.0f, 0);
        panelSetting.labObjCurve.curves[0].strDrawType = "line";

        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[1].strDataSourceType = "file";
        panelSetting.labObjCurve.curves[1].strShowName = Lab3D.languagesDic["temperature"];
        panelSetting.labObjCurve.curves[1].strNameX = "m";
        panelSetting.labObjCurve.curves[1].strNameY = "N";
        panelSetting.labObjCurve.curves[1].colFront = new Color(255 / 255.0f, 0, 0);
        panelSetting.labObjCurve.curves[1].strDrawType = "line";
    }

    // Update is called once per frame
    void Update()
    {
    }
}
