/*
 * Fills the moving-object settings panel with the values of the last selected lab object when the
 * panel starts. Start looks that object up through Lab3D and picks one of four parameter groups
 * from its iNewtonType code, resizing the panel to fit. It then copies every stored property into
 * the input fields, toggles, sliders and dropdowns, turning numbers into text with
 * Lab3D.strNumberRule. Last, it rebuilds a scrollable list of the LabProgram.BLs entries whose
 * names start with the object's showName and sizes that list's content to the row count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// 控制面板“移动物体”的属性设置面板
public partial class _PanelMovingObjectSetting_S : MonoBehaviour
{
    #region 三、起始函数、更新函数等

    // Use this for initialization 起始函数
    void Start()
    {
        // i counts the list rows created further down, and gmeNew ends up holding the last row
        // created, or null if no row was made.
        int i = 0;
        GameObject gmeNew = null;

        // The scene must contain an object named Canvas_Main_SciLab that carries a CameraMain_S;
        // Find returns null otherwise and this line throws.
        gme_CanvasMain = GameObject.Find("Canvas_Main_SciLab").GetComponent<CameraMain_S>().gme_CanvasMain;
        // Only the first of the four sub-panels starts visible, whatever state they were saved in.
        gmePanelWLCS.SetActive(true);
        gmePanelXSSZ.SetActive(false);
        gmePanelSZSZ.SetActive(false);
        gmePanelBLLB.SetActive(false);

        // Start relies on the selected object being a LabObjectNewton, since as gives null for any
        // other type and every later line reads from labObj.
        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObjectNewton;

        // 根据物体类型调整面板
        if (labObj.iNewtonType == 100)
        {
            // Each type branch shows one parameter group and moves gmeBasePs down by 0, 50 or 75
            // units, so the shared controls sit below the group shown; a type code matching no
            // branch leaves the layout as it was.
            gmeBasePs.transform.localPosition = new Vector3(0, 0, 0);
            gmeP_XiaoQiu.SetActive(true);
            gmeP_Cube.SetActive(false);
            gmeP_Triangle.SetActive(false);
            gmeP_Arc.SetActive(false);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(551, 383.8f);
        }
        else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
        {
            // Codes 110 and 120 share the same length, width and height group.
            gmeBasePs.transform.localPosition = new Vector3(0, -50, 0);
            gmeP_XiaoQiu.SetActive(false);
            gmeP_Cube.SetActive(true);
            gmeP_Triangle.SetActive(false);
            gmeP_Arc.SetActive(false);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(551, 383.8f);
        }
        else if (labObj.iNewtonType == 130)
        {
            // Code 130 uses a taller panel, 405 instead of 383.8, like the arc group below.
            gmeBasePs.transform.localPosition = new Vector3(0, -75, 0);
            gmeP_XiaoQiu.SetActive(false);
            gmeP_Cube.SetActive(false);
            gmeP_Triangle.SetActive(true);
            gmeP_Arc.SetActive(false);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(551, 405);
        }
        else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142 || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)// (SwingRopeLine,SwingSelfLine, SwingWhirlLine, SwingSpringLine, SwingMachine)
        {
            gmeBasePs.transform.localPosition = new Vector3(0, -75, 0);
            gmeP_XiaoQiu.SetActive(false);
            gmeP_Cube.SetActive(false);
            gmeP_Triangle.SetActive(false);
            gmeP_Arc.SetActive(true);
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(551, 405);
        }

        //显示名称
        InputFieldName.text = labObj.showName;
        // The lock toggle is the inverse of isMouseOperateEnable: on means mouse moves are off.
        ToggleEnable.isOn = labObj.isInitEnable;
        ToggleVisible.isOn = labObj.isInitVisible;
        ToggleLockPosition.isOn = !labObj.isMouseOperateEnable;
        // Every numeric field below is formatted with Lab3D.strNumberRule, so one format change
        // there changes how all of them display.
        InputFieldZhiLiang.text = labObj.dMass0.ToString(Lab3D.strNumberRule);

        // 目标参数设置
        if (labObj.iNewtonType == 100)
        {
            //半径
            InputFieldBanJing.text = labObj.dR0.ToString(Lab3D.strNumberRule);
        }
        else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
        {
            // Fields are filled only for the group made visible above, so hidden groups keep their
            // prefab text.
            InputFieldLength.text = labObj.dLength0.ToString(Lab3D.strNumberRule);
            InputFieldWidth.text = labObj.dWidth0.ToString(Lab3D.strNumberRule);
            InputFieldHeight.text = labObj.dHeight0.ToString(Lab3D.strNumberRule);
        }
        else if (labObj.iNewtonType == 130)
        {
            //底弧长
            InputFieldLength_DiBian.text = labObj.dLength0.ToString(Lab3D.strNumberRule);
            // The triangle group reuses dLength0 and dWidth0, the same stored values the cube
            // group shows.
            InputFieldWidth_T.text = labObj.dWidth0.ToString(Lab3D.strNumberRule);
            InputFieldLeftDeg.text = labObj.dLeftDeg0.ToString(Lab3D.strNumberRule);
            InputFieldRightDeg.text = labObj.dRightDeg0.ToString(Lab3D.strNumberRule);
        }
        else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142 || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)
        {
            // 半径
            inputFieldArc_R.text = labObj.dLength0.ToString(Lab3D.strNumberRule);
            // In the arc group dLength0 fills the radius field and dHeight0 fills the cube width
            // field, so these names differ from the stored value names.
            inputFieldArc_Width.text = labObj.dWidth0.ToString(Lab3D.strNumberRule);
            inputFieldArc_CubeWidth.text = labObj.dHeight0.ToString(Lab3D.strNumberRule);

            // The dropdown index is the type code minus 141, so 141 gives 0 and 144 gives 3; code
            // 140 sets no index and the dropdown keeps its current value.
            if (labObj.iNewtonType == 141)
            {
                dropDownArc_Deg.value = 0;
            }
            else if (labObj.iNewtonType == 142)
            {
                dropDownArc_Deg.value = 1;
            }
            else if (labObj.iNewtonType == 143)
            {
                dropDownArc_Deg.value = 2;
            }
            else if (labObj.iNewtonType == 144)
            {
                dropDownArc_Deg.value = 3;
            }
        }

        //电量
        InputFieldDianLiang.text = labObj.dE0.ToString(Lab3D.strNumberRule);
        // Like the other fields, these show the stored starting values, the ones whose names end
        // in 0.
        InputFieldTXXS.text = labObj.dTXXS0.ToString(Lab3D.strNumberRule);
        InputFieldJFC.text = labObj.dJFC0.ToString(Lab3D.strNumberRule);
        InputFieldDFC.text = labObj.dDFC0.ToString(Lab3D.strNumberRule);

        // Collision toggles map straight across, unlike the lock toggles below.
        ToggleIsEnableCollision.isOn = labObj.isEnableCollision;
        ToggleIsModifyCollision.isOn = labObj.isModifyCollision;

        // These toggles are inverted: a toggle that is on means movement along that axis is
        // disabled.
        ToggleIsUnableTranslation_X.isOn = !labObj.isEnableTranslation_X;
        ToggleIsUnableTranslation_Y.isOn = !labObj.isEnableTranslation_Y;
        ToggleIsUnableTranslation_Z.isOn = !labObj.isEnableTranslation_Z;

        // Rotation toggles follow the same inverted rule as the translation toggles.
        ToggleIsUnableRotate_X.isOn = !labObj.isEnableRotate_X;
        ToggleIsUnableRotate_Y.isOn = !labObj.isEnableRotate_Y;
        ToggleIsUnableRotate_Z.isOn = !labObj.isEnableRotate_Z;

        // 初始位置
        if (labObj.strWeiYiType == "none")
        {
            // strWeiYiType decides which of two position panels appears: none shows the X, Y, Z
            // panel, falling shows the panel with a length and two angles; any other value changes
            // neither panel and fills no position fields.
            gmePanelChuWeiYiZhiJiaoZuoBiao.SetActive(true);
            gmePanelChuWeiYiJiZuoBiao.SetActive(false);

            InputFieldX.text = labObj.x0.ToString(Lab3D.strNumberRule);
            InputFieldY.text = labObj.y0.ToString(Lab3D.strNumberRule);
            InputFieldZ.text = labObj.z0.ToString(Lab3D.strNumberRule);
        }
        else if (labObj.strWeiYiType == "falling")
        {
            gmePanelChuWeiYiZhiJiaoZuoBiao.SetActive(false);
            gmePanelChuWeiYiJiZuoBiao.SetActive(true);

            // These read pR0, pFYJ0 and pFWJ0 rather than x0, y0, z0, so each panel shows its own
            // stored set.
            InputFieldWYR.text = labObj.pR0.ToString(Lab3D.strNumberRule);
            InputFieldWYFYJ.text = labObj.pFYJ0.ToString(Lab3D.strNumberRule);
            InputFieldWYFWJ.text = labObj.pFWJ0.ToString(Lab3D.strNumberRule);
        }

        //初始角度
        InputFieldZTDegX.text = labObj.rx0.ToString(Lab3D.strNumberRule);
        // Starting angles are shown for every type and do not depend on the position mode.
        InputFieldZTDegY.text = labObj.ry0.ToString(Lab3D.strNumberRule);
        InputFieldZTDegZ.text = labObj.rz0.ToString(Lab3D.strNumberRule);

        // 初速度
        if (labObj.strSuDuType == "none")
        {
            // Velocity follows the same two-panel choice as position, keyed on strSuDuType.
            gmePanelChuSuDuZhiJiaoZuoBiao.SetActive(true);
            gmePanelChuSuDuJiZuoBiao.SetActive(false);

            InputFieldVx.text = labObj.vx0.ToString(Lab3D.strNumberRule);
            InputFieldVy.text = labObj.vy0.ToString(Lab3D.strNumberRule);
            InputFieldVz.text = labObj.vz0.ToString(Lab3D.strNumberRule);
        }
        else if (labObj.strSuDuType == "falling")
        {
            gmePanelChuSuDuZhiJiaoZuoBiao.SetActive(false);
            gmePanelChuSuDuJiZuoBiao.SetActive(true);

            // The falling panel shows vR0, vFYJ0 and vFWJ0; an unmatched strSuDuType leaves both
            // velocity panels as they were.
            InputFieldSDV.text = labObj.vR0.ToString(Lab3D.strNumberRule);
            InputFieldSDFYJ.text = labObj.vFYJ0.ToString(Lab3D.strNumberRule);
            InputFieldSDFWJ.text = labObj.vFWJ0.ToString(Lab3D.strNumberRule);
        }

        //初始角速度
        InputFieldWX.text = labObj.wx0.ToString(Lab3D.strNumberRule);
        // Angular velocity is always shown in X, Y, Z form.
        InputFieldWY.text = labObj.wy0.ToString(Lab3D.strNumberRule);
        InputFieldWZ.text = labObj.wz0.ToString(Lab3D.strNumberRule);

        // Unlike the other numbers, this one uses the default ToString, not Lab3D.strNumberRule,
        // and reads element 0 of dNewtonDatas0, which must exist.
        InputFieldNengLiangBuChang.text = labObj.dNewtonDatas0[0].ToString();

        // The color as it stands when the panel opens is kept in oldColObject, apart from the
        // swatch image that shows it.
        oldColObject = labObj.colObject;
        imageColor.color = labObj.colObject;
        sliderMetallic.value = labObj.fMetallic;
        sliderSmoothness.value = labObj.fSmoothness;
        imageEmissionColor.color = labObj.colEmission;
        // The emission level goes straight into the slider with no scaling.
        sliderEmission.value = labObj.fEmissionLevel;

        if (labObj.iNewtonType >= 140 && labObj.iNewtonType <= 144)
        {
            // For arc types 140 to 144, RemoveRange drops 11 options starting at index 10, so
            // indices 10 through 20 go and the list must hold at least 21 options or this throws;
            // it runs before the search so the index found matches the trimmed list.
            dropdownAlbedo.options.RemoveRange(10, 11);
        }
        // The albedo option is matched by its text; the first match wins, and if no option
        // matches, the dropdown keeps its current value.
        for (int j = 0; j < dropdownAlbedo.options.Count; j++)
        {
            if (dropdownAlbedo.options[j].text == labObj.strAlbedo)
            {
                dropdownAlbedo.value = j;
                break;
            }
        }

        //轨迹选项
        toggleGJEnable.isOn = labObj.isShowTrack;
        imageGJColor.color = labObj.colTrack;
        // The slider shows width times 5, so a stored width of 0.2 puts the slider at 1.
        SliderGJWidth.value = labObj.fTrackWidth * 5;
        // A track time above 1e8 counts as unlimited and pins the slider at 1.
        if (labObj.fTrackTime > 1e8)
        {
            SliderGJTime.value = 1;
        }
        else
        {
            // Otherwise the slider is log2(time + 1) / 6: a time of 0 gives 0, 7 gives 3/6 = 0.5,
            // and 63 gives 6/6 = 1.
            SliderGJTime.value = (float)Math.Log(labObj.fTrackTime + 1, 2) / 6f;
        }

        // Only the first flag of boolDates drives this toggle.
        toggleDCX.isOn = labObj.boolDates[0];

        // 速度矢量
        if (labObj.GetVectorNewtonByType("速度") == null)
        {
            ToggleVectorSD.isOn = false;
        }
        else
        {
            ToggleVectorSD.isOn = true;
        }
        // The X, Y and Z keys are checked on their own, so any mix of components can show as on.
        if (labObj.GetVectorNewtonByType("速度X") == null)
        {
            ToggleVectorSDX.isOn = false;
        }
        else
        {
            ToggleVectorSDX.isOn = true;
        }
        if (labObj.GetVectorNewtonByType("速度Y") == null)
        {
            ToggleVectorSDY.isOn = false;
        }
        else
        {
            ToggleVectorSDY.isOn = true;
        }
        if (labObj.GetVectorNewtonByType("速度Z") == null)
        {
            ToggleVectorSDZ.isOn = false;
        }
        else
        {
            ToggleVectorSDZ.isOn = true;
        }
        // The second set of keys drives the ToggleVectorJSD toggles in the same way.
        if (labObj.GetVectorNewtonByType("速度锁定") == null)
        {
            ToggleVectorJSD.isOn = false;
        }
        else
        {
            ToggleVectorJSD.isOn = true;
        }
        if (labObj.GetVectorNewtonByType("速度锁定X") == null)
        {
            ToggleVectorJSDX.isOn = false;
        }
        else
        {
            ToggleVectorJSDX.isOn = true;
        }
        if (labObj.GetVectorNewtonByType("速度锁定Y") == null)
        {
            ToggleVectorJSDY.isOn = false;
        }
        else
        {
            ToggleVectorJSDY.isOn = true;
        }
        if (labObj.GetVectorNewtonByType("速度锁定Z") == null)
        {
            ToggleVectorJSDZ.isOn = false;
        }
        else
        {
            ToggleVectorJSDZ.isOn = true;
        }

        // 受力矢量
        if (labObj.GetVectorNewtonByType("制动力X") == null)
        {
            ToggleVectorFHL.isOn = false;
        }
        else
        {
            ToggleVectorFHL.isOn = true;
        }

        if (labObj.GetVectorNewtonByType("支持力") == null)
        {
            ToggleVectorFZL.isOn = false;
        }
        else
        {
            ToggleVectorFZL.isOn = true;
        }

        if (labObj.GetVectorNewtonByType("制动力Z") == null)
        {
            ToggleVectorFZCL.isOn = false;
        }
        else
        {
            ToggleVectorFZCL.isOn = true;
        }

        if (labObj.GetVectorNewtonByType("摩擦力") == null)
        {
            ToggleVectorFMCL.isOn = false;
        }
        else
        {
            ToggleVectorFMCL.isOn = true;
        }

        if (labObj.GetVectorNewtonByType("电力") == null)
        {
            ToggleVectorFDCL.isOn = false;
        }
        else
        {
            ToggleVectorFDCL.isOn = true;
        }

        if (labObj.GetVectorNewtonByType("绳拉力") == null)
        {
            ToggleVectorFLLZL.isOn = false;
        }
        else
        {
            ToggleVectorFLLZL.isOn = true;
        }

        if (labObj.GetVectorNewtonByType("弹力") == null)
        {
            ToggleVectorFTHTL.isOn = false;
        }
        else
        {
            ToggleVectorFTHTL.isOn = true;
        }

        // The key with no axis suffix goes to ToggleVectorFSZGGL, while its X, Y and Z forms drive
        // other toggles.
        if (labObj.GetVectorNewtonByType("制动力") == null)
        {
            ToggleVectorFSZGGL.isOn = false;
        }
        else
        {
            ToggleVectorFSZGGL.isOn = true;
        }

        if (labObj.GetVectorNewtonByType("制动力Y") == null)
        {
            ToggleVectorFRWHWL.isOn = false;
        }
        else
        {
            ToggleVectorFRWHWL.isOn = true;
        }

        if (labObj.GetVectorNewtonByType("浮力") == null)
        {
            ToggleVectorFWYYL.isOn = false;
        }
        else
        {
            ToggleVectorFWYYL.isOn = true;
        }

        // 文字说明
        InputFieldTextNoteShow_Text.text = labObj.textNoteShow.strText;
        // The note position is read from relatePosition and its angles from deg3, each part
        // formatted on its own.
        InputFieldTextNoteShow_X.text = labObj.textNoteShow.relatePosition.x.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteShow_Y.text = labObj.textNoteShow.relatePosition.y.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteShow_Z.text = labObj.textNoteShow.relatePosition.z.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteShow_Deg_X.text = labObj.textNoteShow.deg3.x.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteShow_Deg_Y.text = labObj.textNoteShow.deg3.y.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteShow_Deg_Z.text = labObj.textNoteShow.deg3.z.ToString(Lab3D.strNumberRule);
        imageTextNoteShow_Color.color = labObj.textNoteShow.color;
        // The size is shown as fScale times 15 with one decimal place, so a scale of 1 shows as
        // 15.0.
        InputFieldTextNoteShow_Size.text = (labObj.textNoteShow.fScale * 15f).ToString("0.0");

        // 辅助显示
        ToggleSZEnable.isOn = labObj.isFlashEnable;
        // The step time uses default string conversion, not Lab3D.strNumberRule.
        InputFieldSZStepTime.text = "" + labObj.dFlashStepTime;
        SliderSZAlpha.value = labObj.fFlashAlpha;
        // Stay time uses the same mapping as the track time: above 1e8 pins the slider at 1,
        // otherwise log2(time + 1) / 6, so a stay of 15 gives 4/6, about 0.67.
        if (labObj.fFlashStayTime > 1e8)
        {
            SliderSZStayTime.value = 1;
        }
        else
        {
            SliderSZStayTime.value = (float)Math.Log(labObj.fFlashStayTime + 1, 2) / 6f;
        }
        ToggleSZDot.isOn = labObj.isShowFlashDot;

        // 速度辅助显示
        if (labObj.GetVectorNewtonFlashByType("速度") == null)
        {
            ToggleSZVectorSD.isOn = false;
        }
        else
        {
            ToggleSZVectorSD.isOn = true;
        }
        if (labObj.GetVectorNewtonFlashByType("速度X") == null)
        {
            ToggleSZVectorSDX.isOn = false;
        }
        else
        {
            ToggleSZVectorSDX.isOn = true;
        }
        if (labObj.GetVectorNewtonFlashByType("速度Y") == null)
        {
            ToggleSZVectorSDY.isOn = false;
        }
        else
        {
            ToggleSZVectorSDY.isOn = true;
        }
        if (labObj.GetVectorNewtonFlashByType("速度Z") == null)
        {
            ToggleSZVectorSDZ.isOn = false;
        }
        else
        {
            ToggleSZVectorSDZ.isOn = true;
        }
        if (labObj.GetVectorNewtonFlashByType("速度锁定") == null)
        {
            ToggleSZVectorJSD.isOn = false;
        }
        else
        {
            ToggleSZVectorJSD.isOn = true;
        }
        if (labObj.GetVectorNewtonFlashByType("速度锁定X") == null)
        {
            ToggleSZVectorJSDX.isOn = false;
        }
        else
        {
            ToggleSZVectorJSDX.isOn = true;
        }
        if (labObj.GetVectorNewtonFlashByType("速度锁定Y") == null)
        {
            ToggleSZVectorJSDY.isOn = false;
        }
        else
        {
            ToggleSZVectorJSDY.isOn = true;
        }
        if (labObj.GetVectorNewtonFlashByType("速度锁定Z") == null)
        {
            ToggleSZVectorJSDZ.isOn = false;
        }
        else
        {
            ToggleSZVectorJSDZ.isOn = true;
        }

        // 受力辅助显示
        if (labObj.GetVectorNewtonFlashByType("制动力X") == null)
        {
            ToggleSZVectorFHL.isOn = false;
        }
        else
        {
            ToggleSZVectorFHL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("支持力") == null)
        {
            ToggleSZVectorFZL.isOn = false;
        }
        else
        {
            ToggleSZVectorFZL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("制动力Z") == null)
        {
            ToggleSZVectorFZCL.isOn = false;
        }
        else
        {
            ToggleSZVectorFZCL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("摩擦力") == null)
        {
            ToggleSZVectorFMCL.isOn = false;
        }
        else
        {
            ToggleSZVectorFMCL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("电力") == null)
        {
            ToggleSZVectorFDCL.isOn = false;
        }
        else
        {
            ToggleSZVectorFDCL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("绳拉力") == null)
        {
            ToggleSZVectorFLLZL.isOn = false;
        }
        else
        {
            ToggleSZVectorFLLZL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("弹力") == null)
        {
            ToggleSZVectorFTHTL.isOn = false;
        }
        else
        {
            ToggleSZVectorFTHTL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("制动力") == null)
        {
            ToggleSZVectorFSZGGL.isOn = false;
        }
        else
        {
            ToggleSZVectorFSZGGL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("制动力Y") == null)
        {
            ToggleSZVectorFRWHWL.isOn = false;
        }
        else
        {
            ToggleSZVectorFRWHWL.isOn = true;
        }

        if (labObj.GetVectorNewtonFlashByType("浮力") == null)
        {
            ToggleSZVectorFWYYL.isOn = false;
        }
        else
        {
            ToggleSZVectorFWYYL.isOn = true;
        }

        // 辅助文字说明
        InputFieldTextNoteFlash_Text.text = labObj.textNoteFlash.strText;
        InputFieldTextNoteFlash_X.text = labObj.textNoteFlash.relatePosition.x.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteFlash_Y.text = labObj.textNoteFlash.relatePosition.y.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteFlash_Z.text = labObj.textNoteFlash.relatePosition.z.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteFlash_Deg_X.text = labObj.textNoteFlash.deg3.x.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteFlash_Deg_Y.text = labObj.textNoteFlash.deg3.y.ToString(Lab3D.strNumberRule);
        InputFieldTextNoteFlash_Deg_Z.text = labObj.textNoteFlash.deg3.z.ToString(Lab3D.strNumberRule);
        imageTextNoteFlash_Color.color = labObj.textNoteFlash.color;
        // As above, the size shown is fScale times 15 with one decimal.
        InputFieldTextNoteFlash_Size.text = (labObj.textNoteFlash.fScale * 15f).ToString("0.0");

        // 创建物体表格清单
        for (int h = 0; h < gmeTableContent.transform.childCount; h++)
        {
            // DestroyImmediate removes the child at once, so childCount drops each pass; with h
            // pulled back to 0 every pass removes the first child until none are left.
            DestroyImmediate(gmeTableContent.transform.GetChild(h).gameObject);
            // Without this step h would advance while the children shift down, and every other row
            // would stay.
            h--;
        }

        // The row count starts from zero here because it sets the content height at the end.
        i = 0;
        for (int j = 0; j < LabProgram.BLs.Count; j++)
        {
            // The Contains check must come first, since IndexOf returns -1 without an underscore
            // and Substring would then throw; with showName Ball, Ball_vx matches and Ball2_vx
            // does not.
            if (LabProgram.BLs[j].name.Contains("_")
                && LabProgram.BLs[j].name.Substring(0, LabProgram.BLs[j].name.IndexOf("_")) == labObj.showName)
            {
                // One row is created from the ItemMovingListSL prefab under Resources for each
                // matching entry.
                gmeNew = Instantiate((GameObject)Resources.Load("Prefab_SL/ItemMovingListSL"),
                    new Vector3(0, 0, 0), Quaternion.identity);

                // SetParent keeps the world position by default, so the z value and the scale are
                // reset afterwards to undo the parent's transform.
                gmeNew.transform.SetParent(gmeTableContent.transform);
                gmeNew.transform.localPosition = new Vector3(gmeNew.transform.localPosition.x, gmeNew.transform.localPosition.y, 0);
                gmeNew.transform.localScale = new Vector3(1, 1, 1);

                string strFlash = string.Empty;
                // Entries of type Newtonian get a suffix character added to their note text.
                if (LabProgram.BLs[j].strType == "Newtonian")
                {
                    strFlash = "辅";
                }

                // The row shows the entry's full name as its ID and its note as its label.
                Lab3D.GetChildGameObjectByName(gmeNew, "ID_Text").GetComponent<Text>().text = LabProgram.BLs[j].name;
                Lab3D.GetChildGameObjectByName(gmeNew, "Name_Text").GetComponent<Text>().text = LabProgram.BLs[j].strNote + strFlash;
                // i counts only rows actually created, not every entry checked.
                i++;
            }
        }

        // Only the last row created gets a half-transparent image; with no matching entries gmeNew
        // stays null and this is skipped.
        if (gmeNew != null)
        {
            Lab3D.GetChildGameObjectByName(gmeNew, "Image_Image").
                GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }

        // Resetting anchoredPosition brings the list back to its starting scroll position.
        gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        RectTransform rect = gmeTableContent.GetComponent<RectTransform>();
        Rect rect0 = gmeTableContent.GetComponent<RectTransform>().rect;
        // Content height is 25 units per row, so four rows give 100, while the width stays as it
        // is.
        rect.sizeDelta = new Vector2(rect0.width, 25 * i);
    }
    #endregion
}
