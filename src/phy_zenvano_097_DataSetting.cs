/*
 * Configures a curve panel once at scene start: it publishes this component through the static
 * instance, then sets axis labels, scales, draw and data source modes, the record state and the
 * panel's centre offset.
 */
using UnityEngine;

public class phy_zenvano_097_DataSetting : MonoBehaviour
{
	private void Start()
	{
		// Assigned first, so other scripts can reach this object through instance in later frames.
		phy_zenvano_097_DataSetting.instance = this;
		this.panelSetting.labObjCurve.curves[0].strNameX = "";
		this.panelSetting.labObjCurve.curves[0].strNameY = "";
		this.panelSetting.labObjCurve.fScalePixelX = 20f;
		this.panelSetting.labObjCurve.fScalePixelY = 20f;
		this.panelSetting.labObjCurve.fScaleY = 10f;
		this.panelSetting.labObjCurve.fScaleX = 0.5f;
		this.panelSetting.labObjCurve.curves[0].strDrawType = "OpenGL";
		this.panelSetting.labObjCurve.curves[0].strDataSourceType = "DLL";
		this.panelSetting.labObjCurve.iRecordState = 2;
		// Appends a second, default curve; curves[0] must already exist, since the lines above
		// index it.
		this.panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
		this.panelSetting.labObjCurve.strX = "";
		this.panelSetting.labObjCurve.strY = "";
		this.panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["Instructions"] + "曲线";
		this.panelSetting.labObjCurve.curves[0].colFront = new Color(0f, 1f, 0f);
		this.panelSetting.centerY = -40f;
		this.panelSetting.centerX = -80f;
	}

	private void Update()
	{
	}

	public _PanelCurveObject_S panelSetting;

	public static phy_zenvano_097_DataSetting instance;

	public Transform panelBody;
}
