/*
 * Sets up one blood-pressure curve on a curve panel when the scene starts. Start sets the axis
 * scales, pixel spacing, origin and labels, then calls CreateCurves, which adds a curve with ten
 * points at a fixed starting value and redraws the panel. ResetData writes that value back into
 * the points and redraws again. Start also publishes the component through the static instance
 * field.
 */
using UnityEngine;

public class phy_zenvano_031_DataSetting : MonoBehaviour
{
	public static phy_zenvano_031_DataSetting instance;//单例对象

	public _PanelCurveObject_S panelSetting;

	void Start()
	{
		// Set in Start, so other scripts that read instance before this Start runs get null.
		instance=this;
		panelSetting.labObjCurve.fScaleX=0.5f;
		panelSetting.labObjCurve.fScaleY=0.05f;
		panelSetting.labObjCurve.fScalePixelX=25f;
		panelSetting.labObjCurve.fScalePixelY=15f;
		panelSetting.labObjCurve.fCenterX=-48f;
		panelSetting.labObjCurve.fCenterY=-35f;
		panelSetting.labObjCurve.strX="血压";
		panelSetting.labObjCurve.strY="时间";
		panelSetting.labObjCurve.iRecordState=2;
		CreateCurves();
	}
	public void CreateCurves()
	{
		// Later lines reach this curve as curves[0], which holds only if the list starts empty.
		panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
		panelSetting.labObjCurve.curves[0].strDrawType="线型+曲面";
		panelSetting.labObjCurve.curves[0].strDataSourceType="血压";
		panelSetting.labObjCurve.curves[0].strNameY="血压";
		panelSetting.labObjCurve.curves[0].strShowName=Lab3D.languagesDic["测试人员"]+"";
		panelSetting.labObjCurve.curves[0].colFront=new Color(0.00f,0.98039216f,0.00f);
		// The curve always gets ten points.
		for(int i=0;i<10;i++)
		{
			panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		}
		for(int a=0;a<panelSetting.labObjCurve.curves[0].curveDatas.Count;a++)
		{
			// Every point starts at -10000 on both axes, the same value ResetData writes back.
			panelSetting.labObjCurve.curves[0].curveDatas[a].fDataX=-10000f;
			panelSetting.labObjCurve.curves[0].curveDatas[a].fDataY=-10000f;
		}
		// Redraws the panel so the new curve and its points show.
		panelSetting.OnButtonRefreshClick();
	}
	public void ResetData()
	{
		// Needs CreateCurves to have run first, or curves[0] throws an index error on the empty
		// list.
		for(int a=0;a<panelSetting.labObjCurve.curves[0].curveDatas.Count;a++)
		{
			panelSetting.labObjCurve.curves[0].curveDatas[a].fDataX=-10000f;
			panelSetting.labObjCurve.curves[0].curveDatas[a].fDataY=-10000f;
		}
		panelSetting.OnButtonRefreshClick();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
