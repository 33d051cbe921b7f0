/*
 * Fills a table of text fields with readings for red, green and blue field groups. Each AutoRecord
 * call reads the z gap between two ruler markers and stores it as the first or second reading of
 * whichever colour object is active. It tags that reading with the index of the image nearest a
 * marker cylinder. Once both readings carry different nonzero indices, OnEndExitX derives a
 * spacing per index and from it a wavelength figure, using the D and L fields. RecordIndexOne and
 * RecordIndexTwo are the shared state, with 0 meaning not yet recorded, and Start must run first
 * because it resolves every field by scene lookup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DataCtrl092 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start by scene lookup, so any Inspector value for this and the two public fields
    /// below is replaced.
    /// </summary>
    public GameObject Table;

    public InputField IF_JianJuD;
    public InputField IF_JuLiL;
    InputField IF_RedOne;
    InputField IF_RedTwo;
    InputField IF_RedThree;
    InputField IF_RedFour;

    InputField IF_BlueOne;
    InputField IF_BlueTwo;
    InputField IF_BlueThree;
    InputField IF_BlueFour;

    InputField IF_GreenOne;
    InputField IF_GreenTwo;
    InputField IF_GreenThree;
    InputField IF_GreenFour;

    GameObject RuleZerPosBig;
    GameObject RuleZerPos;
    GameObject CylinderV;

    GameObject RecordImage;
    /// <summary>
    /// Index of the first reading for the current colour; 0 means no reading, so an ImageIndex of 0
    /// cannot be told apart from an empty slot.
    /// </summary>
    public float RecordIndexOne;
    /// <summary>
    /// Index of the second reading; OnEndExitX resets both indices to 0 once a pair is used or
    /// rejected.
    /// </summary>
    public float RecordIndexTwo;


    void Start()
    {
        // GameObject.Find only returns active objects, so this canvas and the ruler object below
        // must be active when Start runs; a missing child makes transform.Find return null and the
        // chained call throw.
        Table = GameObject.Find("符合红外CanvsA").transform.Find("管子详细数据记录Panel").gameObject;
        IF_JianJuD = Table.transform.Find("间距DIF").GetComponent<InputField>();
        IF_JuLiL = Table.transform.Find("距离LIF").GetComponent<InputField>();

        IF_RedOne = Table.transform.Find("红点管子旋转度数1IF").GetComponent<InputField>();
        IF_RedTwo = Table.transform.Find("红点管子旋转度数2IF").GetComponent<InputField>();
        IF_RedThree = Table.transform.Find("红点实际行进速度IF").GetComponent<InputField>();
        IF_RedFour = Table.transform.Find("红点重力加速度IF").GetComponent<InputField>();

        IF_BlueOne = Table.transform.Find("蓝点管子旋转度数1IF").GetComponent<InputField>();
        IF_BlueTwo = Table.transform.Find("蓝点管子旋转度数2IF").GetComponent<InputField>();
        IF_BlueThree = Table.transform.Find("蓝点实际行进速度IF").GetComponent<InputField>();
        IF_BlueFour = Table.transform.Find("蓝点重力加速度IF").GetComponent<InputField>();

        IF_GreenOne = Table.transform.Find("绿点管子旋转度数1IF").GetComponent<InputField>();
        IF_GreenTwo = Table.transform.Find("绿点管子旋转度数2IF").GetComponent<InputField>();
        IF_GreenThree = Table.transform.Find("绿点实际行进速度IF").GetComponent<InputField>();
        IF_GreenFour = Table.transform.Find("绿点重力加速度IF").GetComponent<InputField>();


        RuleZerPosBig = GameObject.Find("刻度条").transform.Find("刻度条原点大").gameObject;
        RuleZerPos = GameObject.Find("刻度条").transform.Find("刻度条原点").gameObject;
        CylinderV = GameObject.Find("刻度条").transform.Find("透明圆柱体").gameObject;
    }


    public void AutoRecord()
    {
        // Recording is refused while D holds text but L is empty or not a number; the warning
        // written into L is itself not a number, so this branch keeps firing until a distance is
        // typed.
        if (IF_JianJuD.text != string.Empty && (IF_JuLiL.text == string.Empty || !float.TryParse(IF_JuLiL.text, out _)))
        {
            // With the ruler object shown, the warning goes into L and the step-eight setup runs;
            // otherwise only a prompt is shown.
            if (Instance092.instance._phy_zenvano_092.gangzhichi1M.activeSelf)
            {
                IF_JuLiL.text = "警告!请输入光线距离后再次重试, 距离不能为0";
                Instance092.instance.BuZhouEight();
                Instance092.instance._phy_zenvano_092.MeasureSetObjActive(true);
                Instance092.instance._phy_zenvano_092.CreateGanSheTiaoWen();
            }
            else
            {
                phy_zenvano_092.TiShiGangChiTuoDongHeShiWeiZhi();
            }
            return;
        }

        if (!Instance092.instance._phy_zenvano_092.CanvasShow.activeSelf)
        {
            return;
        }

        // A reading goes to the first empty slot of the active colour; slot one returns at once,
        // while slot two falls through so the later colour blocks are still checked.
        if (Instance092.instance._phy_zenvano_092.Obj_LvSePianHong.activeSelf)
        {
            if (RecordIndexOne == 0)
            {
                // The reading is the z gap times 1000 plus 0.04, e.g. a gap of 0.0125 gives
                // "12.540".
                IF_RedOne.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString("F3");
                WorkText(IF_RedOne);
                // Order matters: WorkText adjusts the text first, then WorkOutCurrIndex fills the
                // index that OnEndExitX checks.
                WorkOutCurrIndex();
                OnEndExitX();
                return;
            }
            else if (RecordIndexTwo == 0)
            {
                IF_RedTwo.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString("F3");
                WorkText(IF_RedTwo);
                WorkOutCurrIndex();
                OnEndExitX();
            }
        }

        if (Instance092.instance._phy_zenvano_092.Obj_LvSePianLv.activeSelf)
        {
            if (RecordIndexOne == 0)
            {
                IF_GreenOne.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString("F3");
                WorkText(IF_GreenOne);
                WorkOutCurrIndex();
                OnEndExitX();
                return;
            }
            else if (RecordIndexTwo == 0)
            {
                IF_GreenTwo.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString("F3");
                WorkText(IF_GreenTwo);
                WorkOutCurrIndex();
                OnEndExitX();
            }
        }

        if (Instance092.instance._phy_zenvano_092.Obj_LvSePianLan.activeSelf)
        {
            if (RecordIndexOne == 0)
            {
                IF_BlueOne.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString("F3");
                WorkText(IF_BlueOne);
                WorkOutCurrIndex();
                OnEndExitX();
                return;
            }
            else if (RecordIndexTwo == 0)
            {
                IF_BlueTwo.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString("F3");
                WorkText(IF_BlueTwo);
                WorkOutCurrIndex();
                OnEndExitX();
            }
        }
    }

    /// <summary>
    /// With boo true, D is set from the active slit object, a later active one overwriting an
    /// earlier; if none is active D keeps its old text. With false, L is cleared instead. Either
    /// way every colour field and both indices are reset.
    /// </summary>
    public void ChangeSizeAndClearTable(bool boo)
    {
        if (boo)
        {
            if (Instance092.instance._phy_zenvano_092.Obj_ShuangFeng20mm.activeSelf)
            {
                IF_JianJuD.text = "0.20mm";
            }
            if (Instance092.instance._phy_zenvano_092.Obj_ShuangFeng25mm.activeSelf)
            {
                IF_JianJuD.text = "0.25mm";
            }
            if (Instance092.instance._phy_zenvano_092.Obj_ShuangFeng30mm.activeSelf)
            {
                IF_JianJuD.text = "0.30mm";
            }
        }
        else
        {
            IF_JuLiL.text = string.Empty;
        }

        IF_BlueFour.text = string.Empty;
        IF_BlueOne.text = string.Empty;
        IF_BlueThree.text = string.Empty;
        IF_BlueTwo.text = string.Empty;

        IF_GreenFour.text = string.Empty;
        IF_GreenOne.text = string.Empty;
        IF_GreenThree.text = string.Empty;
        IF_GreenTwo.text = string.Empty;

        IF_RedFour.text = string.Empty;
        IF_RedOne.text = string.Empty;
        IF_RedThree.text = string.Empty;
        IF_RedTwo.text = string.Empty;
        RecordIndexOne = 0f;
        RecordIndexTwo = 0f;
    }

    public void OnEndExitX()
    {
        // Equal indices mean either nothing is recorded or both readings landed on the same image,
        // which would divide by zero below; the active colour's derived fields are cleared and
        // recording restarts at slot one.
        if (RecordIndexOne == RecordIndexTwo)
        {
            if (Instance092.instance._phy_zenvano_092.Obj_LvSePianHong.activeSelf)
            {
                IF_RedThree.text = string.Empty;
                IF_RedFour.text = string.Empty;
            }
            if (Instance092.instance._phy_zenvano_092.Obj_LvSePianLv.activeSelf)
            {
                IF_GreenThree.text = string.Empty;
                IF_GreenFour.text = string.Empty;
            }
            if (Instance092.instance._phy_zenvano_092.Obj_LvSePianLan.activeSelf)
            {
                IF_BlueThree.text = string.Empty;
                IF_BlueFour.text = string.Empty;
            }
            RecordIndexOne = 0;
            RecordIndexTwo = 0;
            return;
        }

        if (Instance092.instance._phy_zenvano_092.Obj_LvSePianHong.activeSelf)
        {
            // A zero index means only one reading exists, so the method leaves before computing,
            // and also before the step check at the end.
            if (RecordIndexOne == 0 || RecordIndexTwo == 0) return;
            if (IF_RedOne.text != string.Empty && IF_RedTwo.text != string.Empty)
            {
                // Spacing per index: readings 12.540 and 14.340 at indices 3 and 5 give 1.800 / 2
                // = "0.900". The absolute values make the order of the two readings irrelevant.
                IF_RedThree.text = (Mathf.Abs(float.Parse(IF_RedTwo.text) - float.Parse(IF_RedOne.text)) / Mathf.Abs(RecordIndexTwo - RecordIndexOne)).ToString("F3");
                // Wavelength from slit spacing D, screen distance L and spacing: D * 1e6 / L *
                // spacing, e.g. D = 0.2, L = 700, spacing 0.900 gives about 257.143. D is read
                // without its "mm"; L must hold a plain number, since float.Parse throws on
                // anything else, including the warning text placed in it.
                IF_RedFour.text = (float.Parse(IF_JianJuD.text.Replace("mm", "")) * 1000000f / float.Parse(IF_JuLiL.text) * float.Parse(IF_RedThree.text)).ToString("F3");
                // Resetting lets the next AutoRecord start again at slot one.
                RecordIndexOne = 0;
                RecordIndexTwo = 0;
            }
        }

        if (Instance092.instance._phy_zenvano_092.Obj_LvSePianLv.activeSelf)
        {
            if (RecordIndexOne == 0 || RecordIndexTwo == 0) return;
            if (IF_GreenOne.text != string.Empty && IF_GreenTwo.text != string.Empty)
            {
                IF_GreenThree.text = (Mathf.Abs(float.Parse(IF_GreenTwo.text) - float.Parse(IF_GreenOne.text)) / Mathf.Abs(RecordIndexTwo - RecordIndexOne)).ToString("F3");
                IF_GreenFour.text = (float.Parse(IF_JianJuD.text.Replace("mm", "")) * 1000000f / float.Parse(IF_JuLiL.text) * float.Parse(IF_GreenThree.text)).ToString("F3");
                RecordIndexOne = 0;
                RecordIndexTwo = 0;
            }
        }

        if (Instance092.instance._phy_zenvano_092.Obj_LvSePianLan.activeSelf)
        {
            if (RecordIndexOne == 0 || RecordIndexTwo == 0) return;
            if (IF_BlueOne.text != string.Empty && IF_BlueTwo.text != string.Empty)
            {
                IF_BlueThree.text = (Mathf.Abs(float.Parse(IF_BlueTwo.text) - float.Parse(IF_BlueOne.text)) / Mathf.Abs(RecordIndexTwo - RecordIndexOne)).ToString("F3");
                IF_BlueFour.text = (float.Parse(IF_JianJuD.text.Replace("mm", "")) * 1000000f / float.Parse(IF_JuLiL.text) * float.Parse(IF_BlueThree.text)).ToString("F3");
                RecordIndexOne = 0;
                RecordIndexTwo = 0;
            }
        }

        // Reached only when no active colour block has returned early.
        if (Instance092.instance.Bool_BuZhouEight)
        {
            Instance092.instance.BuZhouNine();
        }
    }
    /// <summary>
    /// 通过实时移动进行检测找出这次记录到底是靠近的那个点
    /// </summary>
    public void WorkOutCurrIndex()
    {
        // Starts from the first image and keeps any strictly closer one, so ties keep the earlier
        // child. The chosen image must carry ImageIndex092, or the lookup below fails.
        RecordImage = Instance092.instance._phy_zenvano_092.CanvasShowInMBL.transform.GetChild(0).GetChild(0).gameObject;
        foreach (Transform item in Instance092.instance._phy_zenvano_092.CanvasShowInMBL.transform.GetChild(0))
        {
            if(Vector3.Distance(item.position, CylinderV.transform.position) < Vector3.Distance(RecordImage.transform.position, CylinderV.transform.position))
            {
                RecordImage = item.gameObject;
            }
        }
        // The first call after a reset fills slot one; the next call fills slot two.
        if(RecordIndexOne == 0)
        {
            RecordIndexOne = RecordImage.GetComponent<ImageIndex092>().ImageIndex;
        }
        else
        {
            RecordIndexTwo = RecordImage.GetComponent<ImageIndex092>().ImageIndex;
        }
    }

    /// <summary>
    /// Moves to step eight once L holds any text, but only while step seven is done and step eight
    /// is not; the text is not checked for being a number here.
    /// </summary>
    public void OnEndExitL()
    {
        if (Instance092.instance.Bool_BuZhouSeven)
        {
            if (!Instance092.instance.Bool_BuZhouEight)
            {
                if(Instance092.instance._DataCtrl092.IF_JuLiL.text != string.Empty)
                {
                    Instance092.instance._phy_zenvano_092.MeasureSetObjActive(true);
                    Instance092.instance.BuZhouEight();
                }
            }
        }
    }

    void WorkText(InputField t_text)
    {
        // A value whose hundredfold is not an even number is raised by 0.01, e.g. "12.550" gives
        // 1255, which is odd, so it becomes 12.56.
        float t_index = float.Parse(t_text.text) * 100f;
        if (t_index % 2 != 0)
        {
            // Plain ToString drops the three-decimal format that AutoRecord applied.
            t_text.text = (t_index / 100f + 0.01f).ToString();
        }
    }
}
