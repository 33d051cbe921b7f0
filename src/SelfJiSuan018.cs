/*
 * Handles one input row of a measurement table. Start reads the row number from child 0's text and
 * takes six input fields from children 1 to 6 by position. The two end-edit handlers reject entry
 * while the sphere is rotating, or when this row lies past the shared RecordIndex. Otherwise they
 * derive the force or the torque. Once both results are present, they raise the step prompt once
 * through the shared BuZhouSix flag, set IsRecordData, and advance the shared indices if this row
 * is the open one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelfJiSuan018 : MonoBehaviour {
    public InputField ZenvanoDu;
    public InputField BanJing;
    private InputField ShiJian;
    private InputField QuanShu;
    private InputField F_mg;
    private InputField F_T;
    /// <summary>
    /// Row number, compared with RecordIndex: greater means the row is not open yet, equal means it
    /// is the row being filled.
    /// </summary>
    private float Index;
    void Start () {
        // The child order must be Text, then six InputFields; a child without an InputField leaves
        // that field null.
        ZenvanoDu = transform.GetChild(1).GetComponent<InputField>();
        BanJing = transform.GetChild(2).GetComponent<InputField>();
        ShiJian = transform.GetChild(3).GetComponent<InputField>();
        QuanShu = transform.GetChild(4).GetComponent<InputField>();
        F_mg = transform.GetChild(5).GetComponent<InputField>();
        F_T = transform.GetChild(6).GetComponent<InputField>();
        // float.Parse throws if the label text is not numeric.
        Index = float.Parse(transform.GetChild(0).GetComponent<Text>().text);

    }
    void Update () {
    }
    /// <summary>
    /// 根据半径和高度计算F_mg（研磨抛光力），数据齐全时进入下一步
    /// </summary>
    public void OnEndExitToF_mg()
    {
        // If both inputs are empty nothing happens, so clearing the fields raises no prompt.
        if (BanJing.text != string.Empty || ZenvanoDu.text != string.Empty)
        {
            if (Instance018.instances._phy_zenvano_018.JinShuSphereRotate)
            {
                BanJing.text = string.Empty;
                ZenvanoDu.text = string.Empty;
                phy_zenvano_018.TiShiYunDongShiBuNengJiLu();
                return;
            }
            // Rows before the open one can still be edited and recomputed, but they never advance
            // the indices.
            if (Index > Instance018.instances._DataCtrl018.RecordIndex)
            {
                phy_zenvano_018.TiShiShuRuWeiZhiCuoWu();
                BanJing.text = string.Empty;
                ZenvanoDu.text = string.Empty;
                return;
            }
            if (ZenvanoDu.text != string.Empty && BanJing.text != string.Empty)
            {
                // Example: BanJing 2 and ZenvanoDu 4 give 0.49 * 2 / 4 = 0.245; a ZenvanoDu of 0
                // gives Infinity as text.
                F_mg.text = (0.49f * float.Parse(BanJing.text) / float.Parse(ZenvanoDu.text)).ToString();
            }
            if (F_T.text != string.Empty && F_mg.text != string.Empty)
            {
                // BuZhouSix is shared across rows, so BuZhouWu runs only for the first row to
                // complete.
                if (Instance018.instances.BuZhouSix == false)
                {
                    phy_zenvano_018.BuZhouWu();
                    Instance018.instances.BuZhouSix = true;
                }
                Instance018.instances._DataCtrl018.IsRecordData = true;
                // Only the open row advances the indices, so a finished row that is edited again
                // does not advance them a second time.
                if (Index == Instance018.instances._DataCtrl018.RecordIndex)
                {
                    Instance018.instances._DataCtrl018.RecordDataIndex++;
                    Instance018.instances._DataCtrl018.RecordIndex++;
                }
            }
        }
    }
    /// <summary>
    /// 判断受扭转力矩的扭转力矩大小
    /// </summary>
    public void OnEndExitToF_T()
    {
        if (ShiJian.text != string.Empty || QuanShu.text != string.Empty)
        {
            if (Instance018.instances._phy_zenvano_018.JinShuSphereRotate)
            {
                ShiJian.text = string.Empty;
                QuanShu.text = string.Empty;
                phy_zenvano_018.TiShiYunDongShiBuNengJiLu();
                return;
            }
            // Same open-row check as in the force handler, clearing the time and turns instead.
            if (Index > Instance018.instances._DataCtrl018.RecordIndex)
            {
                phy_zenvano_018.TiShiShuRuWeiZhiCuoWu();
                ShiJian.text = string.Empty;
                QuanShu.text = string.Empty;
                return;
            }
            if (ShiJian.text != string.Empty && QuanShu.text != string.Empty && BanJing.text != string.Empty)
            {
                // Period is ShiJian / QuanShu, and 6.28 divided by it is the angular speed,
                // squared and scaled by 0.05 and BanJing. Example: time 10, turns 5 gives 6.28 / 2
                // = 3.14, squared 9.8596, times 0.05 = 0.49298, times radius 2 gives about 0.986.
                // BanJing must be present as well, so an empty radius leaves the torque blank.
                F_T.text = (0.05f * Mathf.Pow(6.28f / (float.Parse(ShiJian.text) / float.Parse(QuanShu.text)), 2) * float.Parse(BanJing.text)).ToString();
            }
            // Completion mirrors the force handler, so whichever of the two results arrives last
            // finishes the row.
            if (F_mg.text != string.Empty && F_T.text != string.Empty)
            {
                if (Instance018.instances.BuZhouSix == false)
                {
                    phy_zenvano_018.BuZhouWu();
                    Instance018.instances.BuZhouSix = true;
                }
                Instance018.instances._DataCtrl018.IsRecordData = true;
                // Either handler advances the indices, once per row, when the row that is currently
                // open gets both the force and the torque.
                if (Index == Instance018.instances._DataCtrl018.RecordIndex)
                {
                    Instance018.instances._DataCtrl018.RecordDataIndex++;
                    Instance018.instances._DataCtrl018.RecordIndex++;
                }
            }
        }
    }
}
