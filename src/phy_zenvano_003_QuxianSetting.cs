/*
 * Sets up a curve chart panel that shows up to ten dot-drawn curves, each with its own colour and
 * ten placeholder data points. Start builds curve 0, sets the axis scales and center, publishes
 * the static instance and redraws the panel. CreateNewQuXian appends further curves the same way.
 * Every frame, Update calls SetZZero, which forces the panel's child objects back to z = 0.
 */
using DG.Tweening;

using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_zenvano_003_QuxianSetting : MonoBehaviour {
	public phy_zenvano_003_PanelCurveObject_S panelSetting;
	public static phy_zenvano_003_QuxianSetting instance;
	public Transform panelBody;

	public float oldTotalx;
	public float oldTotalF;

	public GameObject biaoge1;

	/// <summary>
	/// lineNum indexes the curve being configured and picks its colour. line counts curves added by
	/// CreateNewQuXian and supplies the display-name suffix.
	/// </summary>
	public int lineNum = 0;
	private int line = 0;
	public List<Color> lineColors = new List<Color>();
	void Start () {
		panelSetting.centerX = -80;
		panelSetting.centerY = -40;
		lineColors.Add(new Color(0, 1, 0));
		lineColors.Add(new Color(0, 1, 1));
		lineColors.Add(new Color(1, 0, 0));
		lineColors.Add(new Color(1, 0.5f, 0));
		lineColors.Add(new Color(1, 0, 1));
		lineColors.Add(new Color(1, 1, 0));
		lineColors.Add(new Color(0, 1, 0.5f));
		lineColors.Add(new Color(1, 0, 0.5f));
		lineColors.Add(new Color(0.5f, 0, 0.5f));
		lineColors.Add(new Color(0.5f, 0, 1));
		lineNum = 0;
		panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
		panelSetting.labObjCurve.curves[lineNum].strNameX = string.Empty;
		panelSetting.labObjCurve.curves[lineNum].strNameY = string.Empty;
		panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["曲线名称"] + "0";
		panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "SourceObject";
		panelSetting.labObjCurve.curves[lineNum].strDrawType = "Dot";
		panelSetting.labObjCurve.curves[lineNum].colFront = lineColors[lineNum];
		// Ten placeholder points at (-1, -1) are added. Indexing curveDatas[i] right after Add
		// assumes the new curve's list starts empty.
		for (int i = 0; i < 10; i++)
		{
			panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
			panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -1;
			panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -1;
		}

		panelSetting.labObjCurve.strX = "轴名称";
		panelSetting.labObjCurve.strY = "轴名称";
		panelSetting.labObjCurve.fScaleX = 0.1f;
		panelSetting.labObjCurve.fScaleY = 0.2f;
		panelSetting.labObjCurve.fScalePixelX = 25;
		panelSetting.labObjCurve.fScalePixelY = 25;
		panelSetting.labObjCurve.iRecordState = 1;
		// instance is assigned only after the first curve exists, and then the panel is redrawn.
		instance = this;
		panelSetting.OnButtonRefreshClick();
	}
	
	public void CreateNewQuXian () {
		// With lineNum kept below 9, lineColors[lineNum] stays within the ten colours added in
		// Start.
		if (lineNum < 9)
		{
			panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
		}
		else
		{
			return;
		}
		// The settings go to curves[lineNum], not necessarily the entry just added, so lineNum
		// must already point at it when this is called.
		panelSetting.labObjCurve.curves[lineNum].strNameX = string.Empty;
		panelSetting.labObjCurve.curves[lineNum].strNameY = string.Empty;
		// The name suffix comes from line, which starts at 0 and rises by one for each added
		// curve.
		panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["曲线名称"] + line;
		panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "SourceObject";
		panelSetting.labObjCurve.curves[lineNum].strDrawType = "Dot";
		panelSetting.labObjCurve.curves[lineNum].colFront = lineColors[lineNum];
		for (int i = 0; i < 10; i++)
		{
			panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
			// Curves added here use -100 as their placeholder coordinates.
			panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -100;
			panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -100;
		}

		line++;
		panelSetting.OnButtonRefreshClick();
	}

	void Update () {
		SetZZero();
	}

    /// <summary>
    /// Needs panelBody to have at least two children, with child 0 having at least one child, or
    /// GetChild throws. Only z is changed; x and y are copied back unchanged.
    /// </summary>
    public void SetZZero()
    {
		Vector3 tx = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
		// All direct children of panelBody are reset only when the last child of its first child
		// has moved off z = 0. The two grandchild loops below run on every call.
		if (tx.z != 0)
		{
			for (int i = 0; i < panelBody.childCount; i++)
			{
				panelBody.GetChild(i).localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
			}
		}
		for (int i=0;i<panelBody.GetChild(0).childCount; i++)
		{
			panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
		}
		for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
		{
			panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
		}
	}
}
