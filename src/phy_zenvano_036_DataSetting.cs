/*
 * Sets up a curve panel's axis labels, pixel scale, centre and value scale in Start, then builds
 * one default curve with six data points and refreshes the panel. ResetData sets every point of
 * curve 0 back to -10000 on both axes and refreshes again. The static instance is only assigned in
 * Start, so code that reads it earlier finds it unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_036_DataSetting : MonoBehaviour {

	/// <summary>
	/// Static handle assigned in Start; if several objects carry this component, the last one to
	/// run Start is kept.
	/// </summary>
	public static phy_zenvano_036_DataSetting instance;

	
	public  _PanelCurveObject_S panelSetting;

	// Use this for initialization
	void Start () {

		instance = this;

		panelSetting.labObjCurve.strX = "X轴数据";

		panelSetting.labObjCurve.strY = "Y轴数据";

		panelSetting.labObjCurve.iRecordState = 2;

		panelSetting.labObjCurve.fScalePixelX = 25;
		panelSetting.labObjCurve.fScalePixelY = 15;

		panelSetting.labObjCurve.fCenterX = -48;
		panelSetting.labObjCurve.fCenterY = -27;

		panelSetting.labObjCurve.fScaleX = 1;
		panelSetting.labObjCurve.fScaleY = 0.5f;


		// Runs after the axis settings so the refresh at the end of CreateCurves already sees
		// them.
		CreateCurves ();

	}

	public void CreateCurves()
	{
		// The body ends in break, so it runs exactly once.
		while (true) 
		{
			//默认曲线

			panelSetting.labObjCurve.curves.Add (new LabObjectCurve.Curve ());


			// Index 0 is the new curve only if the list was empty; a second call would append
			// another curve but keep editing curve 0.
			panelSetting.labObjCurve.curves [0].strNameY = "Y轴数据";

			panelSetting.labObjCurve.curves [0].strDrawType = "ScopeCurve";

			panelSetting.labObjCurve.curves [0].strDataSourceType = "NumerableData"; 



			panelSetting.labObjCurve.curves [0].curveDatas.Add (new LabObjectCurve.Curve.CurveData ());

			panelSetting.labObjCurve.curves [0].curveDatas.Add (new LabObjectCurve.Curve.CurveData ());


			panelSetting.labObjCurve.curves [0].curveDatas.Add (new LabObjectCurve.Curve.CurveData ());


			panelSetting.labObjCurve.curves [0].curveDatas.Add (new LabObjectCurve.Curve.CurveData ());



			panelSetting.labObjCurve.curves [0].curveDatas.Add (new LabObjectCurve.Curve.CurveData ());


			panelSetting.labObjCurve.curves [0].curveDatas.Add (new LabObjectCurve.Curve.CurveData ());


			// Every point starts at -10000 on both axes, the same values ResetData writes back.
			for (int i = 0; i < panelSetting.labObjCurve.curves [0].curveDatas.Count; i++) 
			{
				panelSetting.labObjCurve.curves [0].curveDatas[i].fDataX = -10000;
				panelSetting.labObjCurve.curves [0].curveDatas[i].fDataY = -10000;
			}

			panelSetting.labObjCurve.curves [0].strShowName =Lab3D.languagesDic["1.8.4.33"] + "1";



			panelSetting.labObjCurve.curves [0].colFront = new Color (0, 250.0f/255, 0);



			panelSetting.OnButtonRefreshClick ();

			break;
		}
	}


	/// <summary>
	/// Needs curve 0 to exist, which CreateCurves adds from Start.
	/// </summary>
	public void ResetData()
	{
		for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++) 
		{
			panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
			panelSetting.labObjCurve.curves [0].curveDatas[i].fDataY = -10000;
		}

		panelSetting.OnButtonRefreshClick ();

	}


	// Update is called once per frame
	void Update () {
	
	}
}
