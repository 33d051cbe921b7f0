/*
 * Sets up a curve panel with one green line of nine points and keeps those points in step with the
 * lengths and times held by phy_zenvano_079.instance. Start sets the scales, origin, axis labels
 * and recording state, and parks every point at -10000. Update first handles a refushLine request
 * by reapplying the panel settings with an X scale chosen by choseLine. Then, when isRefushLine is
 * set and the table has rows, it recomputes each point from lengths and timeTs and redraws. Each
 * flag is cleared once handled, so each request causes one refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_079_DataSetting : MonoBehaviour
{
    public phy_zenvano_079_PanelCurveObject_S panelSetting;

    public static phy_zenvano_079_DataSetting instance;

    public Transform panelBody;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        panelSetting.labObjCurve.fScaleX = 10;
        panelSetting.labObjCurve.fScaleY = 0.5f;

        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;

        panelSetting.centerX = -100;
        panelSetting.centerY = -60;

        panelSetting.labObjCurve.strX = Lab3D.languagesDic["radicalidentifier"];
        panelSetting.labObjCurve.strY = Lab3D.languagesDic["time"] + "(s)";

        panelSetting.labObjCurve.iRecordState = 2;

        // Later code addresses this curve as curves[0], so curves is expected to be empty before
        // this Add.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve()); // 增加新曲线实例

        panelSetting.labObjCurve.curves[0].strDrawType = LabObjectCurve.Curve.DRAW_LINES;
        panelSetting.labObjCurve.curves[0].strDataSourceType = LabObjectCurve.Curve.DATA_UPDATE;

        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";

        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["curvedevice"];

        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);

        // Nine points are created up front; Update writes point i for each table row i below num,
        // so the table is expected to stay within nine rows.
        for (int i = 0; i < 9; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        }

        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            // This is the same value Update gives rows that have no measurement yet.
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (phy_zenvano_079.instance.refushLine == true)
        {
            // choseLine selects between the two plots Update draws: X = length + 1 uses fScaleX
            // 10, and X = sqrt(length + 1) uses fScaleX 1; the other settings match Start.
            if(phy_zenvano_079.instance.choseLine==true)
            {
                panelSetting.labObjCurve.fScaleX = 10;
                panelSetting.labObjCurve.fScaleY = 0.5f;
                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;
                panelSetting.centerX = -100;
                panelSetting.centerY = -60;

                panelSetting.labObjCurve.strX = Lab3D.languagesDic["radicalidentifier"];
                panelSetting.labObjCurve.strY = Lab3D.languagesDic["time"] + "(s)";
                panelSetting.labObjCurve.iRecordState = 2;
            }
            else
            {
                panelSetting.labObjCurve.fScaleX = 1f;
                panelSetting.labObjCurve.fScaleY = 0.5f;
                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;
                panelSetting.centerX = -100;
                panelSetting.centerY = -60;

                panelSetting.labObjCurve.strX = Lab3D.languagesDic["radicalidentifier"];
                panelSetting.labObjCurve.strY = Lab3D.languagesDic["time"] +"(s)";
                panelSetting.labObjCurve.iRecordState = 2;
            }

            phy_zenvano_079_PanelCurveObject_S.instance.OnButtonRefreshClick();
            phy_zenvano_079.instance.refushLine = false;
        }

        // With no table rows (num <= 0) the point update is skipped, though a pending refushLine
        // above has already been applied.
        if (phy_zenvano_079_TableData.instance.num - 1 < 0)
        {
            return;
        }

        if (phy_zenvano_079.instance.isRefushLine == false)
        {
            return;
        }

        if (phy_zenvano_079.instance.choseLine == true)
        {
            // In this mode a row keeps the placeholder until both its length and its time are
            // nonzero; a length of 3 gives X = 4.
            for (int i = 0; i < phy_zenvano_079_TableData.instance.num; i++)
            {
                // 判断是否第一次测量
                if (phy_zenvano_079.instance.lengths[i] == 0 || phy_zenvano_079.instance.timeTs[i] == 0)
                {
                    panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
                    panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
                    continue;
                }
                panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = phy_zenvano_079.instance.lengths[i] + 1;
                panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = phy_zenvano_079.instance.timeTs[i];
            }
        }
        else
        {
            // Here X = sqrt(length + 1), so a length of 3 gives X = 2; only a zero length hides
            // the point, so a row with a length but no time is plotted at Y = 0.
            for (int j= 0; j < phy_zenvano_079_TableData.instance.num; j++)
            {
                if ( phy_zenvano_079.instance.lengths[j] == 0)
                {
                    panelSetting.labObjCurve.curves[0].curveDatas[j].fDataX = -10000;
                    panelSetting.labObjCurve.curves[0].curveDatas[j].fDataY = -10000;
                    continue;
                }
                panelSetting.labObjCurve.curves[0].curveDatas[j].fDataX = Mathf.Sqrt(phy_zenvano_079.instance.lengths[j]+1);
                panelSetting.labObjCurve.curves[0].curveDatas[j].fDataY = phy_zenvano_079.instance.timeTs[j];
            }
        }

        // Because isRefushLine is cleared after redrawing, points are recomputed only when another
        // component sets the flag again.
        phy_zenvano_079_PanelCurveObject_S.instance.OnButtonRefreshClick();
        phy_zenvano_079.instance.isRefushLine = false;
    }
}
