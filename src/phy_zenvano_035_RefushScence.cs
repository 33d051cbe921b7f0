/*
 * OnRefushScence reads the step index fenbu from the shared phy_zenvano_035 instance and shows the
 * objects for that step while hiding the others. It also sets a starting dianzu value for that
 * step. It then places the two jiazi clips and their wire ends in one of two layouts: one for step
 * 2, and one for every other value. After that it clears state common to all steps: the lever, the
 * five dials with their counters, the clip counters and the gear. Two coroutines wait 0.01 s and
 * then rebuild the spline wire meshes and the TCControler components, so they pick up the new
 * transforms and active states.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts the resistance lab back to the start state of the current step. It resets the apparatus,
/// wires, clips, dials and slider on the shared phy_zenvano_035 instance.
/// </summary>
public class phy_zenvano_035_RefushScence : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until Start has run. If several copies exist, the last one
    /// to run Start wins.
    /// </summary>
    public static phy_zenvano_035_RefushScence instance;
    /// <summary>
    /// After a reset of steps 0 to 3, exactly one of these four roots is active, chosen by fenbu.
    /// </summary>
    public GameObject stepOne;
    public GameObject stepTwo;
    public GameObject stepThree;
    public GameObject stepFour;
    public GameObject bulb;
    public GameObject battery;
    public GameObject switchs;
    /// <summary>
    /// Its child 0 holds a spline mesh that DelayRefush rebuilds in steps 0 and 1.
    /// </summary>
    public GameObject daoxian;

    public GameObject diedo;
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //重置场景信息
    public void OnRefushScence()
    {
        // A fenbu outside 0 to 3 matches no case. Nothing is shown or hidden and DelayRefush is
        // not started. The code after the switch still runs and uses the non-step-2 clip layout.
        int a = phy_zenvano_035.instance.fenbu;
        switch (a)
        {
            case 0:
                battery.SetActive(true);
                switchs.SetActive(true);
                phy_zenvano_035.instance.kaiguan01.SetActive(true);
                phy_zenvano_035.instance.isClose01 = false;
                phy_zenvano_035.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                // Step 0 starts from dianzuB as it is.
                phy_zenvano_035.instance.dianzu = phy_zenvano_035.instance.dianzuB;
                bulb.SetActive(true);
                // Hides the bulb's grandchild reached by GetChild(0).GetChild(2). This depends on
                // the child order in the bulb hierarchy.
                bulb.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
                // The bulb sits at x -0.042 in step 0 and at x -0.26 in step 1, with the same y
                // and z.
                bulb.transform.position = new Vector3(-0.042f, 0.0104f, 0);
                daoxian.SetActive(true);
                stepOne.SetActive(true);
                stepTwo.SetActive(false);
                stepThree.SetActive(false);
                stepFour.SetActive(false);
                StartCoroutine(DelayRefush());
                break;
            case 1:
                battery.SetActive(true);
                switchs.SetActive(true);
                phy_zenvano_035.instance.kaiguan01.SetActive(true);
                phy_zenvano_035.instance.isClose01 = false;
                phy_zenvano_035.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                // Step 1 starts 50 above dianzuB; for example, a dianzuB of 10 gives 60.
                phy_zenvano_035.instance.dianzu = phy_zenvano_035.instance.dianzuB + 50;
                bulb.SetActive(true);
                bulb.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
                bulb.transform.position = new Vector3(-0.26f, 0.0104f, 0);
                daoxian.SetActive(true);
                stepOne.SetActive(false);
                stepTwo.SetActive(true);
                stepThree.SetActive(false);
                stepFour.SetActive(false);
                StartCoroutine(DelayRefush());
                break;
            case 2:
                // Step 2 hides the battery, switch, kaiguan01, bulb and daoxian, and sets dianzu
                // to 0.
                battery.SetActive(false);
                switchs.SetActive(false);
                phy_zenvano_035.instance.kaiguan01.SetActive(false);
                phy_zenvano_035.instance.isClose01 = false;
                phy_zenvano_035.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                phy_zenvano_035.instance.dianzu = 0;
                bulb.SetActive(false);
                daoxian.SetActive(false);
                stepOne.SetActive(false);
                stepTwo.SetActive(false);
                stepThree.SetActive(true);
                stepFour.SetActive(false);
                StartCoroutine(DelayRefush());
                break;
            case 3:
                battery.SetActive(false);
                switchs.SetActive(false);
                phy_zenvano_035.instance.kaiguan01.SetActive(false);
                // Step 3 leaves isClose01 and the lever to the shared reset after the switch, and
                // takes dianzu from dianzuEZ.
                phy_zenvano_035.instance.dianzu = phy_zenvano_035.instance.dianzuEZ;
                bulb.SetActive(false);
                daoxian.SetActive(false);
                stepOne.SetActive(false);
                stepTwo.SetActive(false);
                stepThree.SetActive(false);
                stepFour.SetActive(true);
                StartCoroutine(DelayRefush());
                break;
        }

        //刷新导线状态
        if (phy_zenvano_035.instance.fenbu != 2)
        {
            // In this layout children 1 and 3 of dianbiao_Daoxian are the movable wire ends.
            // Children 0 and 2 are shown and the other even children are hidden.
            phy_zenvano_035.instance.dianbiao_DaoxianChild01 = phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(1);
            phy_zenvano_035.instance.dianbiao_DaoxianChild02 = phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(3);
            phy_zenvano_035.instance.jiazi01.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            phy_zenvano_035.instance.jiazi02.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            phy_zenvano_035.instance.jiazi01.transform.position = new Vector3(0.0873f, 0.032f, 0.11f);
            phy_zenvano_035.instance.jiazi02.transform.position = new Vector3(-0.0762f, 0.028f, 0.11f);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(0).gameObject.SetActive(true);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(2).gameObject.SetActive(true);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(4).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(6).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(8).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(10).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(12).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(14).gameObject.SetActive(false);
            // End child 0 is placed on the clip. End child 1 takes the clip's x and y but keeps
            // its own z.
            phy_zenvano_035.instance.dianbiao_DaoxianChild01.GetChild(0).transform.position = phy_zenvano_035.instance.jiazi01.transform.position;
            phy_zenvano_035.instance.dianbiao_DaoxianChild01.GetChild(1).transform.position = new Vector3(phy_zenvano_035.instance.jiazi01.transform.position.x, phy_zenvano_035.instance.jiazi01.transform.position.y, phy_zenvano_035.instance.dianbiao_DaoxianChild01.GetChild(1).transform.position.z);
            // Children 0 and 2 of each clip get a local rotation of (0, -180, 0) in both layouts.
            phy_zenvano_035.instance.jiazi01.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            phy_zenvano_035.instance.jiazi01.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);
            phy_zenvano_035.instance.dianbiao_DaoxianChild02.GetChild(0).transform.position = phy_zenvano_035.instance.jiazi02.transform.position;
            phy_zenvano_035.instance.dianbiao_DaoxianChild02.GetChild(1).transform.position = new Vector3(phy_zenvano_035.instance.jiazi02.transform.position.x, phy_zenvano_035.instance.jiazi02.transform.position.y, phy_zenvano_035.instance.dianbiao_DaoxianChild02.GetChild(1).transform.position.z);
            phy_zenvano_035.instance.jiazi02.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            phy_zenvano_035.instance.jiazi02.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);
            // Each min and max keeps the clip's start y and z and differs only in x. For clip 01
            // the x range is -0.1 to 0.12; for clip 02 it is -0.15 to 0.12.
            phy_zenvano_035.instance.jiazi01.GetComponent<TCControler>().min = new Vector3(-0.1f, 0.032f, 0.11f);
            phy_zenvano_035.instance.jiazi01.GetComponent<TCControler>().max = new Vector3(0.12f, 0.032f, 0.11f);
            phy_zenvano_035.instance.jiazi02.GetComponent<TCControler>().min = new Vector3(-0.15f, 0.028f, 0.11f);
            phy_zenvano_035.instance.jiazi02.GetComponent<TCControler>().max = new Vector3(0.12f, 0.028f, 0.11f);
        }
        else
        {
            // Step 2 uses children 9 and 11 as the wire ends and shows only children 8 and 10.
            // These are the same two children that DelayRefush rebuilds for step 2.
            phy_zenvano_035.instance.dianbiao_DaoxianChild01 = phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(9);
            phy_zenvano_035.instance.dianbiao_DaoxianChild02 = phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(11);
            // In step 2 both clips are turned 180 degrees about y and moved to z -0.262, higher
            // than in the other layout.
            phy_zenvano_035.instance.jiazi01.transform.eulerAngles = new Vector3(0, 180, 0);
            phy_zenvano_035.instance.jiazi02.transform.eulerAngles = new Vector3(0, 180, 0);
            phy_zenvano_035.instance.jiazi01.transform.position = new Vector3(0.05f, 0.097f, -0.262f);
            phy_zenvano_035.instance.jiazi02.transform.position = new Vector3(-0.053f, 0.104f, -0.262f);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(0).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(2).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(4).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(6).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(8).gameObject.SetActive(true);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(10).gameObject.SetActive(true);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(12).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(14).gameObject.SetActive(false);
            phy_zenvano_035.instance.dianbiao_DaoxianChild01.GetChild(0).transform.position = phy_zenvano_035.instance.jiazi01.transform.position;
            phy_zenvano_035.instance.dianbiao_DaoxianChild01.GetChild(1).transform.position = new Vector3(phy_zenvano_035.instance.jiazi01.transform.position.x, phy_zenvano_035.instance.jiazi01.transform.position.y, phy_zenvano_035.instance.dianbiao_DaoxianChild01.GetChild(1).transform.position.z);
            phy_zenvano_035.instance.jiazi01.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            phy_zenvano_035.instance.jiazi01.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);
            phy_zenvano_035.instance.dianbiao_DaoxianChild02.GetChild(0).transform.position = phy_zenvano_035.instance.jiazi02.transform.position;
            phy_zenvano_035.instance.dianbiao_DaoxianChild02.GetChild(1).transform.position = new Vector3(phy_zenvano_035.instance.jiazi02.transform.position.x, phy_zenvano_035.instance.jiazi02.transform.position.y, phy_zenvano_035.instance.dianbiao_DaoxianChild02.GetChild(1).transform.position.z);
            phy_zenvano_035.instance.jiazi02.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            phy_zenvano_035.instance.jiazi02.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);
            // The same rule holds here: y and z match the start position. The x range is -0.1 to
            // 0.15 for clip 01 and -0.15 to 0.15 for clip 02.
            phy_zenvano_035.instance.jiazi01.GetComponent<TCControler>().min = new Vector3(-0.1f, 0.097f, -0.262f);
            phy_zenvano_035.instance.jiazi01.GetComponent<TCControler>().max = new Vector3(0.15f, 0.097f, -0.262f);
            phy_zenvano_035.instance.jiazi02.GetComponent<TCControler>().min = new Vector3(-0.15f, 0.104f, -0.262f);
            phy_zenvano_035.instance.jiazi02.GetComponent<TCControler>().max = new Vector3(0.15f, 0.104f, -0.262f);
        }

        Lab3D.UpdatePlayerAndPlayerControl();
        phy_zenvano_035.instance.fenbuPC.UpOrDown = 1;
        // The gear is set to OFF before UpdateData runs. The dial counters below are zeroed only
        // after that call.
        phy_zenvano_035.instance.xuanNiuGear = phy_zenvano_035.XuanNiuGear.OFF;
        phy_zenvano_035.instance.UpdateData();
        // The step counter and the text object are cleared for every fenbu value, not only for the
        // four handled cases.
        phy_zenvano_035.instance.buzhouNum = 0;
        phy_zenvano_035.instance.text.SetActive(false);
        phy_zenvano_035.instance.isClose01 = false;
        phy_zenvano_035.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
        phy_zenvano_035.instance.jiazi01Num = 0;
        phy_zenvano_035.instance.jiazi02Num = 0;
        // Each dial's rotation and its numX counter are reset together, so the displayed angle and
        // the stored count both start at 0.
        phy_zenvano_035.instance.X0.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_zenvano_035.instance.X1.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_zenvano_035.instance.X10.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_zenvano_035.instance.X100.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_zenvano_035.instance.X1000.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_zenvano_035.instance.numX0 = 0;
        phy_zenvano_035.instance.numX1 = 0;
        phy_zenvano_035.instance.numX10 = 0;
        phy_zenvano_035.instance.numX100 = 0;
        phy_zenvano_035.instance.numX1000 = 0;
        // Started last, so its delayed refresh sees the final clip positions and min and max
        // values from above.
        StartCoroutine(TCCRefush());
    }

    /// <summary>
    /// Started only from the four switch cases. It reads fenbu after the wait, so it rebuilds the
    /// meshes for the value at that moment. Steps 0 and 1 rebuild their own root's even children
    /// plus daoxian's child 0. Step 3 rebuilds only the dianbiao_Daoxian wires.
    /// </summary>
    IEnumerator DelayRefush()
    {
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the rest never runs. The
        // delay lets the active-state and position changes made above take effect before the
        // meshes are rebuilt.
        yield return new WaitForSeconds(0.01f);
        if (phy_zenvano_035.instance.fenbu == 0)
        {
            stepOne.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            stepOne.transform.GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
            daoxian.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        if (phy_zenvano_035.instance.fenbu == 1)
        {
            stepTwo.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            stepTwo.transform.GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
            stepTwo.transform.GetChild(4).GetComponent<SplinePathMeshBuilder>().Refresh();
            stepTwo.transform.GetChild(6).GetComponent<SplinePathMeshBuilder>().Refresh();
            daoxian.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        // The if/else mirrors the clip layout choice: step 2 rebuilds children 8 and 10, and every
        // other value rebuilds children 0 and 2.
        if (phy_zenvano_035.instance.fenbu == 2)
        {
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(8).GetComponent<SplinePathMeshBuilder>().Refresh();
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(10).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        else
        {
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            phy_zenvano_035.instance.dianbiao_Daoxian.transform.GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    /// <summary>
    /// Waits the same 0.01 s before calling Refresh on each clip's TCControler, so the controllers
    /// read the positions and limits set in OnRefushScence.
    /// </summary>
    IEnumerator TCCRefush()
    {
        yield return new WaitForSeconds(0.01f);
        phy_zenvano_035.instance.jiazi01.GetComponent<TCControler>().Refresh();
        phy_zenvano_035.instance.jiazi02.GetComponent<TCControler>().Refresh();
    }
}
