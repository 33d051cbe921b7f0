/*
 * OnApply checks every value on the moving-object settings panel and, only if all pass, writes
 * them into labObj and rebuilds what depends on them. Checks run in a fixed order of TryParse and
 * range tests. The first failure shows a Lab3D message box for that input field and returns,
 * leaving labObj unchanged and isApplyOK false. The write phase parses the same texts again and
 * converts polar entries to components. It then rebuilds the vector-display lists through
 * SetVectorNewton and SetVectorNewtonFlash, sets rigidbody constraints and raises refresh flags
 * for the rest of the program.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public partial class _PanelMovingObjectSetting_S : MonoBehaviour
{
    /// <summary>
    /// Every early return in the validation phase leaves isApplyOK false; it becomes true only
    /// after the last write step, so the flag shows whether the whole apply went through.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApply()
    {
        // Cleared first so a failed check, which returns straight away, never leaves a true value
        // from an earlier successful apply.
        isApplyOK = false;

        // The name rule is checked by Lab3D.CheckRule_ShowName before any number; a false result
        // stops the apply before any other field is looked at.
        if (!Lab3D.CheckRule_ShowName(labObj, InputFieldName.text, "名称", InputFieldName))
            return;

        // a is scratch space reused by every check; only its latest value is tested, and nothing
        // parsed here is kept, because the write phase parses each text again.
        double a = 0;

        // double.TryParse with no culture argument follows the current culture; an empty or
        // non-numeric text fails, while text such as "1e-3" parses.
        if (!double.TryParse(InputFieldZhiLiang.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【质量】参数：当前不是数值，请输入数值。", 0, InputFieldZhiLiang);
            return;
        }
        // The test is <=, so a mass of exactly 0 is rejected along with negatives.
        if (a <= 0)
        {
            Lab3D.ShowMessageBox("参数错误", "【质量】参数：必须大于0。", 0, InputFieldZhiLiang);
            return;
        }

        // iNewtonType picks which size fields are checked: 100 uses InputFieldBanJing, 110 and 120
        // the three box sizes, 130 the base, width and two angles, and 140 to 144 the arc fields.
        // Any other type skips the size checks entirely.
        if (labObj.iNewtonType == 100)
        {
            if (!double.TryParse(InputFieldBanJing.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【半径】参数：当前不是数值，请输入数值。", 0, InputFieldBanJing);
                return;
            }
            if (a <= 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【半径】参数：必须大于0。", 0, InputFieldBanJing);
                return;
            }
        }
        else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
        {
            if (!double.TryParse(InputFieldLength.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【长度】参数：当前不是数值，请输入数值。", 0, InputFieldLength);
                return;
            }
            if (a <= 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【长度】参数：必须大于0。", 0, InputFieldLength);
                return;
            }

            if (!double.TryParse(InputFieldWidth.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【宽度】参数：当前不是数值，请输入数值。", 0, InputFieldWidth);
                return;
            }
            if (a <= 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【宽度】参数：必须大于0。", 0, InputFieldWidth);
                return;
            }

            if (!double.TryParse(InputFieldHeight.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【高度】参数：当前不是数值，请输入数值。", 0, InputFieldHeight);
                return;
            }
            if (a <= 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【高度】参数：必须大于0。", 0, InputFieldHeight);
                return;
            }
        }
        else if (labObj.iNewtonType == 130)
        {
            if (!double.TryParse(InputFieldLength_DiBian.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【底边】参数：当前不是数值，请输入数值。", 0, InputFieldLength_DiBian);
                return;
            }
            if (a <= 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【底边】参数：必须大于0。", 0, InputFieldLength_DiBian);
                return;
            }

            if (!double.TryParse(InputFieldWidth_T.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【宽度】参数：当前不是数值，请输入数值。", 0, InputFieldWidth_T);
                return;
            }
            if (a <= 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【宽度】参数：必须大于0。", 0, InputFieldWidth_T);
                return;
            }

            // b sums the two angle values so their total can be tested after the second one is
            // read.
            double b = 0;

            if (!double.TryParse(InputFieldLeftDeg.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【起始角度】参数：当前不是数值，请输入数值。", 0, InputFieldLeftDeg);
                return;
            }
            b += a;
            // Each angle must lie strictly between 0 and 180, so both 0 and 180 are rejected.
            if (a <= 0 || a >= 180)
            {
                Lab3D.ShowMessageBox("参数错误", "【起始角度】参数：当前不是数值，请输入数值。", 0, InputFieldLeftDeg);
                return;
            }

            if (!double.TryParse(InputFieldRightDeg.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【停止角度】参数：当前不是数值，请输入数值。", 0, InputFieldRightDeg);
                return;
            }
            b += a;
            // The sum is tested before the second angle's own range; for example 100 and 80 give
            // 180 and fail, while 100 and 79 give 179 and pass on to the range test.
            if (b >= 180)
            {
                Lab3D.ShowMessageBox("参数错误", "【停止角度】参数：两个角度之和必须小于180。", 0, InputFieldRightDeg);
                return;
            }
            if (a <= 0 || a >= 180)
            {
                Lab3D.ShowMessageBox("参数错误", "【停止角度】参数：当前不是数值，请输入数值。", 0, InputFieldRightDeg);
                return;
            }
        }
        else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142
            || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)
        {
            // All five arc types share one set of checks; the exact type is rewritten later from
            // dropDownArc_Deg.
            if (!double.TryParse(inputFieldArc_R.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【半径】参数：当前不是数值，请输入数值。", 0, inputFieldArc_R);
                return;
            }
            if (a <= 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【半径】参数：当前不是数值，请输入数值。", 0, inputFieldArc_R);
                return;
            }

            if (!double.TryParse(inputFieldArc_Width.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【宽度】参数：当前不是数值，请输入数值。", 0, inputFieldArc_Width);
                return;
            }
            if (a <= 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【宽度】参数：必须大于0。", 0, inputFieldArc_Width);
                return;
            }

            if (!double.TryParse(inputFieldArc_CubeWidth.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【长度】参数：当前不是数值，请输入数值。", 0, inputFieldArc_CubeWidth);
                return;
            }
            // Unlike the other sizes, inputFieldArc_CubeWidth accepts 0; only a negative value
            // fails.
            if (a < 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【长度】参数：不能小于0。", 0, inputFieldArc_CubeWidth);
                return;
            }
        }

        // InputFieldDianLiang is only required to be numeric; zero and negative values are
        // accepted.
        if (!double.TryParse(InputFieldDianLiang.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【电量】参数：当前不是数值，请输入数值。", 0, InputFieldDianLiang);
            return;
        }

        if (!double.TryParse(InputFieldTXXS.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【外大小数】参数：当前不是数值，请输入数值。", 0, InputFieldTXXS);
            return;
        }
        // The range is closed, so both 0 and 1 pass and 1.01 fails.
        if (a < 0 || a > 1)
        {
            Lab3D.ShowMessageBox("参数错误", "【外大小数】参数：当前不是数值，请输入数值。", 0, InputFieldTXXS);
            return;
        }

        if (!double.TryParse(InputFieldJFC.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【JFC】参数：请输入不小于0的数值。", 0, InputFieldJFC);
            return;
        }
        // JFC and DFC share the same rule: numeric and not below 0, with 0 itself allowed.
        if (a < 0)
        {
            Lab3D.ShowMessageBox("参数错误", "【JFC】参数：请输入不小于0的数值。", 0, InputFieldJFC);
            return;
        }

        if (!double.TryParse(InputFieldDFC.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【DFC】参数：请输入不小于0的数值。", 0, InputFieldDFC);
            return;
        }
        if (a < 0)
        {
            Lab3D.ShowMessageBox("参数错误", "【DFC】参数：请输入不小于0的数值。", 0, InputFieldDFC);
            return;
        }

        // Value 1 means the position is entered as a distance and two angles instead of X, Y and
        // Z. The same dropdown chooses the conversion below, where x0, y0 and z0 are set.
        if (DropdownChuWeiYi.value == 1)
        {
            // InputFieldWYR must not be negative; the two angle fields after it may hold any
            // number, including values past 360.
            if (!double.TryParse(InputFieldWYR.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【速度】参数：当前不是数值，请输入数值。", 0, InputFieldWYR);
                return;
            }
            if (a < 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【速度】参数：当前不是数值，请输入数值。", 0, InputFieldWYR);
                return;
            }

            if (!double.TryParse(InputFieldWYFYJ.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【Y轴方向夹角】参数：当前不是数值，请输入数值。", 0, InputFieldWYFYJ);
                return;
            }

            if (!double.TryParse(InputFieldWYFWJ.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【Z轴方向夹角】参数：当前不是数值，请输入数值。", 0, InputFieldWYFWJ);
                return;
            }
        }
        else
        {
            // The three coordinates only need to be numeric; any sign or size is accepted.
            if (!double.TryParse(InputFieldX.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【X坐标】参数：当前不是数值，请输入数值。", 0, InputFieldX);
                return;
            }

            if (!double.TryParse(InputFieldY.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【Y坐标】参数：当前不是数值，请输入数值。", 0, InputFieldY);
                return;
            }

            if (!double.TryParse(InputFieldZ.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【Z坐标】参数：当前不是数值，请输入数值。", 0, InputFieldZ);
                return;
            }
        }

        // The three rotation fields have no range limit.
        if (!double.TryParse(InputFieldZTDegX.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【X轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldZTDegX);
            return;
        }

        if (!double.TryParse(InputFieldZTDegY.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【Y轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldZTDegY);
            return;
        }

        if (!double.TryParse(InputFieldZTDegZ.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【Z轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldZTDegZ);
            return;
        }

        // Value 1 means velocity is entered as a speed and two angles instead of components. The
        // same choice is read again below, where vx0, vy0 and vz0 are set.
        if (DropdownChuSuDu.value == 1)
        {
            // InputFieldSDV must not be negative, while its two angle fields are unrestricted,
            // mirroring the position fields above.
            if (!double.TryParse(InputFieldSDV.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【速度】参数：当前不是数值，请输入数值。", 0, InputFieldSDV);
                return;
            }
            if (a < 0)
            {
                Lab3D.ShowMessageBox("参数错误", "【速度】参数：当前不是数值，请输入数值。", 0, InputFieldSDV);
                return;
            }

            if (!double.TryParse(InputFieldSDFYJ.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【Y轴方向夹角】参数：当前不是数值，请输入数值。", 0, InputFieldSDFYJ);
                return;
            }

            if (!double.TryParse(InputFieldSDFWJ.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【Z轴方向夹角】参数：当前不是数值，请输入数值。", 0, InputFieldSDFWJ);
                return;
            }
        }
        else
        {
            // The three velocity components may be any number, including negatives.
            if (!double.TryParse(InputFieldVx.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【速度】参数：当前不是数值，请输入数值。", 0, InputFieldVx);
                return;
            }

            if (!double.TryParse(InputFieldVy.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【速度】参数：当前不是数值，请输入数值。", 0, InputFieldVy);
                return;
            }

            if (!double.TryParse(InputFieldVz.text, out a))
            {
                Lab3D.ShowMessageBox("参数错误", "【速度】参数：当前不是数值，请输入数值。", 0, InputFieldVz);
                return;
            }
        }

        // InputFieldWX, InputFieldWY and InputFieldWZ are only checked for being numeric.
        if (!double.TryParse(InputFieldWX.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【X分量】参数：当前不是数值，请输入数值。", 0, InputFieldWX);
            return;
        }

        if (!double.TryParse(InputFieldWY.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【Y分量】参数：当前不是数值，请输入数值。", 0, InputFieldWY);
            return;
        }

        if (!double.TryParse(InputFieldWZ.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【Z分量】参数：当前不是数值，请输入数值。", 0, InputFieldWZ);
            return;
        }

        if (!double.TryParse(InputFieldNengLiangBuChang.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【能量步长】参数：当前不是数值，请输入数值。", 0, InputFieldNengLiangBuChang);
            return;
        }
        // Closed range: 0.9 and 1.1 are accepted, 0.89 and 1.11 are rejected.
        if (a < 0.9 || a > 1.1)
        {
            Lab3D.ShowMessageBox("参数错误", "【能量步长】参数：请输入0.9到1.1之间的数值。", 0, InputFieldNengLiangBuChang);
            return;
        }

        // The note's position and rotation have no range limits; only its size is bounded below.
        if (!double.TryParse(InputFieldTextNoteShow_X.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【标注X坐标】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteShow_X);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteShow_Y.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【标注Y坐标】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteShow_Y);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteShow_Z.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【标注Z坐标】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteShow_Z);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteShow_Deg_X.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【标注X轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteShow_Deg_X);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteShow_Deg_Y.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【标注Y轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteShow_Deg_Y);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteShow_Deg_Z.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【标注Z轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteShow_Deg_Z);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteShow_Size.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【标注字号】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteShow_Size);
            return;
        }
        // The size must lie between 5 and 100 inclusive; the write phase divides it by 15 to get
        // the note's scale.
        if (a < 5 || a > 100)
        {
            Lab3D.ShowMessageBox("参数错误", "【标注字号】参数：请输入5到100之间的数值。", 0, InputFieldTextNoteShow_Size);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteFlash_X.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪标注X坐标】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteFlash_X);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteFlash_Y.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪标注Y坐标】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteFlash_Y);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteFlash_Z.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪标注Z坐标】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteFlash_Z);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteFlash_Deg_X.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪标注X轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteFlash_Deg_X);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteFlash_Deg_Y.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪标注Y轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteFlash_Deg_Y);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteFlash_Deg_Z.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪标注Z轴转角】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteFlash_Deg_Z);
            return;
        }

        if (!double.TryParse(InputFieldTextNoteFlash_Size.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪标注字号】参数：当前不是数值，请输入数值。", 0, InputFieldTextNoteFlash_Size);
            return;
        }
        if (a < 5 || a > 100)
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪标注字号】参数：请输入5到100之间的数值。", 0, InputFieldTextNoteFlash_Size);
            return;
        }

        // InputFieldSZStepTime is only required to parse; no sign or range is enforced on it.
        if (!double.TryParse(InputFieldSZStepTime.text, out a))
        {
            Lab3D.ShowMessageBox("参数错误", "【频闪时间间隔】参数：当前不是数值，请输入数值。", 0, InputFieldSZStepTime);
            return;
        }

        // Apply GameObject name
        string strOld = labObj.showName;
        // The new name is stored trimmed, and that trimmed text is what is compared with the old
        // name below.
        labObj.showName = InputFieldName.text.Trim();

        // Update name in list
        if (strOld != labObj.showName)
        {
            // Runs only when the name really changed. Each entry in LabProgram.BLs whose name
            // starts with the old name plus "_Lab3D_" has that substring replaced. For example,
            // with old name Ball and new name Cube, "Ball_Lab3D_v" becomes "Cube_Lab3D_v". Replace
            // swaps every occurrence, not only the prefix.
            int g = 0;
            while (g < LabProgram.BLs.Count)
            {
                if (LabProgram.BLs[g].name.StartsWith(strOld + "_Lab3D_"))
                {
                    LabProgram.BLs[g].name = LabProgram.BLs[g].name.Replace(strOld + "_Lab3D_", labObj.showName + "_Lab3D_");
                }

                g += 1;
            }
        }

        // Both the initial and the current enable and visible flags take the toggle values, so the
        // live state matches the stored start state right after apply.
        labObj.isInitEnable = ToggleEnable.isOn;
        labObj.isInitVisible = ToggleVisible.isOn;
        labObj.isEnable = labObj.isInitEnable;
        labObj.isVisible = labObj.isInitVisible;
        // The lock toggle is inverted: when it is on, mouse operation is disabled.
        labObj.isMouseOperateEnable = !ToggleLockPosition.isOn;

        // double.Parse is used here because the same text passed TryParse above; the initial and
        // current mass are set to the same value.
        labObj.dMass0 = double.Parse(InputFieldZhiLiang.text);
        labObj.dMass = labObj.dMass0;

        // Type 100 writes only dR0; the length, width and height fields of labObj keep whatever
        // they held.
        if (labObj.iNewtonType == 100)
        {
            labObj.dR0 = double.Parse(InputFieldBanJing.text);
        }
        else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
        {
            labObj.dLength0 = double.Parse(InputFieldLength.text);
            labObj.dWidth0 = double.Parse(InputFieldWidth.text);
            labObj.dHeight0 = double.Parse(InputFieldHeight.text);
        }
        else if (labObj.iNewtonType == 130)
        {
            // Type 130 reuses dLength0 and dWidth0 for its base and width, and stores both angles
            // as entered.
            labObj.dLength0 = double.Parse(InputFieldLength_DiBian.text);
            labObj.dWidth0 = double.Parse(InputFieldWidth_T.text);
            labObj.dLeftDeg0 = double.Parse(InputFieldLeftDeg.text);
            labObj.dRightDeg0 = double.Parse(InputFieldRightDeg.text);
        }
        else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142
            || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)
        {
            // Arc types reuse the box size fields: dLength0 takes the value from inputFieldArc_R,
            // dWidth0 the arc width and dHeight0 the value from inputFieldArc_CubeWidth.
            labObj.dLength0 = double.Parse(inputFieldArc_R.text);
            labObj.dWidth0 = double.Parse(inputFieldArc_Width.text);
            labObj.dHeight0 = double.Parse(inputFieldArc_CubeWidth.text);

            // The dropdown index picks a fixed angle pair and rewrites iNewtonType to 141 to 144;
            // for example index 1 gives 180 to 360 and type 142. An index outside 0 to 3 leaves
            // both the type and the angles unchanged.
            if (dropDownArc_Deg.value == 0)
            {
                labObj.dLeftDeg0 = 180;
                labObj.dRightDeg0 = 270;
                labObj.iNewtonType = 141;
            }
            else if (dropDownArc_Deg.value == 1)
            {
                labObj.dLeftDeg0 = 180;
                labObj.dRightDeg0 = 360;
                labObj.iNewtonType = 142;
            }
            else if (dropDownArc_Deg.value == 2)
            {
                labObj.dLeftDeg0 = -180;
                labObj.dRightDeg0 = 90;
                labObj.iNewtonType = 143;
            }
            else if (dropDownArc_Deg.value == 3)
            {
                labObj.dLeftDeg0 = 0;
                labObj.dRightDeg0 = 360;
                labObj.iNewtonType = 144;
            }
        }

        labObj.dE0 = double.Parse(InputFieldDianLiang.text);
        labObj.dTXXS0 = double.Parse(InputFieldTXXS.text);
        labObj.dJFC0 = double.Parse(InputFieldJFC.text);
        labObj.dDFC0 = double.Parse(InputFieldDFC.text);

        labObj.isEnableCollision = ToggleIsEnableCollision.isOn;
        labObj.isModifyCollision = ToggleIsModifyCollision.isOn;
        // The "Unable" toggles are inverted, so a toggle that is on disables that axis; these six
        // flags later decide which rigidbody axes are frozen.
        labObj.isEnableTranslation_X = !ToggleIsUnableTranslation_X.isOn;
        labObj.isEnableTranslation_Y = !ToggleIsUnableTranslation_Y.isOn;
        labObj.isEnableTranslation_Z = !ToggleIsUnableTranslation_Z.isOn;
        labObj.isEnableRotate_X = !ToggleIsUnableRotate_X.isOn;
        labObj.isEnableRotate_Y = !ToggleIsUnableRotate_Y.isOn;
        labObj.isEnableRotate_Z = !ToggleIsUnableRotate_Z.isOn;

        // Dropdown value 0 stores X, Y and Z as typed; any other value builds the position from
        // InputFieldWYR and its two angles.
        if (DropdownChuWeiYi.value == 0)
        {
            labObj.x0 = double.Parse(InputFieldX.text);
            labObj.y0 = double.Parse(InputFieldY.text);
            labObj.z0 = double.Parse(InputFieldZ.text);
        }
        else
        {
            // h is the vertical part and i the horizontal projection of the distance, using the
            // angle from InputFieldWYFYJ; the angle from InputFieldWYFWJ then splits i into x and
            // z. For example, distance 10 with angles 30 and 0 gives y0 = 5, x0 ≈ 8.66 and z0 = 0.
            // Degrees become radians through π/180.
            double h = double.Parse(InputFieldWYR.text) * Math.Sin((double.Parse(InputFieldWYFYJ.text) * Math.PI) / 180);
            double i = double.Parse(InputFieldWYR.text) * Math.Cos((double.Parse(InputFieldWYFYJ.text) * Math.PI) / 180);

            double m = i * Math.Cos((double.Parse(InputFieldWYFWJ.text) * Math.PI) / 180);
            double n = i * Math.Sin((double.Parse(InputFieldWYFWJ.text) * Math.PI) / 180);

            labObj.x0 = m;
            labObj.y0 = h;
            labObj.z0 = n;
        }

        labObj.rx0 = double.Parse(InputFieldZTDegX.text);
        labObj.ry0 = double.Parse(InputFieldZTDegY.text);
        labObj.rz0 = double.Parse(InputFieldZTDegZ.text);

        if (DropdownChuSuDu.value == 0)
        {
            labObj.vx0 = double.Parse(InputFieldVx.text);
            labObj.vy0 = double.Parse(InputFieldVy.text);
            labObj.vz0 = double.Parse(InputFieldVz.text);
        }
        else
        {
            // Same split for velocity: o is the y part and p the horizontal part, divided into x
            // and z by the second angle. For example, speed 2 with first angle 90 gives vy0 = 2,
            // and vx0 and vz0 are near zero.
            double o = double.Parse(InputFieldSDV.text) * Math.Sin((double.Parse(InputFieldSDFYJ.text) * Math.PI) / 180);
            double p = double.Parse(InputFieldSDV.text) * Math.Cos((double.Parse(InputFieldSDFYJ.text) * Math.PI) / 180);
            double r = p * Math.Cos((double.Parse(InputFieldSDFWJ.text) * Math.PI) / 180);
            double s = p * Math.Sin((double.Parse(InputFieldSDFWJ.text) * Math.PI) / 180);
            labObj.vx0 = r;
            labObj.vy0 = o;
            labObj.vz0 = s;
        }

        labObj.wx0 = double.Parse(InputFieldWX.text);
        labObj.wy0 = double.Parse(InputFieldWY.text);
        labObj.wz0 = double.Parse(InputFieldWZ.text);

        // Only slot 0 of dNewtonDatas0 is written here; the other slots keep their values.
        labObj.dNewtonDatas0[0] = double.Parse(InputFieldNengLiangBuChang.text);

        // Appearance comes straight from the colour images and sliders; strAlbedo stores the text
        // of the selected dropdown option, not its index.
        labObj.colObject = imageColor.color;
        labObj.fMetallic = sliderMetallic.value;
        labObj.fSmoothness = sliderSmoothness.value;
        labObj.colEmission = imageEmissionColor.color;
        labObj.fEmissionLevel = sliderEmission.value;
        labObj.strAlbedo = dropdownAlbedo.options[dropdownAlbedo.value].text;

        labObj.isShowTrack = toggleGJEnable.isOn;
        labObj.colTrack = imageGJColor.color;
        // The track width is the slider value divided by 5.
        labObj.fTrackWidth = SliderGJWidth.value / 5f;
        // A slider at exactly 1 sets 3e8. Below that, the time is 2^(6v) − 1: v = 0 gives 0, v =
        // 0.5 gives 7, and values just under 1 approach 63.
        if (SliderGJTime.value == 1f)
            labObj.fTrackTime = 3e8f;
        else
            labObj.fTrackTime = Mathf.Pow(2f, SliderGJTime.value * 6f) - 1f;

        // Only slot 0 of boolDates is set from toggleDCX.
        labObj.boolDates[0] = toggleDCX.isOn;

        // Every existing vector entry has its GameObjects and _NewtonVector_S components destroyed
        // at once with DestroyImmediate, and both lists are then emptied. The whole vector list is
        // cleared afterwards, so the SetVectorNewton calls below always start from an empty list.
        foreach (LabObjectNewton.VectorNewton vector in labObj.vectorNewtons)
        {
            foreach (GameObject gmeVector in vector.gmeVectors)
                DestroyImmediate(gmeVector);
            vector.gmeVectors.Clear();

            foreach (_NewtonVector_S script in vector.scripts)
                DestroyImmediate(script);
            vector.scripts.Clear();
        }
        labObj.vectorNewtons.Clear();

        // The flash vector list is torn down the same way before SetVectorNewtonFlash rebuilds it.
        foreach (LabObjectNewton.VectorNewton vector in labObj.vectorNewtonsFlash)
        {
            foreach (GameObject gmeVector in vector.gmeVectors)
                DestroyImmediate(gmeVector);
            vector.gmeVectors.Clear();

            foreach (_NewtonVector_S script in vector.scripts)
                DestroyImmediate(script);
            vector.scripts.Clear();
        }
        labObj.vectorNewtonsFlash.Clear();

        // With the list already empty, each call adds a fresh entry only when its toggle is on;
        // the call order sets the order of entries in labObj.vectorNewtons.
        SetVectorNewton(ToggleVectorSD.isOn, EnumVector.A);
        SetVectorNewton(ToggleVectorSDX.isOn, EnumVector.Aosoa);
        SetVectorNewton(ToggleVectorSDY.isOn, EnumVector.Am);
        SetVectorNewton(ToggleVectorSDZ.isOn, EnumVector.Ag);
        SetVectorNewton(ToggleVectorJSD.isOn, EnumVector.Aa);
        SetVectorNewton(ToggleVectorJSDX.isOn, EnumVector.Aaxa);
        SetVectorNewton(ToggleVectorJSDY.isOn, EnumVector.Aam);
        SetVectorNewton(ToggleVectorJSDZ.isOn, EnumVector.Aag);
        SetVectorNewton(ToggleVectorFHL.isOn, EnumVector.Nt);
        SetVectorNewton(ToggleVectorFZL.isOn, EnumVector.Fz);
        SetVectorNewton(ToggleVectorFZCL.isOn, EnumVector.Mc);
        SetVectorNewton(ToggleVectorFMCL.isOn, EnumVector.Fm);
        SetVectorNewton(ToggleVectorFDCL.isOn, EnumVector.N);
        SetVectorNewton(ToggleVectorFLLZL.isOn, EnumVector.Ft);
        SetVectorNewton(ToggleVectorFTHTL.isOn, EnumVector.Ftot);
        SetVectorNewton(ToggleVectorFSZGGL.isOn, EnumVector.Fg);
        SetVectorNewton(ToggleVectorFRWHWL.isOn, EnumVector.Vr);
        SetVectorNewton(ToggleVectorFWYYL.isOn, EnumVector.Fa);

        // Text made only of spaces is stored as an empty string; only the space character is
        // removed for this test, so a text of tabs is kept.
        labObj.textNoteShow.strText = InputFieldTextNoteShow_Text.text;
        string strText = labObj.textNoteShow.strText;
        strText = strText.Replace(" ", string.Empty);
        if (strText == string.Empty)
            labObj.textNoteShow.strText = string.Empty;

        // float.Parse is applied to texts that passed double.TryParse above.
        labObj.textNoteShow.relatePosition = new Vector3(float.Parse(InputFieldTextNoteShow_X.text), float.Parse(InputFieldTextNoteShow_Y.text), float.Parse(InputFieldTextNoteShow_Z.text));
        labObj.textNoteShow.deg3 = new Vector3(float.Parse(InputFieldTextNoteShow_Deg_X.text), float.Parse(InputFieldTextNoteShow_Deg_Y.text), float.Parse(InputFieldTextNoteShow_Deg_Z.text));
        labObj.textNoteShow.color = imageTextNoteShow_Color.color;
        // A size of 15 gives scale 1, 30 gives 2 and the minimum 5 gives about 0.33.
        labObj.textNoteShow.fScale = float.Parse(InputFieldTextNoteShow_Size.text) / 15f;

        labObj.isFlashEnable = ToggleSZEnable.isOn;
        // The flash stay time uses the same slider mapping as the track time, with 3e8 at exactly
        // 1.
        labObj.dFlashStepTime = double.Parse(InputFieldSZStepTime.text);
        labObj.fFlashAlpha = SliderSZAlpha.value;
        labObj.isShowFlashDot = ToggleSZDot.isOn;
        if (SliderSZStayTime.value == 1f)
            labObj.fFlashStayTime = 3e8f;
        else
            labObj.fFlashStayTime = Mathf.Pow(2f, SliderSZStayTime.value * 6f) - 1f;

        // Builds the flash vector list from its own set of toggles, in the same type order as the
        // main list.
        SetVectorNewtonFlash(ToggleSZVectorSD.isOn, EnumVector.A);
        SetVectorNewtonFlash(ToggleSZVectorSDX.isOn, EnumVector.Aosoa);
        SetVectorNewtonFlash(ToggleSZVectorSDY.isOn, EnumVector.Am);
        SetVectorNewtonFlash(ToggleSZVectorSDZ.isOn, EnumVector.Ag);
        SetVectorNewtonFlash(ToggleSZVectorJSD.isOn, EnumVector.Aa);
        SetVectorNewtonFlash(ToggleSZVectorJSDX.isOn, EnumVector.Aaxa);
        SetVectorNewtonFlash(ToggleSZVectorJSDY.isOn, EnumVector.Aam);
        SetVectorNewtonFlash(ToggleSZVectorJSDZ.isOn, EnumVector.Aag);
        SetVectorNewtonFlash(ToggleSZVectorFHL.isOn, EnumVector.Nt);
        SetVectorNewtonFlash(ToggleSZVectorFZL.isOn, EnumVector.Fz);
        SetVectorNewtonFlash(ToggleSZVectorFZCL.isOn, EnumVector.Mc);
        SetVectorNewtonFlash(ToggleSZVectorFMCL.isOn, EnumVector.Fm);
        SetVectorNewtonFlash(ToggleSZVectorFDCL.isOn, EnumVector.N);
        SetVectorNewtonFlash(ToggleSZVectorFLLZL.isOn, EnumVector.Ft);
        SetVectorNewtonFlash(ToggleSZVectorFTHTL.isOn, EnumVector.Ftot);
        SetVectorNewtonFlash(ToggleSZVectorFSZGGL.isOn, EnumVector.Fg);
        SetVectorNewtonFlash(ToggleSZVectorFRWHWL.isOn, EnumVector.Vr);
        SetVectorNewtonFlash(ToggleSZVectorFWYYL.isOn, EnumVector.Fa);

        // The same spaces-only rule as the shown note applies to the flash note text.
        labObj.textNoteFlash.strText = InputFieldTextNoteFlash_Text.text;
        strText = labObj.textNoteFlash.strText;
        strText = strText.Replace(" ", string.Empty);
        if (strText == string.Empty)
            labObj.textNoteFlash.strText = string.Empty;

        labObj.textNoteFlash.relatePosition = new Vector3(float.Parse(InputFieldTextNoteFlash_X.text), float.Parse(InputFieldTextNoteFlash_Y.text), float.Parse(InputFieldTextNoteFlash_Z.text));
        labObj.textNoteFlash.deg3 = new Vector3(float.Parse(InputFieldTextNoteFlash_Deg_X.text), float.Parse(InputFieldTextNoteFlash_Deg_Y.text), float.Parse(InputFieldTextNoteFlash_Deg_Z.text));
        labObj.textNoteFlash.color = imageTextNoteFlash_Color.color;
        labObj.textNoteFlash.fScale = float.Parse(InputFieldTextNoteFlash_Size.text) / 15f;

        // Called after every labObj value is written, so it works from the new settings.
        labObj.gmeObj.GetComponent<_MovingObject>().PreparObjDatasForRun();

        // The model's rendering mode follows the colour's alpha: exactly 1 gives Opaque and any
        // lower alpha gives Transparent, so 0.99 is already transparent. Arc types skip this, and
        // gmeModel is used nowhere else.
        GameObject gmeModel = Lab3D.GetChildGameObjectByName(labObj.gmeObj, "Model");
        if (labObj.iNewtonType != 140 && labObj.iNewtonType != 141 && labObj.iNewtonType != 142
            && labObj.iNewtonType != 143 && labObj.iNewtonType != 144)
        {
            if (labObj.colObject.a == 1f)
                Lab3D.SetMaterialRenderingMode(gmeModel.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
            else
                Lab3D.SetMaterialRenderingMode(gmeModel.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }

        // Constraints are reset to None and then each disabled axis is ORed in; for example,
        // disabled X translation and Z rotation give FreezePositionX | FreezeRotationZ. Nothing
        // happens when labObj has no rigidbody.
        if (labObj.rigidbody != null)
        {
            labObj.rigidbody.constraints = RigidbodyConstraints.None;
            if (!labObj.isEnableTranslation_X)
                labObj.rigidbody.constraints |= RigidbodyConstraints.FreezePositionX;
            if (!labObj.isEnableTranslation_Y)
                labObj.rigidbody.constraints |= RigidbodyConstraints.FreezePositionY;
            if (!labObj.isEnableTranslation_Z)
                labObj.rigidbody.constraints |= RigidbodyConstraints.FreezePositionZ;
            if (!labObj.isEnableRotate_X)
                labObj.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationX;
            if (!labObj.isEnableRotate_Y)
                labObj.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationY;
            if (!labObj.isEnableRotate_Z)
                labObj.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationZ;
        }

        // SendMessage calls RefreshObject on every component of gmeObj that has it; with the
        // default options, Unity logs an error if none does.
        labObj.gmeObj.SendMessage("RefreshObject");

        // These flags stay set for code elsewhere in the program to pick up; nothing here clears
        // them.
        NewtonCommon.isNeedRefreshDCX = true;
        NewtonCommon.isNeedRefreshDSM = true;

        // Success is recorded only here, after every write and refresh step above has run.
        isApplyOK = true;

        // The precompute request is raised only when Lab3D.iPlayStation is 0; otherwise it is left
        // as it was.
        if (Lab3D.iPlayStation == 0)
            NewtonCommon.iNeedPreComputeByApplyButton = 2;
    }

    /// <summary>
    /// Keeps at most one entry per type in labObj.vectorNewtons. When off, it removes the entry of
    /// that type if there is one, without destroying any objects it holds. When on, it adds a new
    /// entry only if none of that type exists, so repeated calls never create duplicates.
    /// </summary>
    private void SetVectorNewton(bool isOn, string strType)
    {
        if (!isOn)
        {
            if (labObj.GetVectorNewtonByType(strType) != null)
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(strType));
        }
        else if (labObj.GetVectorNewtonByType(strType) == null)
        {
            LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
            vector.strType = strType;
            labObj.vectorNewtons.Add(vector);
        }
    }

    /// <summary>
    /// Same add-or-remove rule as SetVectorNewton, applied to labObj.vectorNewtonsFlash through
    /// GetVectorNewtonFlashByType.
    /// </summary>
    private void SetVectorNewtonFlash(bool isOn, string strType)
    {
        if (!isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(strType) != null)
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(strType));
        }
        else if (labObj.GetVectorNewtonFlashByType(strType) == null)
        {
            LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
            vector.strType = strType;
            labObj.vectorNewtonsFlash.Add(vector);
        }
    }
}
