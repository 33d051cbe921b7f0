/*
 * Handles the data tables and graph for an experiment panel. Biao1Record turns three red-dot
 * positions and a dot offset index into two gaps, their difference and an a value, and writes the
 * result into the first empty row of table 2 or table 3. It then stores the same point in curve 0
 * of the shared curve panel and refreshes the panel. Biao23DeleteButton clears the row chosen by
 * clearInt and parks its curve point at -10000. Tu1ShowLine allows the fitted line once enough
 * points exist, and Tu1ChangeButton switches the x-axis source, scale and label between two modes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_012 : MonoBehaviour
{
    /// <summary>
    /// 在表格1中点击记录实验数据的按钮
    /// </summary>
    public void Biao1Record()
    {
        #region 变量
        Transform _biao1;
        float tan, tan2, _v2;
        int j;
        Transform _biao2;
        int _i;
        Transform _biao3;
        #endregion
        // Nothing is recorded until exactly three red dots exist, but the mode check and the final
        // data update below still run on every call.
        if (redDotNum == 3)
        {
            _biao1 = biao1.Find("InputFields");
            _biao1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().characterLimit = 7;
            _biao1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().characterLimit = 7;
            _biao1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().characterLimit = 5;

            // Each gap is the absolute difference of two dot local positions divided by zhiDai's x
            // scale, shown with one decimal; dots at 0, 10 and 25 with scale 1 give 10.0 here and
            // 15.0 below.
            _biao1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text =
                string.Format("{0:N1}", Mathf.Abs(redDotLocalPos[1] - redDotLocalPos[0]) / zhiDai.localScale.x);
            _biao1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text =
                string.Format("{0:N1}", Mathf.Abs(redDotLocalPos[2] - redDotLocalPos[1]) / zhiDai.localScale.x);
            // The time step is offsetIndex times 0.02, so an index of 5 shows 0.10.
            _biao1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text =
                string.Format("{0:N2}", phy_zenvano_012_Dot.offsetIndex * 0.02f);

            // The values are parsed back from the formatted text, so the math below uses the
            // rounded figures the user sees; a failed parse gives 0.
            float.TryParse(_biao1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text, out tan);
            float.TryParse(_biao1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text, out tan2);
            float.TryParse(_biao1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text, out _v2);

            // The gap difference uses the example values: 15.0 minus 10.0 gives 5.0.
            _biao1.GetChild(1).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text =
              string.Format("{0:N1}", Mathf.Abs(tan - tan2));
            // a is the gap difference divided by the time step squared: 5.0 / 0.10 / 0.10 gives
            // 500.00.
            _biao1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text =
                   string.Format("{0:N2}", Mathf.Abs(tan - tan2) / _v2 / _v2);//a值

            if (instance.isAandF)
            {
                // Rows 1 to 6 are scanned, and the first row whose a cell is empty takes the new
                // record. The break limits each call to one row, and when all six rows are full
                // nothing is written.
                for (j = 1; j < 7; j++)
                {
                    _biao2 = biao2.Find("InputFields");
                    if (_biao2.GetChild(4).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
                    {
                        _biao2.GetChild(4).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = _biao1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                        _biao2.GetChild(2).GetChild(j).GetChild(0).GetComponent<InputField>().text = string.Format("{0:N6}", gouMaToTalM * 1000f);
                        // The force is mass times 9.8 as text cut to at most six characters, so a
                        // string such as 0.4900001 is shown as 0.4900.
                        _biao2.GetChild(3).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text =
                            (gouMaToTalM * 9.8f).ToString().Substring(0, (gouMaToTalM * 9.8f).ToString().Length > 6 ? 6 : (gouMaToTalM * 9.8f).ToString().Length);
                        // Curve points are indexed from 0 while table rows start at 1, hence j -
                        // 1. The y value is the recorded a and the x value is the force.
                        phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[j - 1].fDataY = float.Parse(_biao2.GetChild(4).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text);
                        phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[j - 1].fDataX =
                           gouMaToTalM * 9.8f;
                        phy_zenvano_012_InputField.UpdateGoodData();//数据表格 更新设置的数据
                        phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();//刷新画图窗口
                        break;
                    }
                }
            }
            else
            {
                // Rows 1 to 7 of table 3 are scanned, and the first row with an empty a cell is
                // filled.
                for (_i = 1; _i < 8; _i++)
                {
                    _biao3 = biao3.Find("InputFields");
                    if (_biao3.GetChild(3).GetChild(_i).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
                    {
                        _biao3.GetChild(3).GetChild(_i).GetChild(0).GetChild(1).GetComponent<Text>().text = _biao1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                        _biao3.GetChild(2).GetChild(_i).GetChild(0).GetComponent<InputField>().text = (carTotalM * 1000f).ToString();
                        // The reciprocal of the mass in grams is shown with four decimals, so a mass
                        // of 500 g gives 1/500 = 0.002, shown as 0.0020.
                        _biao3.GetChild(4).GetChild(_i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:N4}", 1 / float.Parse(_biao3.GetChild(2).GetChild(_i).GetChild(0).GetComponent<InputField>().text));
                        // In this mode the curve's x value is the total mass in grams rather than
                        // a force.
                        phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[_i - 1].fDataY = float.Parse(_biao3.GetChild(3).GetChild(_i).GetChild(0).GetChild(1).GetComponent<Text>().text);
                        phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[_i - 1].fDataX =
                          carTotalM * 1000f;
                        phy_zenvano_012_InputField.UpdateGoodData();//数据表格 更新设置的数据
                        phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();//刷新画图窗口
                        break;
                    }
                }
            }
            // The scene is restarted only after a record has been stored.
            OnClickRestartButton();
        }
        if (isAandM == false)
        {
            // When isAandM is false, Tu1ChangeButton switches it to true and reloads x values from
            // the 33DataAndbu fields, so the graph is back in that mode after recording.
            Tu1ChangeButton();
        }
        phy_zenvano_012_InputField.UpdateGoodData();//数据表格 更新设置的数据
    }
    /// <summary>
    /// 点击展示和隐藏第一个图标
    /// </summary>
    public void OnClickBiaoShowButton()
    {
        //当图一是关闭时点击会展示 当图一是显示的时候点击会关闭显示
        if (tu1.localScale == Vector3.zero)
        {
            // Showing and hiding use the scale, not SetActive, so the graph object stays active
            // while hidden.
            tu1.localScale = Vector3.one;
        }
        else
        {
            tu1.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// 表格2和表格3中的删除按钮 
    /// </summary>
    public void Biao23DeleteButton()
    {
        // clearInt is the selected table row; zero or below means no row is selected, and the
        // method returns before anything is cleared.
        if (clearInt <= 0)
        {
            return;
        }

        // Table 1 is cleared before the guard below, so it is emptied even when the row deletion
        // is refused.
        ClearBiao1();

        // While the line is shown, a delete is refused at three or fewer good points, so at least
        // three always remain.
        if (isShowLine && phy_zenvano_012_QuXianSetting.instance.goodDataNum <= 3)
        {
            TiShiBuKeShanChu();
            return;
        }

        if (isAandF)
        {
            biao2.GetChild(1).GetChild(2).GetChild(clearInt).GetChild(0).GetComponent<InputField>().text = string.Empty;//删除表格数据
            biao2.GetChild(1).GetChild(3).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;//删除表格数据
            biao2.GetChild(1).GetChild(4).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;//删除表格数据
        }
        else
        {
            biao3.GetChild(1).GetChild(2).GetChild(clearInt).GetChild(0).GetComponent<InputField>().text = string.Empty;//删除表格数据
            biao3.GetChild(1).GetChild(3).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;//删除表格数据
            biao3.GetChild(1).GetChild(4).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;//删除表格数据
        }

        // The -10000 pair marks the point as removed, at the same row-minus-one index that
        // Biao1Record uses when writing it.
        phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt - 1].fDataY = -10000;
        phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt - 1].fDataX = -10000;
        phy_zenvano_012_InputField.UpdateGoodData();//数据表格 更新设置的数据
        phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();//刷新画图窗口

        phy_zenvano_012_ShadowImage.biao2ImageTra.gameObject.SetActive(false);//隐藏图2中的那三个白字
        phy_zenvano_012_ShadowImage.biao3ImageTra.gameObject.SetActive(false);//隐藏图3中的那三个白字
    }

    /// <summary>
    /// 显示图标1的那个按钮
    /// </summary>
    public void Tu1ShowLine()
    {
        // The line needs at least three good points before it can be shown.
        if (phy_zenvano_012_QuXianSetting.instance.goodDataNum > 2)
        {
            isShowLine = true;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();//刷新画图窗口
            if (isAandF)
            {
                FinishShiYanTiShi();
            }
            else
            {
                tu1ChangeButton.gameObject.SetActive(true);
                // In the mass mode the change button appears, and the finish button moves to make
                // room for it.
                tu1FinishButton.localPosition = new Vector3(-30, -7.5f, 0);
            }
        }
    }
    /// <summary>
    /// 关闭第一个图標的按鈕
    /// </summary>
    public void Tu1Close()
    {
        tu1.localScale = Vector3.zero;
    }

    /// <summary>
    /// 图标一中两个轴的变换
    /// </summary>
    public void Tu1ChangeButton()
    {
        int ti;
        if (isAandM)
        {
            isAandM = false;
            tu1ChangeButton.GetChild(0).GetComponent<Text>().text = "F-a";
            // Only points with a positive x are reloaded, which skips unset points and those
            // deleted to -10000. A failed TryParse sets x to 0, which takes that point out of
            // later reloads.
            for (ti = 0; ti < phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count; ti++)
            {
               if(phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ti].fDataX>0)
                {
                    float.TryParse(biao3.Find("InputFields").GetChild(ti + 1).GetChild(0).GetChild(1).GetComponent<Text>().text
                        , out phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ti].fDataX);
                }
            }
            // In force mode the x scale becomes 0.002 and the axis label becomes F(N).
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = 0.002f;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = 1;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.strX = "F(N)";
            tu1Title.GetComponent<Text>().text = Lab3D.languagesDic["AF01"];
            // The table grows to height 94 and moves down 8. The other branch sets 78 and moves up
            // 8, so two toggles return the table to where it started.
            biao3.GetComponent<RectTransform>().sizeDelta = new Vector2(biao3.GetComponent<RectTransform>().sizeDelta.x, 94);
            biao3.localPosition = new Vector3(biao3.localPosition.x, biao3.localPosition.y - 8, biao3.localPosition.z);
            // The panel is redrawn so that the new scale, label and x values take effect.
            phy_zenvano_012_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            isAandM = true;
            for (ti = 0; ti < phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count; ti++)
            {
                if (phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ti].fDataX > 0)
                {
                    // In mass mode, x values come from the input fields under 33DataAndbu instead
                    // of the text under InputFields.
                    float.TryParse(biao3.Find("33DataAndbu").GetChild(ti + 1).GetChild(0).GetComponent<InputField>().text
                   , out phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ti].fDataX);
                }

            }
            tu1ChangeButton.GetChild(0).GetComponent<Text>().text = "a-F";
            // The x scale of 125 and the label mF/10 go with the mass-based x values.
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = 125;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = 1;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.strX = "mF/10";
            tu1Title.GetComponent<Text>().text = Lab3D.languagesDic["AF02"];
            biao3.GetComponent<RectTransform>().sizeDelta = new Vector2(biao3.GetComponent<RectTransform>().sizeDelta.x, 78);
            biao3.localPosition = new Vector3(biao3.localPosition.x, biao3.localPosition.y + 8, biao3.localPosition.z);
            phy_zenvano_012_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
    }
}
