/*
 * Sets up a shared curve panel at startup to plot support force in newtons against angle in
 * degrees. It exposes itself as a static instance, sets the axis origin, scales and labels, adds
 * one green line curve fed from an array, and then refreshes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_075_DataSetting : MonoBehaviour 
{ 
    public static phy_zenvano_075_DataSetting instance;
    public phy_zenvano_075_PanelCurveObject_S panelSetting;

    void Start () 
    { 
        instance = this; 
        panelSetting.labObjCurve.iRecordState = 2; 
        panelSetting.labObjCurve.fCenterX = -50; 
        panelSetting.labObjCurve.fCenterY = 0; 
        panelSetting.labObjCurve.fScaleY = 10; 
        panelSetting.labObjCurve.fScalePixelY = 20; 
        panelSetting.labObjCurve.fScaleX = 1; 
        panelSetting.labObjCurve.fScalePixelX = 20; 
        panelSetting.labObjCurve.strX = "X:　角度（度）"; 
        panelSetting.labObjCurve.strY = "Y:　支持力（N）"; 
        // The curve is added before the refresh so the refresh can include it.
        CreateCurves(); 
        panelSetting.OnButtonRefreshClick(); 
    } 

    public void CreateCurves() 
    { 
        // Each call appends a new curve but configures only the curve at index 0.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve()); 
        panelSetting.labObjCurve.curves[0].strDrawType = "Lines"; 
        panelSetting.labObjCurve.curves[0].strDataSourceType = "Array"; 
        panelSetting.labObjCurve.curves[0].strNameX = "X:　角度（度）"; 
        panelSetting.labObjCurve.curves[0].strNameY = "Y:　支持力（N）"; 
        // The display name is looked up through Lab3D.languagesDic and given an "(实验)" suffix.
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["角度（度） ---- 支持力（N）"] + "(实验)"; 
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0); 
    } 

    void Update () 
    { 
    } 

}
