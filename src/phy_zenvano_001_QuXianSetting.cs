/*
 * Sets up a graph panel when the scene starts. It sets the axis scales, the pixel spacing, the
 * origin offset and the labels, then adds one curve with six data points. Each point is moved to
 * -10000 on both axes before the grid is drawn. FixedUpdate puts the offset back whenever centerX
 * reads zero. SetZZero sets local z to zero for panelBody's children and for the children of its
 * first two children.
 */
using UnityEngine;
using UnityEngine.UI;


public class phy_zenvano_001_QuXianSetting : MonoBehaviour
{

    public phy_zenvano_001_PanelCurveObject_S panelSetting;

    /// <summary>
    /// Assigned in Start. FixedUpdate reads the panel through it, so the object that started last
    /// is the one whose panel gets its offset put back.
    /// </summary>
    public static phy_zenvano_001_QuXianSetting instance;

    public Transform panelBody;
    public float startTime;
    public float velocity;



    void Start()
    {
        instance = this;

        // These scales and pixel sizes only take effect on screen when ReFreshGrid runs at the end
        // of Start.
        panelSetting.labObjCurve.fScaleX = 0.05f;
        panelSetting.labObjCurve.fScaleY = 1.0f;

        panelSetting.labObjCurve.fScalePixelX = 25;
        panelSetting.labObjCurve.fScalePixelY = 25;

        panelSetting.centerX = -50;
        panelSetting.centerY = -43;

        panelSetting.labObjCurve.strX = "重量";
        panelSetting.labObjCurve.strY = "Y";
        panelSetting.labObjCurve.iRecordState = 2;
        startTime = 0;

        // Later lines address index 0, which is this new curve only if the list starts out empty.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].strDrawType = "鼠标绘制";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "其他设备";
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";

        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["611"] + "-可拉伸";
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        // Six data slots are added, and ResetData overwrites all of them before the first grid
        // refresh.
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        ResetData();

        panelSetting.ReFreshGrid();
    }

    /// <summary>
    /// Throws if curves is empty. With no data points, nothing changes.
    /// </summary>
    public void ResetData()
    {
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
    }
    void FixedUpdate()
    {
        // Any nonzero centerX is left as it is. Only zero brings back the (-50, -43) offset.
        if (instance.panelSetting.centerX == 0)
        {
            instance.panelSetting.centerX = -50;
            instance.panelSetting.centerY = -43;
            panelSetting.ReFreshGrid();
        }
    }
    /// <summary>
    /// GetChild throws unless panelBody has at least two children.
    /// </summary>
    public void SetZZero()
    {
        Vector3 vs1 = Vector3.zero;
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).localPosition = new Vector3(panelBody.GetChild(i).localPosition.x, panelBody.GetChild(i).localPosition.y, 0);
        }
        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).localPosition.x, panelBody.GetChild(0).GetChild(i).localPosition.y, 0);
        }
        for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
        {
            panelBody.GetChild(1).GetChild(i).localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).localPosition.x, panelBody.GetChild(1).GetChild(i).localPosition.y, 0);
        }
        if (vs1.z == 0)
        {
            vs1 = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        }
    }
}
