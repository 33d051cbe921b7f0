/*
 * Sets up a one-curve graph panel and flattens the depth of its UI elements. Start registers the
 * component as the shared static instance and caches the PanelBody child. It then writes the axis,
 * scale and curve settings into panelSetting and asks it to refresh, so the panel is built from
 * those values. SetZZero uses the cached PanelBody, so Start must run before it is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_012_QuXianSetting : MonoBehaviour
{
    public static phy_zenvano_012_QuXianSetting instance;
    Transform panelBody;
    public phy_zenvano_012_PanelCurveObject_S panelSetting;
    public int goodDataNum = 0;
    void Start()
    {
        // Static handle so other scripts reach this panel without a lookup; a later Start on
        // another copy replaces it.
        instance = this;
        panelBody = this.transform.Find("PanelBody");
        panelSetting.centerX = -55;
        panelSetting.centerY = -27;
        panelSetting.labObjCurve.iRecordState = 2;
        panelSetting.labObjCurve.strX = "Time/s";
        panelSetting.labObjCurve.strY = "Value";
        panelSetting.labObjCurve.fScaleX = 0.1f;
        panelSetting.labObjCurve.fScaleY = 1f;
        panelSetting.labObjCurve.fScalePixelX = 25;
        panelSetting.labObjCurve.fScalePixelY = 25;
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        // Both coordinates of each point start at -10000; keep the bound of 8 in step with the
        // eight Add calls above.
        for (int i = 0; i < 8; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["Stress"] + "(Pa)";
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        panelSetting.labObjCurve.curves[0].strDataSourceType = "ObjParameter";
        panelSetting.labObjCurve.curves[0].strDrawType = "Fixed";
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";
        // Runs after every setting above is written, so the refresh sees the finished
        // configuration.
        panelSetting.OnButtonRefreshClick();
        goodDataNum = 0;

    }

    void FixedUpdate()
    {
        
    }
    public void SetZZero()
    {
        // Only PanelBody children from index 4 onward are set here, so the first four children
        // keep their own depth. The next two loops set the children inside children 0 and 1. x and
        // y are kept and only z becomes 0.
        for(int i = 4; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x  , panelBody.GetChild(i).transform.localPosition.y , 0);
        }
        for(int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
        }
        for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
        {
            panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
        }
    }
}
