/*
 * Handles the table and chart buttons, all working on the parallel lists resistance, lengths,
 * areas, impurity and proportions on phy_zenvano_033.instance, where a zero marks an empty slot.
 * OnAddDataClick keeps those lists the same length by appending one zero to each, together with a
 * new table row and a new curve point. Recording fills the first empty slot with the current
 * measurement. Clearing zeroes either every slot or only the slot at clearNum, which
 * phy_zenvano_033_MoveImage selects. OnDrawLineClick marks the current line in isNihe once at
 * least three points exist, and OnClearClick then starts a new curve so the marked one is kept.
 */
using UnityEngine;
using UnityEngine.UI;
public class phy_zenvano_033_Button : MonoBehaviour
{
    /// <summary>
    /// 单例
    /// </summary>
    public static phy_zenvano_033_Button instance = null;
    /// <summary>
    /// 表格
    /// </summary>
    public GameObject biaoge;
    /// <summary>
    /// 曲线
    /// </summary>
    public GameObject panelCuverObject;
    /// <summary>
    /// 线
    /// </summary>
    public GameObject lines;
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 点击记住，将保存信息
    /// </summary>
    public void OnRemeberClick()
    {
        if (!phy_zenvano_033.instance.isRotate)
        {
            phy_zenvano_033.TiShiJieTongDianLu();
            return;
        }
        // isRemeber is set before the checks below, so it stays true even when a duplicate stops
        // the save.
        phy_zenvano_033.instance.isRemeber = true;
        float f = 0;
        // Counts filled slots; when every slot is filled, including the case of empty lists where
        // 0 equals Count, a new row is appended so the save has a free slot.
        for (int i = 0; i < phy_zenvano_033.instance.resistance.Count; i++)
        {
            if (phy_zenvano_033.instance.resistance[i] != 0)
            {
                f++;
            }

        }
        if (f == phy_zenvano_033.instance.resistance.Count)
        {
            OnAddDataClick();
        }
        //设置重复判断规则
        for (int i = 0; i < phy_zenvano_033.instance.lengths.Count; i++)
        {
            if (phy_zenvano_033.instance.length == phy_zenvano_033.instance.lengths[i])
            {
                phy_zenvano_033.TiShiXiangTongShuJu();
                return;
            }
        }
        // Only the first zero slot is filled; the break stops after one row.
        for (int i = 0; i < phy_zenvano_033.instance.resistance.Count; i++)
        {

            if (phy_zenvano_033.instance.resistance[i] != 0)
            {
                continue;
            }

            phy_zenvano_033.instance.resistance[i] = phy_zenvano_033.instance.dianzu;
            phy_zenvano_033.instance.lengths[i] = phy_zenvano_033.instance.length;
            phy_zenvano_033.instance.areas[i] = phy_zenvano_033.instance.seare * 100000000;
            phy_zenvano_033.instance.impurity[i] = phy_zenvano_033.instance.length / phy_zenvano_033.instance.seare / 100000000;
            phy_zenvano_033.instance.proportions[i] = phy_zenvano_033.instance.proportion;
            break;
        }
        phy_zenvano_033.instance.UpDataTable();

        return;

    }

    /// <summary>
    /// 清除数据，清除保存信息
    /// </summary>
    public void OnClearClick()
    {
        // If the current line is already fitted, lineNum moves on and a new curve is created, so
        // the fitted curve is not overwritten by later data.
        if (phy_zenvano_033.instance.isNihe[phy_zenvano_033_TableDate.instance.lineNum])
        {
            //连接线计数递增
            phy_zenvano_033_TableDate.instance.lineNum++;
            //创建一条新的曲线
            phy_zenvano_033_TableDate.instance.CreateNewQuXian();
        }
        else
        {
            phy_zenvano_033.instance.isNihe[phy_zenvano_033_TableDate.instance.lineNum] = false;
        }
        // Slots are zeroed but not removed, so the table keeps its row count.
        for (int i = 0; i < phy_zenvano_033.instance.resistance.Count; i++)
        {
            phy_zenvano_033.instance.resistance[i] = 0;
            phy_zenvano_033.instance.lengths[i] = 0;
            phy_zenvano_033.instance.areas[i] = 0;
            phy_zenvano_033.instance.impurity[i] = 0;
            phy_zenvano_033.instance.proportions[i] = 0;
        }
        phy_zenvano_033.instance.isRemeber = false;
        phy_zenvano_033.instance.UpDataTable();
    }

    /// <summary>
    /// 选择清除按钮，清楚选中数据
    /// </summary>
    public void OnChoseClearClick()
    {
        // The marker image is activated only by phy_zenvano_033_MoveImage, so this requires a row
        // to have been picked first.
        if (!phy_zenvano_033.instance.image.activeSelf) 
        {
            phy_zenvano_033.TiShiXuanZeShanChuShuJu();
            return ;
        }
        phy_zenvano_033.instance.image.SetActive(false);
        // On a fitted line, deletion is refused at three or fewer points; with four points, one
        // can be removed and three remain, the minimum that OnDrawLineClick accepts.
        if (phy_zenvano_033.instance.isNihe[phy_zenvano_033_TableDate.instance.lineNum])
        {
            float f = 0;
            for (int i = 0; i < phy_zenvano_033.instance.impurity.Count; i++)
            {
                if (phy_zenvano_033.instance.impurity[i] != 0)
                {
                    f++;
                }

            }
            if (f <= 3)
            {
                phy_zenvano_033.TiShiSanGeShuJuDian();
                return;
            }
        }
        // A slot whose impurity is already zero counts as empty and is not cleared again.
        if (phy_zenvano_033.instance.impurity[phy_zenvano_033.instance.clearNum] == 0)
        {
            phy_zenvano_033.TiShiWuXuQingChu();
            return;
        }
        phy_zenvano_033.instance.resistance[phy_zenvano_033.instance.clearNum] = 0;
        phy_zenvano_033.instance.lengths[phy_zenvano_033.instance.clearNum] = 0;
        phy_zenvano_033.instance.areas[phy_zenvano_033.instance.clearNum] = 0;
        phy_zenvano_033.instance.impurity[phy_zenvano_033.instance.clearNum] = 0;
        phy_zenvano_033.instance.proportions[phy_zenvano_033.instance.clearNum] = 0;

        phy_zenvano_033.instance.UpDataTable();
        return;
    }

    /// <summary>
    /// 点击添加数据按钮，数据表添加一行
    /// </summary>
    public void OnAddDataClick()
    {
        GameObject temGameObject = Object.Instantiate(lines);
        temGameObject.transform.parent = biaoge.transform.GetChild(2).GetChild(0).GetChild(0);
        temGameObject.transform.localScale = new Vector3(1, 1, 1);
        // The row label is Count + 1 read before the lists grow, which is the 1-based number of
        // the new slot; phy_zenvano_033_AddData and phy_zenvano_033_MoveImage read this label
        // back.
        temGameObject.transform.GetChild(0).GetChild(0).GetComponent<InputField>().text = (phy_zenvano_033.instance.resistance.Count + 1).ToString();
        RectTransform temRectTransform = temGameObject.transform.parent.GetComponent<RectTransform>();
        // The container widens by 36 for each row, while its height stays at 95.
        temRectTransform.sizeDelta = new Vector2(temGameObject.transform.parent.GetComponent<RectTransform>().rect.width + 36, 95);

        phy_zenvano_033_TableDate.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        // impurity.Count, read before the lists grow, is the index of the point just added, as
        // long as curveDatas and the lists had equal length.
        LabObjectCurve.Curve.CurveData temlabObj_curve_CurveData = phy_zenvano_033_TableDate.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_zenvano_033.instance.impurity.Count];
        temlabObj_curve_CurveData.fDataX = -10000;
        temlabObj_curve_CurveData.fDataY = -10000;

        phy_zenvano_033.instance.resistance.Add(0);
        phy_zenvano_033.instance.lengths.Add(0);
        phy_zenvano_033.instance.areas.Add(0);
        phy_zenvano_033.instance.impurity.Add(0);
        phy_zenvano_033.instance.proportions.Add(0);
    }


    /// <summary>
    /// 显示图表
    /// </summary>
    public void OnShowClick()
    {
        // The chart is shown and hidden by scaling its height to 1 or 0, so the object stays
        // active.
        panelCuverObject.transform.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        phy_zenvano_033.instance.isShowTuBiao = true;
    }


    /// <summary>
    /// 关闭图表
    /// </summary>
    public void OnCloseClick()
    {
        panelCuverObject.transform.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
    }
    /// <summary>
    /// 设置连线点击按钮
    /// </summary>
    public void OnDrawLineClick()
    {
        // Only points with positive impurity count toward the three needed for a line.
        float f = 0;
        for (int i = 0; i < phy_zenvano_033.instance.impurity.Count; i++)
        {
            if (phy_zenvano_033.instance.impurity[i] > 0)
            {
                f += 1;
            }
        }
        if(f < 3)
        {
            phy_zenvano_033.TiShiShuJuDianBuZu();
        }
        else
        {
            phy_zenvano_033.instance.isNihe[phy_zenvano_033_TableDate.instance.lineNum] = true;
        }
        phy_zenvano_033.instance.refushTable = true;
        return;
    }
}
