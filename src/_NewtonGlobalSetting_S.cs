/*
 * A settings panel for a physics lab scene that shows the shared static settings in UI controls
 * and writes edited values back. Start copies values from NewtonCommon, Lab3D and the optional
 * coordinate object into input fields, toggles, sliders, swatches and a dropdown. OnButtnOKClick
 * checks the numeric fields in a fixed order and stops at the first text that fails to parse,
 * showing a message box. If the checks pass, it writes everything back, rebuilds the coordinate
 * object, recomputes two derived time factors, refreshes the scene and destroys the panel.
 * OnButtonProgramClick opens a program editor beside the panel, seeded with a copy of the first
 * program's lines. Start and the OK handler must agree on each conversion, such as the slider
 * step, dropdown entry and number format, or values drift each time the panel is reopened.
 */
using UnityEngine;

using UnityEngine.UI;


/// <summary>
/// Beyond the control references wired in the inspector, the class keeps no state of its own, so
/// every read and write goes straight to the static settings.
/// </summary>
public class _NewtonGlobalSetting_S : MonoBehaviour {

    public InputField iFDScale;									//鼠标滚轮的缩放比例
    public InputField iFDTimeScale;								//时钟的流逝速度
    public Toggle tG_G, tG_E, tG_M, tG_Bump;					//数值FXma开关
    public Toggle tG_XDL;                                       //是否显示方块对指南针的吸引方向
    public InputField iFDPauseTime;								//每一帧之间停顿的时间, 单位 毫秒
    public Dropdown dP_BackGround;								//视图底色
    public Image iGBackColor;                                   //视图底色

    //鬼线
    public Image imageColorDCX;                                 //鬼线颜色
    public Slider sliderDCX_fFuYang_Step;                       //仰角角度
    public Slider sliderDCX_fFangWei_Step;                      //方位角度
    public Slider sliderDCX_fDCX_Step;                          //刻度的粗细
    public Slider sliderDCX_iDCX_Length;                        //鬼线的长度

    public InputField iFNumberCount;                            //界面上的数字的位数
    public InputField iF_GX, iF_GY, iF_GZ;                      //重力加速度

    public InputField iF_NT_G, iF_K, iF_C;						//弹力，摩擦等参数
    /// <summary>
    /// Shown and parsed like the other constants and stored in NewtonCommon.dQ. A parsed value of
    /// zero or below shows an error and stops the OK handler.
    /// </summary>
    public InputField iF_Base_Q;
    /// <summary>
    /// Particle masses that OK requires to parse and be above zero before anything is stored.
    /// </summary>
    public InputField iF_m_DianZi, iF_m_ZhiZi, iF_m_ZhongZi;

    /// <summary>
    /// Swatch colours are only read and written while NewtonCommon.labCoordinate3D exists.
    /// Otherwise they keep their inspector colours.
    /// </summary>
    public Image iGColor_X, iGColor_Y, iGColor_Z;				//三个坐标轴的颜色设置

    public Image iGColor_Font;									//坐标轴的字体颜色
    public Slider sD_FontSize;									//坐标轴的字体大小

    /// <summary>
    /// Per-axis toggles that are mirrored into the coordinate object's isShowNumberX/Y/Z flags.
    /// </summary>
    public Toggle tG_ShowNumberX, tG_ShowNumberY, tG_ShowNumberZ;
    public Toggle tG_ShowX, tG_ShowY, tG_ShowZ;                  //是否显示XYZ三个坐标轴
	public Toggle tG_ShowXY, tG_ShowXZ, tG_ShowYZ;				//是否显示 XY XZ YZ 三个网格平面


    /// <summary>
    /// Scale coefficients for the vector displays. OK rejects a value of zero or below, while the
    /// minimum fields below only reject negatives.
    /// </summary>
    public InputField iF_V;                                     //各个基础量的系数
    public InputField iF_A;

    public InputField iF_MV;

    public InputField iF_F;

    /// <summary>
    /// OK accepts zero here, unlike the coefficient fields above.
    /// </summary>
    public InputField iF_V_Min;                                 //各个基础量的最小值
    public InputField iF_A_Min;

    public InputField iF_MV_Min;

    public InputField iF_F_Min;


    /// <summary>
    /// Each swatch below is copied from its matching NewtonCommon colour in Start and copied back
    /// in OK, so picking a colour takes effect only after OK.
    /// </summary>
    public Image iG_V;
    public Image iG_A;                                          //加速度
    public Image iG_MV;                                         //动量
    public Image iG_F_He;                                       //矢量力   力合
    public Image iG_F_G;                                        //重力
    public Image iG_F_ZhiChi;                                   //支持力
    public Image iG_F_MoCa;                                     //摩擦力

    public Image iG_F_DianChang;                                //电场力

    public Image iG_F_LuoLunZi;                                 //罗伦兹力
    public Image iG_F_WYYL;                                     //万有引力
    public Image iG_F_TanHuang;                                 //弹簧弹力
    public Image iG_F_SZGG;                                     //水中钢管的静液压力
    public Image iG_F_RWHWL;                                    //人为缓力

    
	//初始化
	void Start ()
    {
        // Without a coordinate object, the axis controls keep their inspector values, and OK skips
        // writing them back as well.
        if (NewtonCommon.labCoordinate3D != null)
        {
            iGColor_X.color = NewtonCommon.labCoordinate3D.colX;   
            iGColor_Y.color = NewtonCommon.labCoordinate3D.colY;
            iGColor_Z.color = NewtonCommon.labCoordinate3D.colZ;
            iGColor_Font.color = NewtonCommon.labCoordinate3D.colFont;

            // The integer font size becomes a float here. OK casts the slider value back with
            // (int), so any fractional slider value is truncated.
            sD_FontSize.value = (float)NewtonCommon.labCoordinate3D.iFontSize;

            tG_ShowNumberX.isOn = NewtonCommon.labCoordinate3D.isShowNumberX;
            tG_ShowNumberY.isOn = NewtonCommon.labCoordinate3D.isShowNumberY;
            tG_ShowNumberZ.isOn = NewtonCommon.labCoordinate3D.isShowNumberZ;
            tG_ShowX.isOn = NewtonCommon.labCoordinate3D.isShowAxisX;
            tG_ShowY.isOn = NewtonCommon.labCoordinate3D.isShowAxisY;
            tG_ShowZ.isOn = NewtonCommon.labCoordinate3D.isShowAxisZ;
            tG_ShowXY.isOn = NewtonCommon.labCoordinate3D.isShowGridXY;
            tG_ShowXZ.isOn = NewtonCommon.labCoordinate3D.isShowGridXZ;
            tG_ShowYZ.isOn = NewtonCommon.labCoordinate3D.isShowGridYZ;
        }

        //坐标放大
        iFDScale.text = NewtonCommon.dScale.ToString(Lab3D.strNumberRule);

        //时间基座
        iFDTimeScale.text = NewtonCommon.dTimeScale.ToString(Lab3D.strNumberRule); 


        //暂停时间
        iFDPauseTime.text = NewtonCommon.dPauseTime.ToString(Lab3D.strNumberRule);

        //ui界面上数字的个数
        {
            // Takes the second character of the format string, the digit after the format letter.
            // For "f4" this gives "4", which OK later joins back as "f" plus the text. Only one
            // character is read, which covers the range 2 to 7 that OK allows.
            iFNumberCount.text = Lab3D.strNumberRule.Substring(1, 1);//ui界面上数字的个数
        }

        // Each flag is copied as-is, and OK copies the toggle state straight back.
        tG_Bump.isOn = NewtonCommon.isBump;

        //重力加速度
        {
            // Gravity is a float Vector3, but it uses the same number format as the double
            // settings.
            iF_GX.text = NewtonCommon.vctG.x.ToString(Lab3D.strNumberRule);
            iF_GY.text = NewtonCommon.vctG.y.ToString(Lab3D.strNumberRule);
            iF_GZ.text = NewtonCommon.vctG.z.ToString(Lab3D.strNumberRule);
        }

        //相关常量
        {
            // Each constant is formatted with the current number rule, so a value with more
            // decimals than the rule allows is shown rounded. Pressing OK stores the rounded text.
            iF_NT_G.text = NewtonCommon.dG.ToString(Lab3D.strNumberRule);
            iF_K.text = NewtonCommon.dK.ToString(Lab3D.strNumberRule);
            iF_C.text = NewtonCommon.dC.ToString(Lab3D.strNumberRule);
            iF_Base_Q.text = NewtonCommon.dQ.ToString(Lab3D.strNumberRule);
            iF_m_DianZi.text = NewtonCommon.dMassDianZi.ToString(Lab3D.strNumberRule);
            iF_m_ZhiZi.text = NewtonCommon.dMassZhiZi.ToString(Lab3D.strNumberRule);
            iF_m_ZhongZi.text = NewtonCommon.dMassZhongZi.ToString(Lab3D.strNumberRule);
        }


        // This toggle and the next three are copied back unchanged by OK.
        tG_XDL.isOn = NewtonCommon.isXDL;

        tG_G.isOn = NewtonCommon.isG;
        tG_E.isOn = NewtonCommon.isE;
        tG_M.isOn = NewtonCommon.isM;


        ////鬼线
        {
            // The slider value is the number of steps per turn, the inverse of what OK stores. OK
            // stores 2π divided by an even count, or by 1 when the slider is 0.
            imageColorDCX.color = NewtonCommon.colDCX;

            {
                // A full-turn step of 2π, which OK stores for slider 0, is above this threshold,
                // so the slider returns to 0. For a step of 2π/8, the numerator is slightly larger
                // than 2π, so the quotient lands just above 8 and the (int) truncation gives 8
                // rather than 7.
                if (NewtonCommon.fFuYang_Step > 6.2830853f)
                    sliderDCX_fFuYang_Step.value = 0;
                else
                    sliderDCX_fFuYang_Step.value = (int)(6.2832856f / NewtonCommon.fFuYang_Step);

                // Same round trip as the elevation slider. An even count c comes back as c, and a
                // full turn comes back as 0.
                if (NewtonCommon.fFangWei_Step > 6.2830853f)
                    sliderDCX_fFangWei_Step.value = 0;
                else
                    sliderDCX_fFangWei_Step.value = (int)(6.2832856f / NewtonCommon.fFangWei_Step);

                // Thickness and length are stored directly, with no inverse mapping. OK casts the
                // length back to int.
                sliderDCX_fDCX_Step.value = NewtonCommon.fDCX_Step;
                sliderDCX_iDCX_Length.value = NewtonCommon.iDCX_Length;
            }
        }



        // Coefficients first, then minimums, in the same order that OK validates them.
        iF_V.text = NewtonCommon.dVectorVScale.ToString(Lab3D.strNumberRule);
        iF_A.text = NewtonCommon.dVectorAScale.ToString(Lab3D.strNumberRule);
        iF_MV.text = NewtonCommon.dVectorMVScale.ToString(Lab3D.strNumberRule);
        iF_F.text = NewtonCommon.dVectorFScale.ToString(Lab3D.strNumberRule);

        iF_V_Min.text = NewtonCommon.dVectorDataVMin.ToString(Lab3D.strNumberRule);
        iF_A_Min.text = NewtonCommon.dVectorDataAMin.ToString(Lab3D.strNumberRule);
        iF_MV_Min.text = NewtonCommon.dVectorDataMVMin.ToString(Lab3D.strNumberRule);
        iF_F_Min.text = NewtonCommon.dVectorDataFMin.ToString(Lab3D.strNumberRule);

        iG_V.color = NewtonCommon.colVectorV;
        iG_A.color = NewtonCommon.colVectorA;
        iG_MV.color = NewtonCommon.colVectorMV;
        iG_F_He.color = NewtonCommon.colVectorF_HeLi;
        iG_F_G.color = NewtonCommon.colVectorF_G;
        iG_F_ZhiChi.color = NewtonCommon.colVectorF_ZhiChi;
        iG_F_MoCa.color = NewtonCommon.colVectorF_MoCa;

        iG_F_DianChang.color = NewtonCommon.colVectorF_DianChang;

        iG_F_LuoLunZi.color = NewtonCommon.colVectorF_LuoLunZi;
        iG_F_WYYL.color = NewtonCommon.colVectorF_WYYL;
        iG_F_TanHuang.color = NewtonCommon.colVectorF_TanHuang;
        iG_F_SZGG.color = NewtonCommon.colVectorF_SZGG;
        iG_F_RWHWL.color = NewtonCommon.colVectorF_ManMade;


        //背景色
        {
            // An empty or null background type selects entry 1. Any other string selects entry 0,
            // which OK maps back to the panorama type.
            dP_BackGround.value = string.IsNullOrEmpty(NewtonCommon.strBackgroundType) ? 1 : 0;
            iGBackColor.color = NewtonCommon.colBackground;
        }
    }

    /// <summary>
    /// 按了程序界面的创造按钮
    /// </summary>
    public void OnButtonProgramClick()
    {
        // The editor is parented to the object found under this name, so that object must exist in
        // the scene when the button is pressed.
        GameObject objGlobalSetting = GameObject.Find(PanelGlobalSetting_SS.strObjName);

        //清空更改时的临时编辑存储
        LabProgram.strCXs_tmp.Clear();

        // The temporary list is cleared and refilled from program 0, so opening the editor twice
        // does not duplicate lines. Edits go to this copy, not to CXs[0].cxs directly.
        for (int i = 0; i < LabProgram.CXs[0].cxs.Count; i++)
        {
            LabProgram.strCXs_tmp.Add(LabProgram.CXs[0].cxs[i]);
        }

        // Loaded from Resources, so the prefab path must stay under a Resources folder.
        GameObject objPromgramEditor =
            Instantiate(Resources.Load("!预埋件/PanelPE/PanelProgramEditor"), Vector3.zero, Quaternion.identity) as GameObject;


        // SetParent keeps the world position by default, which is why the scale and position are
        // set again afterwards.
        objPromgramEditor.transform.SetParent(objGlobalSetting.transform);

        // Divides the base scale by the current panel scale on all three axes. With a base of 1
        // and a current scale of 2, the editor gets 0.5.
        objPromgramEditor.transform.localScale =
        new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
            Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
            Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        {

            RectTransform rectTransform = objPromgramEditor.GetComponent<RectTransform>();

            Rect rt = objGlobalSetting.GetComponent<RectTransform>().rect;

            // Shifts the editor left by half the parent panel's width. For a parent 800 units
            // wide, the editor sits at x = -400.
            rectTransform.anchoredPosition = new Vector2(-rt.width / 2f, 0);

        }

        objPromgramEditor.GetComponent<_PanelProgramEditor_S>().textTitle.text = "程序界面标题";

        //以下字符在调用的时候很关键 
        objPromgramEditor.GetComponent<_PanelProgramEditor_S>().strCXObjectName = string.Empty;
        objPromgramEditor.GetComponent<_PanelProgramEditor_S>().strCXType = string.Empty;

        //如果是3D或VR
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            // In 3D or VR, z is reset to 0 so the editor lies in its parent's plane, while x and y
            // stay unchanged.
            objPromgramEditor.transform.localPosition =
            new Vector3(objPromgramEditor.transform.localPosition.x, objPromgramEditor.transform.localPosition.y, 0);
        }

    }


    /// <summary>
    /// 按了设置界面的确定按钮
    /// </summary>
    public void OnButtnOKClick()
    {
        {
            // One variable is reused for every check below. Only the pass or fail result and its
            // sign matter, because the stored values are parsed again later.
            float f = 0;

            // The scale must parse and be above zero, because it is later used as a divisor in
            // dFDTime_TS.
            if (!float.TryParse(iFDScale.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "放大比例的数值不合法", 0, iFDScale); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "放大比例的数值不合法", 0, iFDScale); return;
            }


            // The time base must also be above zero, because d_dScale_dTimeScale divides by it.
            if (!float.TryParse(iFDTimeScale.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "时间基座的数值不合法", 0, iFDTimeScale); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "时间基座的数值不合法", 0, iFDTimeScale); return;
            }

            // Zero is accepted for the pause, so this check only rejects negatives.
            if (!float.TryParse(iFDPauseTime.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "暂停时间的数值不合法", 0, iFDPauseTime); return;
            }
            if (f < 0)
            {
                Lab3D.ShowMessageBox("错误", "暂停时间的数值不合法", 1, iFDPauseTime); return;
            }

            int iLength = 0;

            // The digit count must be an integer from 2 to 7 inclusive. For example, 1 and 8 are
            // rejected, and 7 gives the rule "f7".
            if (int.TryParse(iFNumberCount.text, out iLength))
            {
                if (iLength < 2)
                {
                    Lab3D.ShowMessageBox("错误", "UI界面中数值的长度转换错误", 1, iFNumberCount);
                    return;
                }
                else if (iLength > 7)
                {
                    Lab3D.ShowMessageBox("错误", "UI界面中数值的长度转换错误", 1, iFNumberCount);
                    return;
                }
            }
            else {
                Lab3D.ShowMessageBox("错误", "UI界面中数值的长度转换错误", 0, iFNumberCount);
                return;
            }

            // The gravity components may be zero or negative. Only parse failures are rejected.
            if (!float.TryParse(iF_GX.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "X" + "的加速度g的数值不合法", 0, iF_GX); return;
            }

            if (!float.TryParse(iF_GY.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "Y" + "的加速度g的数值不合法", 0, iF_GY); return;
            }

            if (!float.TryParse(iF_GZ.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "Z" + "的加速度g的数值不合法", 0, iF_GZ); return;
            }

            // Text that fails to parse shows a message and returns before any setting has been
            // assigned.
            if (!float.TryParse(iF_NT_G.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "万有引力G的数值不合法", 0, iF_NT_G); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "万有引力G的数值不合法", 1, iF_NT_G);
            }

            if (!float.TryParse(iF_K.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "弹力系数K的数值不合法", 0, iF_K); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "弹力系数K的数值不合法", 1, iF_K);
            }

            if (!float.TryParse(iF_C.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "摩檫力系数C的数值不合法", 0, iF_C); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "摩檫力系数C的数值不合法", 1, iF_C); return;
            }


            if (!float.TryParse(iF_Base_Q.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "电场强度Q的数值不合法", 0, iF_Base_Q); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "电场强度Q的数值不合法", 1, iF_Base_Q); return;
            }



            if (!float.TryParse(iF_m_DianZi.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "电子m的数值不合法", 0, iF_m_DianZi); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "电子m的数值不合法", 1, iF_m_DianZi); return;
            }


            if (!float.TryParse(iF_m_ZhiZi.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "质子m的数值不合法", 0, iF_m_ZhiZi); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "质子m的数值不合法", 1, iF_m_ZhiZi); return;
            }

            if (!float.TryParse(iF_m_ZhongZi.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "中子m的数值不合法", 0, iF_m_ZhongZi); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "中子m的数值不合法", 1, iF_m_ZhongZi); return;
            }



            // The vector coefficients must be above zero.
            if (!float.TryParse(iF_V.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "速度的数值不合法", 0, iF_V); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "速度的数值不合法", 1, iF_V); return;
            }


            if (!float.TryParse(iF_A.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "加速度的数值不合法", 0, iF_A); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "加速度的数值不合法", 1, iF_A); return;
            }


            if (!float.TryParse(iF_MV.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "动量的数值不合法", 0, iF_MV); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "动量的数值不合法", 1, iF_MV); return;
            }


            if (!float.TryParse(iF_F.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "力的数值不合法", 0, iF_F); return;
            }
            if (f <= 0)
            {
                Lab3D.ShowMessageBox("错误", "力的数值不合法", 1, iF_F); return;
            }


            // The minimum thresholds must be zero or above.
            if (!float.TryParse(iF_V_Min.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "速度的数值不合法", 0, iF_V_Min); return;
            }
            if (f < 0)
            {
                Lab3D.ShowMessageBox("错误", "速度的数值不合法", 1, iF_V_Min); return;
            }


            if (!float.TryParse(iF_A_Min.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "加速度的数值不合法", 0, iF_A_Min); return;
            }
            if (f < 0)
            {
                Lab3D.ShowMessageBox("错误", "加速度的数值不合法", 1, iF_A_Min); return;
            }


            if (!float.TryParse(iF_MV_Min.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "动量的数值不合法", 0, iF_MV_Min); return;
            }
            if (f < 0)
            {
                Lab3D.ShowMessageBox("错误", "动量的数值不合法", 1, iF_MV_Min); return;
            }


            if (!float.TryParse(iF_F_Min.text, out f))
            {
                Lab3D.ShowMessageBox("错误", "力的数值不合法", 0, iF_F_Min); return;
            }
            if (f < 0)
            {
                Lab3D.ShowMessageBox("错误", "力的数值不合法", 1, iF_F_Min); return;
            }


            /////////////////////////赋值
            {

                // Assignment starts only after every parse check above has passed.
                NewtonCommon.dScale = double.Parse(iFDScale.text);
                NewtonCommon.dTimeScale = double.Parse(iFDTimeScale.text);

                NewtonCommon.dPauseTime = double.Parse(iFDPauseTime.text);

                // The components are parsed as float here, while the other fields use
                // double.Parse.
                NewtonCommon.vctG=new Vector3(float.Parse(iF_GX.text), float.Parse(iF_GY.text), float.Parse(iF_GZ.text));

                NewtonCommon.dG = double.Parse(iF_NT_G.text);
                NewtonCommon.dK = double.Parse(iF_K.text);
                NewtonCommon.dC = double.Parse(iF_C.text);
                NewtonCommon.dQ = double.Parse(iF_Base_Q.text);
                NewtonCommon.dMassDianZi = double.Parse(iF_m_DianZi.text);
                NewtonCommon.dMassZhiZi = double.Parse(iF_m_ZhiZi.text);
                NewtonCommon.dMassZhongZi = double.Parse(iF_m_ZhongZi.text);

                NewtonCommon.isXDL = tG_XDL.isOn;
                NewtonCommon.isG = tG_G.isOn;
                NewtonCommon.isE = tG_E.isOn;
                NewtonCommon.isM = tG_M.isOn;
                NewtonCommon.isBump = tG_Bump.isOn;

                //鬼线
                {
                    NewtonCommon.colDCX = imageColorDCX.color;

                    // The count is rounded up to an even number, and 0 becomes 1. Slider 5 gives c
                    // = 6, so the step is 2π/6 ≈ 1.047. Slider 0 gives c = 1, so the step is one
                    // full turn.
                    int c = (int)sliderDCX_fFuYang_Step.value;

                    if (c % 2 == 1)
                    {
                        c++;
                    }

                    if (c == 0)
                        c = 1;

                    NewtonCommon.fFuYang_Step = 2f * Mathf.PI / (float)c;

                    // The azimuth count uses the same even-rounding and zero rules as the
                    // elevation count.
                    c = (int)sliderDCX_fFangWei_Step.value;

                    if (c % 2 == 1)
                    {
                        c++;
                    }

                    if (c == 0)
                        c = 1;

                    NewtonCommon.fFangWei_Step = 2f * Mathf.PI / (float)c;

                    NewtonCommon.fDCX_Step = sliderDCX_fDCX_Step.value;
                    NewtonCommon.iDCX_Length = (int)sliderDCX_iDCX_Length.value;
                    
                }

                // Rebuilds the format string from the typed digits. A count of "3" gives "f3",
                // three decimals in every later ToString that uses this rule.
                Lab3D.strNumberRule = "f" + iFNumberCount.text;


                NewtonCommon.dVectorVScale = double.Parse(iF_V.text);
                NewtonCommon.dVectorAScale = double.Parse(iF_A.text);
                NewtonCommon.dVectorMVScale = double.Parse(iF_MV.text);
                NewtonCommon.dVectorFScale = double.Parse(iF_F.text);

                NewtonCommon.dVectorDataVMin = double.Parse(iF_V_Min.text);
                NewtonCommon.dVectorDataAMin = double.Parse(iF_A_Min.text);
                NewtonCommon.dVectorDataMVMin = double.Parse(iF_MV_Min.text);
                NewtonCommon.dVectorDataFMin = double.Parse(iF_F_Min.text);

                NewtonCommon.colVectorV = iG_V.color;
                NewtonCommon.colVectorA = iG_A.color;
                NewtonCommon.colVectorMV = iG_MV.color;
                NewtonCommon.colVectorF_HeLi = iG_F_He.color;
                NewtonCommon.colVectorF_G = iG_F_G.color;
                NewtonCommon.colVectorF_ZhiChi = iG_F_ZhiChi.color;
                NewtonCommon.colVectorF_MoCa = iG_F_MoCa.color;

                NewtonCommon.colVectorF_DianChang = iG_F_DianChang.color;

                NewtonCommon.colVectorF_LuoLunZi = iG_F_LuoLunZi.color;
                NewtonCommon.colVectorF_WYYL = iG_F_WYYL.color;
                NewtonCommon.colVectorF_TanHuang = iG_F_TanHuang.color;
                NewtonCommon.colVectorF_SZGG = iG_F_SZGG.color;
                NewtonCommon.colVectorF_ManMade = iG_F_RWHWL.color;


                // Entry 0 of the dropdown chooses the panorama background, and every other entry
                // clears the background type. Start selects the entry that matches the saved
                // background type.
                if (dP_BackGround.value == 0)
                {
                    // A non-empty type selects entry 0 the next time the panel opens.
                    NewtonCommon.strBackgroundType = AssetBundleLoadAssetOperationFull.strImagePanoramaPicture;
                }
                else {
                    NewtonCommon.strBackgroundType = string.Empty;
                }

                // The background colour is saved whatever the dropdown choice. It is applied to
                // the main camera near the end of this method.
                NewtonCommon.colBackground = iGBackColor.color;

                //坐标轴
                if (NewtonCommon.labCoordinate3D != null)
                {
                    // The axis colours, font size and visibility flags are written back only when
                    // the coordinate object exists, matching the guard in Start.
                    NewtonCommon.labCoordinate3D.colX = iGColor_X.color;
                    NewtonCommon.labCoordinate3D.colY = iGColor_Y.color;
                    NewtonCommon.labCoordinate3D.colZ = iGColor_Z.color;
                    NewtonCommon.labCoordinate3D.colFont = iGColor_Font.color;
                    NewtonCommon.labCoordinate3D.iFontSize = (int)sD_FontSize.value;

                    NewtonCommon.labCoordinate3D.isShowNumberX = tG_ShowNumberX.isOn;
                    NewtonCommon.labCoordinate3D.isShowNumberY = tG_ShowNumberY.isOn;
                    NewtonCommon.labCoordinate3D.isShowNumberZ = tG_ShowNumberZ.isOn;
                    NewtonCommon.labCoordinate3D.isShowAxisX = tG_ShowX.isOn;
                    NewtonCommon.labCoordinate3D.isShowAxisY = tG_ShowY.isOn;
                    NewtonCommon.labCoordinate3D.isShowAxisZ = tG_ShowZ.isOn;
                    NewtonCommon.labCoordinate3D.isShowGridXY = tG_ShowXY.isOn;
                    NewtonCommon.labCoordinate3D.isShowGridXZ = tG_ShowXZ.isOn;
                    NewtonCommon.labCoordinate3D.isShowGridYZ = tG_ShowYZ.isOn;
                }

                // The scale is copied only when a coordinate object exists.
                if (NewtonCommon.labCoordinate3D != null)
                    NewtonCommon.labCoordinate3D.dScale = NewtonCommon.dScale;

            }

            //初始化坐标值
            GameObject gmeCoordinate = GameObject.Find("这是一个刻度");
            // The old scale object is removed with DestroyImmediate before the new one is created.
            // This ensures the name lookup finds only one object next time.
            if (gmeCoordinate != null)
                DestroyImmediate(gmeCoordinate);
            // The clone is renamed to drop Unity's "(Clone)" suffix, so the GameObject.Find above
            // can locate it on the next OK.
            GameObject gmeObj = Instantiate(Resources.Load("模型与材料/这是一个刻度"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeObj.name = "这是一个刻度";

            // Hides the scale object's cube child right after creation.
            gmeObj.GetComponent<_Coordinate_S>().gmeCube.SetActive(false);
            // Other code reaches the scale object through this reference rather than by name.
            NewtonCommon.gmeCoordinate = gmeObj;

            // The expression works out to dTimeScale² / dScale. For dScale 2 and dTimeScale 3, it
            // gives 9 / 2 = 4.5. Both inputs were checked above to be above zero.
            NewtonCommon.dFDTime_TS = 1d / NewtonCommon.dScale * NewtonCommon.dTimeScale * NewtonCommon.dTimeScale;
            // For dScale 2 and dTimeScale 3, this gives about 0.667.
            NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;

            // Objects are reinitialized only when Lab3D.iPlayStation is 0.
            if (Lab3D.iPlayStation == 0)
            {
                //场景中所有物体都会执行自己的OnSceneInitialize
                foreach (LabObject item in Lab3D.labObjs)
                {
                    // Only LabObjectNewton items get the message, so other lab objects are
                    // skipped. SendMessage with the default options logs an error if no component
                    // on the object has a SceneInitialize method.
                    LabObjectNewton ln = item as LabObjectNewton;

                    // The message goes to item.gmeObj, so each Newton object must have its
                    // GameObject set.
                    if (ln != null)
                        item.gmeObj.SendMessage("SceneInitialize");
                }
            }

            //刷新面板的显示                
            GameObject.Find(PanelProgramAttemper_SS.panelGlobalSetting_SS.panelProgramAttemper_SS.panelPlayback_SS.iButtonShowOrHidePlayback.buttonTime.iText.strObjName)
                .GetComponent<Canvas_S>().RefreshButtonTime();

            // Applies the saved background colour to the main camera straight away.
            Camera.main.backgroundColor = NewtonCommon.colBackground;

            // Marks the guide lines for a rebuild, because their colour, steps, thickness or
            // length may have changed.
            NewtonCommon.isNeedRefreshDCX = true;

            if (Lab3D.iPlayStation == 0)
            {
                // The value 2 is set only under the same iPlayStation condition used for
                // reinitialization.
                NewtonCommon.iNeedPreComputeByApplyButton = 2;
            }

        }

        // This line is reached only when no parse check returned early, so invalid input leaves
        // the panel open for correction. Destroy removes the panel at the end of the frame.
        Destroy(this.gameObject);
    }
}
