/*
 * Sets up a curve plot once, when the component starts. It writes axis scale, pixel spacing,
 * origin offset and axis labels into the linked panel's curve object. It then adds one green curve
 * with a single empty data entry and asks the panel to refresh.
 */
using UnityEngine;
public class phy_zenvano_087_Data : MonoBehaviour
{
    //绘图所有参数调整面板
    public phy_zenvano_087_PanelCurveObject_S panelSetting;

    public phy_zenvano_087_Data()
    {
    }

    // Use this for initialization
    void Start()
    {
        {
            panelSetting.labObjCurve.fScaleX = 0.2f;
            panelSetting.labObjCurve.fScaleY = 0.2f;
            panelSetting.labObjCurve.fScalePixelX = 18;
            panelSetting.labObjCurve.fScalePixelY = 18;
            panelSetting.labObjCurve.fCenterX = -48;
            panelSetting.labObjCurve.fCenterY = -44;
            panelSetting.labObjCurve.strX = "瓅竍訟瓸瑐竟";
            panelSetting.labObjCurve.strY = "瘃瓸竘訳瓅罠竟";
            panelSetting.labObjCurve.iRecordState = 1;
            // The curves[0] lines below refer to this new entry only if the list was empty before
            // Start; otherwise they overwrite an earlier curve.
            panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
            panelSetting.labObjCurve.curves[0].strDrawType = "hyxr";
            panelSetting.labObjCurve.curves[0].strDataSourceType = "铑瘇监錐瘇";
            panelSetting.labObjCurve.curves[0].strNameX = "";
            panelSetting.labObjCurve.curves[0].strNameY = "";
            panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["瘇瓅眳盆瓅盌"] + "砯矑";
            panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
            panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            // Refresh runs last so that the panel draws with every value set above.
            panelSetting.OnButtonRefreshClick();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
