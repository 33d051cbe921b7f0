/*
 * On Start, fills in the curve panel referenced by panelSetting: it switches recording on, appends
 * two point-drawn curves reading the same data list, sets axis labels, origin and scale, then
 * calls the panel's refresh so the new settings are drawn.
 */
using UnityEngine;

/// <summary>
/// 高空坠物抛物线动量能量数据类
/// </summary>
public class phy_zenvano_076_Data : MonoBehaviour
{
    public _PanelCurveObject_S panelSetting;

    void Start()
    {
        panelSetting.labObjCurve.iRecordState = (int)EnumLabObjectCurve.RecordState.Record;

        // 动量(数据源头，数据列表类型，名称X，名称Y，名字，颜色，曲线类型)
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        // Indexes 0 and 1 assume the curves list is empty when Start runs; existing entries would
        // shift which curves these lines configure.
        panelSetting.labObjCurve.curves[0].strDataSourceType = CurveDataListPool.listType_01;//指定数据列表(如果DataManager2中添加新数据列表类型需要在这里添加常量)
        panelSetting.labObjCurve.curves[0].strDrawType = CurveDataListPool.drawType_Points;
        panelSetting.labObjCurve.curves[0].strNameX = "Z";
        panelSetting.labObjCurve.curves[0].strNameY = "E";
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["Text_py"] + "：";
        // Unity colors take 0–1 floats, so 200/255 gives about 0.78 green.
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 200.0f / 255.0f, 0);
        // 能量
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[1].strDataSourceType = CurveDataListPool.listType_01;
        panelSetting.labObjCurve.curves[1].strDrawType = CurveDataListPool.drawType_Points;
        panelSetting.labObjCurve.curves[1].strNameX = "Z";
        panelSetting.labObjCurve.curves[1].strNameY = "E";
        panelSetting.labObjCurve.curves[1].strShowName = Lab3D.languagesDic["Text_py"] + "：";
        panelSetting.labObjCurve.curves[1].colFront = new Color(0, 97.0f / 255.0f, 1);

	    // 坐标轴头
	    panelSetting.labObjCurve.strX = "<i>Z</i> (m)";
	    panelSetting.labObjCurve.strY = Lab3D.languagesDic["Text_pysqdw"] + "(J)";
	    // 坐标原点坐标
	    panelSetting.labObjCurve.fCenterX = - 48;
	    panelSetting.labObjCurve.fCenterY = - 44;
	    // 坐标原点为中心，用刻度表示原始数据的单位长度
	    panelSetting.labObjCurve.fScaleX = 1;
	    panelSetting.labObjCurve.fScaleY = 0.2f;
	    // 用像素表示刻度的单位长度，和上面的刻度一起构成缩放的比例因子
	    panelSetting.labObjCurve.fScalePixelX = 18;
	    // With the scales above, 1 m on Z spans 18 pixels, while 0.2 J spans 18, so 1 J spans 90
	    // pixels.
	    panelSetting.labObjCurve.fScalePixelY = 18;

        // 手动应用数据
        panelSetting.OnButtonRefreshClick();

    }
}
