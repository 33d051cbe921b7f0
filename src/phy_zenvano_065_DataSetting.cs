/*
 * Builds the single curve plotted on the data panel. On start it publishes itself through the
 * static instance and sets the chart's axis labels, scaling and origin. It then fills curve 0 with
 * 301 points of y = 2/x and asks the panel to refresh. ResetData overwrites every point of curve 0
 * and refreshes again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class phy_zenvano_065_DataSetting : MonoBehaviour {

    public static phy_zenvano_065_DataSetting instance;

    public _PanelCurveObject_S panelSetting;

    // Use this for initialization
    void Start () {

        // Assigned in Start, so callers such as the input cells' end-edit handler must run after
        // this component has started.
        instance = this;


        //------obj曲线 属性 start
        panelSetting.labObjCurve.strX = "位置";
        panelSetting.labObjCurve.strY = "密度";
        panelSetting.labObjCurve.iRecordState = RecordingState.Record_Active;

        panelSetting.labObjCurve.fScaleX = 1.0f; panelSetting.labObjCurve.fScaleY = 0.5f;   //数据的缩放比例
        panelSetting.labObjCurve.fScalePixelX = 30.0f; panelSetting.labObjCurve.fScalePixelY = 20.0f;   //图片的像素起始点

        panelSetting.labObjCurve.fCenterX = -65.0f; panelSetting.labObjCurve.fCenterY = -40.0f;   //数据（0，0）中心点对应的坐标（世界坐标）
        //------obj曲线 属性 end

        //测试-曲线数据 start
        CreateCurves();
        //测试-曲线数据 end
    }

    /// <summary>
    /// Each call appends another curve but fills only curves[0], so a second call leaves the extra
    /// curve with its defaults.
    /// </summary>
    public void CreateCurves()
    {
        //楼下没有初始曲线就会出错(最少是默认有一条)
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());

        //曲线1 start
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["密度符号"] + "-";
        panelSetting.labObjCurve.curves[0].strDrawType = CShape.Line;
        panelSetting.labObjCurve.curves[0].strNameY = "长度";
        panelSetting.labObjCurve.curves[0].strDataSourceType = CDataSource.EachNum;

        // 301 points: i runs from 0 to 300, so x spans 1.00 to 4.00 in steps of 0.01.
        for (int i = 0; i < 301; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        }

        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = 1 + i * 0.01f;      //“曲线1”数据X
            // Gives y = 2/x; for example i = 100 gives x = 2 and y = 1, and i = 300 gives x = 4
            // and y = 0.5. Here x starts at 1, so the division never meets zero.
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = 2 / (1 + i * 0.01f);    //“曲线1”数据Y
        }

        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 250f / 255, 0);
        //曲线1 end

        //刷新数据列表
        panelSetting.OnButtonRefreshClick();
    }

    /// <summary>
    /// Keeps the point count but sets both coordinates of every point in curve 0 to -10000, then
    /// redraws.
    /// </summary>
    public void ResetData()
    {
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;      //“曲线1”数据X
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;    //“曲线1”数据Y
        }
        panelSetting.OnButtonRefreshClick();
    }

    // Update is called once per frame
    void Update () {

    }
}
