/*
 * On Start, publishes the component as the static instance, sets the curve panel's localized axis
 * labels, origin, scales and pixel spacing, then builds its curves. CreateCurves appends two
 * curves and configures them by index 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_013_DataSetting : MonoBehaviour
{
	public static phy_zenvano_013_DataSetting instance;
	public phy_zenvano_013_PanelCurveObject_S panelSetting;

	void Start ()
	{
		// The instance is set in Start rather than Awake, so scripts reading it earlier see no
		// value from this object.
		instance = this;

		panelSetting.labObjCurve.strX = LanguageManager.instance.GetString (227252);
		panelSetting.labObjCurve.strY = LanguageManager.instance.GetString (233022);
		panelSetting.labObjCurve.fCenterX = -85f;
		panelSetting.labObjCurve.fCenterY = 0f;
		panelSetting.labObjCurve.fScaleX = 2f;
		panelSetting.labObjCurve.fScaleY = 0.5f;
		panelSetting.labObjCurve.fScalePixelX = 20f;
		panelSetting.labObjCurve.fScalePixelY = 7f;
		panelSetting.labObjCurve.iRecordState = 2;

		CreateCurves ();
	}

	public void CreateCurves ()
	{
		// Indexes 0 and 1 assume the list was empty; a second call appends two more curves but
		// reconfigures only the first two.
		panelSetting.labObjCurve.curves.Add (new LabObjectCurve.Curve ());
		panelSetting.labObjCurve.curves [0].strNameX = LanguageManager.instance.GetString (199382);
		panelSetting.labObjCurve.curves [0].strNameY = LanguageManager.instance.GetString (233022);
		panelSetting.labObjCurve.curves [0].colFront = new Color (0.98039216f, 0f, 0f);
		panelSetting.labObjCurve.curves [0].strDrawType = LanguageManager.instance.GetString (199420);
		panelSetting.labObjCurve.curves [0].strDataSourceType = LanguageManager.instance.GetString (199362);
		panelSetting.labObjCurve.curves [0].strShowName = LanguageManager.instance.GetString (235756);

		panelSetting.labObjCurve.curves.Add (new LabObjectCurve.Curve ());
		panelSetting.labObjCurve.curves [1].strNameX = LanguageManager.instance.GetString (199382);
		panelSetting.labObjCurve.curves [1].strNameY = LanguageManager.instance.GetString (233022);
		// Only the colour differs from curve 0; every string uses the same keys.
		panelSetting.labObjCurve.curves [1].colFront = new Color (0f, 0.78431374f, 1f);
		panelSetting.labObjCurve.curves [1].strDrawType = LanguageManager.instance.GetString (199420);
		panelSetting.labObjCurve.curves [1].strDataSourceType = LanguageManager.instance.GetString (199362);
		panelSetting.labObjCurve.curves [1].strShowName = LanguageManager.instance.GetString (235756);
	}

	void Update () {
		
	}
}
