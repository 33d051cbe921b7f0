/*
 * Sets up a curve-plotting panel when the scene starts: it sets the axis scales, pixel spacing,
 * origin offset and localized axis labels on the panel's curve object. It then adds one green
 * curve with localized names and calls the panel's refresh handler as the last step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

    public class phy_zenvano_056_DataSetting : MonoBehaviour 
    {
        //单例模式实例是 保持实例唯一性
        public static phy_zenvano_056_DataSetting instance;

        public phy_zenvano_056_PanelCurveObject_S panelSetting;

        void Start() 
        {
            // The static instance is set only once Start runs, so code reading it earlier sees
            // whatever it held before.
            instance = this;

            panelSetting.labObjCurve.fScaleX = 0.5f;
            panelSetting.labObjCurve.fScaleY = 0.1f;

            panelSetting.labObjCurve.fScalePixelX = 20;
            panelSetting.labObjCurve.fScalePixelY = 13;

            panelSetting.labObjCurve.fCenterX = -81;
            panelSetting.labObjCurve.fCenterY = -2;

            panelSetting.labObjCurve.strX = Lab3D.languagesDic["Func3d_New23"];
            panelSetting.labObjCurve.strY = Lab3D.languagesDic["Func3d_New22"];

            panelSetting.labObjCurve.iRecordState=2;

            // The curve is added before OnButtonRefreshClick, so that call runs with the curve
            // already in the list.
            CreateCurves();

            panelSetting.OnButtonRefreshClick();
        }
        public void CreateCurves() 
        {
            panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
            // These settings go to curves[0], the first entry in the list.
            panelSetting.labObjCurve.curves[0].strDrawType = Lab3D.languagesDic["Func3d_New20"];
            panelSetting.labObjCurve.curves[0].strDataSourceType = Lab3D.languagesDic["Func3d_New19"];
            panelSetting.labObjCurve.curves[0].strNameX = Lab3D.languagesDic["Func3d_New23"];
            panelSetting.labObjCurve.curves[0].strNameY = Lab3D.languagesDic["Func3d_New22"];
            panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["Func3d_New9"] + ":";
            panelSetting.labObjCurve.curves[0].colFront = new Color(0f, 0.78431374f, 0f);
        }
        // Update is called once per frame
        void Update() 
        {
            
        }
    }
