/*
 * Handles the moving-object settings panel's OK button, two dropdowns that switch initial
 * displacement and initial velocity between rectangular and polar input, and the WLCS tab button.
 * Each dropdown handler first validates the fields of the form being left. It then converts them
 * into the other form, swaps which sub-panel is visible and writes the results with
 * Lab3D.strNumberRule. Both handlers share the isCanDropdown flag, which lets a handler put its
 * dropdown back after bad input without the next call converting again.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelMovingObjectSetting_S : MonoBehaviour
{

    /// <summary>
    /// Closes the panel only when applying succeeds, so a rejected apply leaves the panel open for
    /// correction.
    /// </summary>
    public void OnOKClick()
    {
        // OnApply must run first because it sets isApplyOK, which is read on the next line.
        OnApply();
        if (isApplyOK)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Converts the displacement between polar inputs (R, pitch in FYJ, azimuth in FWJ) and
    /// rectangular inputs (X, Y, Z), in the direction given by the dropdown's new value.
    /// </summary>
    public void OnDropdownChuWeiYiChanged()
    {
        double x, y, z;
        double r, jiaoyuan, jiaowei;

        double m, n, h, i, g;//临时变量，避免计算死循环，直接为xyz值赋值了。

        // When the flag is false, this call follows a reset made below after bad input, so it only
        // re-arms the flag and skips converting. The flag is shared with OnDropdownChuSuDuChanged,
        // so a pending reset is consumed by whichever handler runs next.
        if (isCanDropdown)
        {

        }
        else
        {
            isCanDropdown = true;
            return;
        }


        // Value 0 means the user picked rectangular, so the polar fields are the source. On any
        // failure the dropdown is set back to 1 with the flag cleared, leaving the polar panel and
        // its text unchanged.
        if (DropdownChuWeiYi.value == 0)//直角坐标方式
        {
            // TryParse only validates here; the values are parsed again from the same text below.
            if (double.TryParse(InputFieldWYR.text, out r) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldWYR);
                isCanDropdown = false;
                DropdownChuWeiYi.value = 1;
                return;
            }

            // A negative length is rejected, but the angles have no range check.
            if (r < 0)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldWYR);
                isCanDropdown = false;
                DropdownChuWeiYi.value = 1;
                return;
            }

            if (double.TryParse(InputFieldWYFYJ.text, out jiaoyuan) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldWYFYJ);
                isCanDropdown = false;
                DropdownChuWeiYi.value = 1;
                return;
            }

            if (double.TryParse(InputFieldWYFWJ.text, out jiaowei) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldWYFWJ);
                isCanDropdown = false;
                DropdownChuWeiYi.value = 1;
                return;
            }



            //开始计算

            m = double.Parse(InputFieldWYR.text) * Math.Sin(double.Parse(InputFieldWYFYJ.text) * Math.PI / 180);

            // These are exact text matches, so "90.0" or " 90" still goes through Math.Cos. For a
            // matched pitch, the horizontal projection is forced to 0 instead of the tiny nonzero
            // cosine that floating point yields, for example about 6e-16 for R=10 at 90 degrees.
            if (InputFieldWYFYJ.text == "90" || InputFieldWYFYJ.text == "270" || InputFieldWYFYJ.text == "UNREADABLE_ANGLE_3" || InputFieldWYFYJ.text == "UNREADABLE_ANGLE_4")
            {//几种特殊情况，不体现出精度损失。
                h = 0;
            }
            else
            {
                h = double.Parse(InputFieldWYR.text) * Math.Cos(double.Parse(InputFieldWYFYJ.text) * Math.PI / 180);
            }


            // The same exact-text rule zeroes X for a matched azimuth; Z below has no such case.
            if (InputFieldWYFWJ.text == "90" || InputFieldWYFWJ.text == "270" || InputFieldWYFWJ.text == "UNREADABLE_ANGLE_3" || InputFieldWYFWJ.text == "UNREADABLE_ANGLE_4")
            {//几种特殊情况，不体现出精度损失。
                i = 0;
            }
            else
            {
                i = h * Math.Cos(double.Parse(InputFieldWYFWJ.text) * Math.PI / 180);
            }


            // Y is R·sin(pitch), and the horizontal part h is split into X = h·cos(azimuth) and Z
            // = h·sin(azimuth). Example: R=10, pitch 30, azimuth 0 gives Y=5, h≈8.66, X≈8.66, Z=0.
            g = h * Math.Sin(double.Parse(InputFieldWYFWJ.text) * Math.PI / 180);


            gmePanelChuWeiYiZhiJiaoZuoBiao.SetActive(true);
            gmePanelChuWeiYiJiZuoBiao.SetActive(false);

            // The azimuth is measured in the X–Z plane and the pitch rises toward Y, which is why
            // the results are written out of order.
            InputFieldX.text = i.ToString(Lab3D.strNumberRule);
            InputFieldY.text = m.ToString(Lab3D.strNumberRule);
            InputFieldZ.text = g.ToString(Lab3D.strNumberRule);
            //计算完成
        }
        else//极坐标方式
        {
            // Value 1 means polar, so X, Y and Z are the source; on failure the dropdown is set
            // back to 0.
            if (double.TryParse(InputFieldX.text, out x) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldX);
                isCanDropdown = false;
                DropdownChuWeiYi.value = 0;
                return;
            }

            if (double.TryParse(InputFieldY.text, out y) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldY);
                isCanDropdown = false;
                DropdownChuWeiYi.value = 0;
                return;
            }

            if (double.TryParse(InputFieldZ.text, out z) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldZ);
                isCanDropdown = false;
                DropdownChuWeiYi.value = 0;
                return;
            }


            // m is the vector length. Example: X=3, Y=4, Z=0 gives m=5, pitch asin(4/5)≈53.13
            // degrees.
            m = Math.Sqrt(double.Parse(InputFieldX.text) * double.Parse(InputFieldX.text) + double.Parse(InputFieldY.text) * double.Parse(InputFieldY.text) + double.Parse(InputFieldZ.text) * double.Parse(InputFieldZ.text));
            n = 0;
            h = 0;

            // A zero vector leaves both angles at 0 and still writes R=0.
            if (m != 0)//m为0时不能计算角度，继续计算会导致除0异常。
            {
                n = Math.Asin(double.Parse(InputFieldY.text) / m) * 180 / Math.PI;
                // The azimuth comes from X and Z through Math3D.XYToRad_double and is converted
                // from radians to degrees here.
                h = Math3D.XYToRad_double(double.Parse(InputFieldX.text), double.Parse(InputFieldZ.text)) * 180 / Math.PI;
            }

            gmePanelChuWeiYiZhiJiaoZuoBiao.SetActive(false);
            gmePanelChuWeiYiJiZuoBiao.SetActive(true);

            InputFieldWYR.text = m.ToString(Lab3D.strNumberRule);
            InputFieldWYFYJ.text = n.ToString(Lab3D.strNumberRule);
            InputFieldWYFWJ.text = h.ToString(Lab3D.strNumberRule);
            //计算完成
        }
    }

    /// <summary>
    /// Performs the same conversion as the displacement handler, but for initial velocity: speed V
    /// with pitch SDFYJ and azimuth SDFWJ, against Vx, Vy and Vz.
    /// </summary>
    public void OnDropdownChuSuDuChanged()
    {
        double vx, vy, vz;
        double v, jiaoyuan, jiaowei;

        double m, n, h, i, g;//临时变量，避免计算死循环，直接为xyz值赋值了。

        if (isCanDropdown)
        {

        }
        else
        {
            isCanDropdown = true;
            return;
        }


        // Value 0 converts polar to rectangular; a failure sets the dropdown back to 1 through the
        // shared isCanDropdown flag.
        if (DropdownChuSuDu.value == 0)//直角坐标方式
        {
            if (double.TryParse(InputFieldSDV.text, out v) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldSDV);
                isCanDropdown = false;
                DropdownChuSuDu.value = 1;
                return;
            }

            if (v < 0)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldSDV);
                isCanDropdown = false;
                DropdownChuSuDu.value = 1;
                return;
            }

            if (double.TryParse(InputFieldSDFYJ.text, out jiaoyuan) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldSDFYJ);
                isCanDropdown = false;
                DropdownChuSuDu.value = 1;
                return;
            }

            if (double.TryParse(InputFieldSDFWJ.text, out jiaowei) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldSDFWJ);
                isCanDropdown = false;
                DropdownChuSuDu.value = 1;
                return;
            }



            //开始计算

            m = double.Parse(InputFieldSDV.text) * Math.Sin(double.Parse(InputFieldSDFYJ.text) * Math.PI / 180);

            // The exact-text match zeroes the horizontal speed for the listed pitch strings,
            // avoiding residual cosine error.
            if (InputFieldSDFYJ.text == "90" || InputFieldSDFYJ.text == "270" || InputFieldSDFYJ.text == "UNREADABLE_ANGLE_3" || InputFieldSDFYJ.text == "UNREADABLE_ANGLE_4")
            {//几种特殊情况，不体现出精度损失。
                h = 0;
            }
            else
            {
                h = double.Parse(InputFieldSDV.text) * Math.Cos(double.Parse(InputFieldSDFYJ.text) * Math.PI / 180);
            }


            if (InputFieldSDFWJ.text == "90" || InputFieldSDFWJ.text == "270" || InputFieldSDFWJ.text == "UNREADABLE_ANGLE_3" || InputFieldSDFWJ.text == "UNREADABLE_ANGLE_4")
            {//几种特殊情况，不体现出精度损失。
                i = 0;
            }
            else
            {
                i = h * Math.Cos(double.Parse(InputFieldSDFWJ.text) * Math.PI / 180);
            }


            // Vz = h·sin(azimuth) has no special case, unlike Vx above.
            g = h * Math.Sin(double.Parse(InputFieldSDFWJ.text) * Math.PI / 180);


            gmePanelChuSuDuZhiJiaoZuoBiao.SetActive(true);
            gmePanelChuSuDuJiZuoBiao.SetActive(false);

            InputFieldVx.text = i.ToString(Lab3D.strNumberRule);
            InputFieldVy.text = m.ToString(Lab3D.strNumberRule);
            InputFieldVz.text = g.ToString(Lab3D.strNumberRule);
            //计算完成
        }
        else//极坐标方式
        {
            if (double.TryParse(InputFieldVx.text, out vx) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldVx);
                isCanDropdown = false;
                DropdownChuSuDu.value = 0;
                return;
            }

            if (double.TryParse(InputFieldVy.text, out vy) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldVy);
                isCanDropdown = false;
                DropdownChuSuDu.value = 0;
                return;
            }

            if (double.TryParse(InputFieldVz.text, out vz) == false)
            {
                Lab3D.ShowMessageBox("警告", "请输入合法的数字。", 0, InputFieldVz);
                isCanDropdown = false;
                DropdownChuSuDu.value = 0;
                return;
            }


            // The speed is the Euclidean norm. Pitch and azimuth are computed only when it is
            // nonzero, so Asin never divides by zero.
            m = Math.Sqrt(double.Parse(InputFieldVx.text) * double.Parse(InputFieldVx.text) + double.Parse(InputFieldVy.text) * double.Parse(InputFieldVy.text) + double.Parse(InputFieldVz.text) * double.Parse(InputFieldVz.text));
            n = 0;
            h = 0;

            if (m != 0)//m为0时不能计算角度，继续计算会导致除0异常。
            {
                n = Math.Asin(double.Parse(InputFieldVy.text) / m) * 180 / Math.PI;
                h = Math3D.XYToRad_double(double.Parse(InputFieldVx.text), double.Parse(InputFieldVz.text)) * 180 / Math.PI;
            }

            gmePanelChuSuDuZhiJiaoZuoBiao.SetActive(false);
            gmePanelChuSuDuJiZuoBiao.SetActive(true);

            InputFieldSDV.text = m.ToString(Lab3D.strNumberRule);
            InputFieldSDFYJ.text = n.ToString(Lab3D.strNumberRule);
            InputFieldSDFWJ.text = h.ToString(Lab3D.strNumberRule);
            //计算完成
        }
    }





    /// <summary>
    /// Selects the WLCS tab by recoloring all four tab buttons and showing only the WLCS panel.
    /// </summary>
    public void OnButtonWLCSDown()
    {
        ColorBlock originalColorBlock;

        // ColorBlock is a struct, so this is a copy that must be written back to the button to
        // take effect.
        originalColorBlock = gmeButtonWLCS.GetComponent<Button>().colors;
        originalColorBlock.normalColor = Lab3D.colorOrangeButton;
        originalColorBlock.highlightedColor = Lab3D.colorOrangeButton;
        gmeButtonWLCS.GetComponent<Button>().colors = originalColorBlock;

        // The same copy is reused, so the other three buttons inherit the WLCS button's remaining
        // color settings. Only their normal and highlighted colors are reset to white and the
        // orange highlight.
        originalColorBlock.normalColor = Color.white;
        originalColorBlock.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeButtonXSSZ.GetComponent<Button>().colors = originalColorBlock;
        gmeButtonSZSZ.GetComponent<Button>().colors = originalColorBlock;
        gmeButtonBLLB.GetComponent<Button>().colors = originalColorBlock;

        gmePanelWLCS.SetActive(true);
        gmePanelXSSZ.SetActive(false);
        gmePanelSZSZ.SetActive(false);
        gmePanelBLLB.SetActive(false);
    }
}
