/*
 * Turns the shared phy_zenvano_040 state into what the scene shows. Update polls two switch
 * sliders every frame. While both read 1, it picks one current arrow, one force arrow and a hand
 * rotation from isCiJi and isDianJi. The button handlers flip those flags, rotate the magnet, swap
 * the zheng/fu pairs and toggle a local hide flag that Update respects. Swapping the current while
 * isMove is set turns kaiguan1 and vrkaiguan off, and WairtSecond turns them back on 0.4 s later.
 * Refresh rebuilds the zheng/fu meshes 0.05 s after they are shown or swapped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the conductor demo from the shared phy_zenvano_040 state: shows current, force and hand only
/// while both switches are on, and keeps the current/force arrows and hand pose matched to magnet
/// orientation (isCiJi) and current direction (isDianJi).
/// </summary>
public class phy_zenvano_040_Button : MonoBehaviour
{
    /// <summary>
    /// The 01 pair is shown while isDianJi is false and the 02 pair while it is true. Each of the
    /// four needs a first child carrying a SplinePathMeshBuilder for Refresh.
    /// </summary>
    public GameObject zheng01;
    public GameObject fu01;
    public GameObject zheng02;
    public GameObject fu02;
    public GameObject citie;
    public GameObject dianchangLine;
    public GameObject dianliufangxiang;
    public GameObject dianliu01Line;
    public GameObject dianliu02Line;
    public GameObject hand;
    public GameObject forceLine;
    public GameObject force01Line;
    public GameObject force02Line;
    public GameObject showText;
    public GameObject showText_Vr;
    public GameObject jiaZi01;
    public GameObject jiaZi02;
    /// <summary>
    /// 0 means the displays are shown and 1 means the user hid them. Only Start and
    /// OnShowButtonCLick write it.
    /// </summary>
    int linesHidden;
	// Use this for initialization
	void Start () {
        linesHidden = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // Sets the physics step to 0.02 s, which is 50 fixed updates per second, and does so again
        // on every frame.
        Time.fixedDeltaTime = 0.02f;
        // This is an exact float comparison, so both sliders must sit at 1. Any other value,
        // including one only partly dragged, takes the else branch and hides the displays.
        if (phy_zenvano_040.instance.kaiguan1.GetComponent<Slider>().value == 1 && phy_zenvano_040.instance.kaiguanD1.GetComponent<Slider>().value == 1)
        {
            // Skipped while linesHidden is 1, so a hidden display is not re-shown each frame.
            if (linesHidden == 0)
            {
                dianliufangxiang.SetActive(true);
                hand.SetActive(true);
                forceLine.SetActive(true);
                // Keeps the force arrow on the current-direction marker for as long as the
                // displays are shown.
                forceLine.transform.position = dianliufangxiang.transform.position;
            }
            // Each of the four cases chooses one arrow from each pair and a hand rotation. For
            // example, isCiJi true with isDianJi true shows dianliu02Line and force01Line and
            // turns the hand to (0, 180, 180).
            if (phy_zenvano_040.instance.isCiJi)
            {
                if (phy_zenvano_040.instance.isDianJi)
                {
                    dianliu01Line.SetActive(false);
                    dianliu02Line.SetActive(true);
                    force01Line.SetActive(true);
                    force02Line.SetActive(false);
                    // Re-applies the hide flag, so the hand stays off while linesHidden is 1.
                    hand.SetActive(linesHidden == 0);
                    hand.transform.eulerAngles = new Vector3(0, 180, 180);
                }
                else
                {
                    dianliu01Line.SetActive(true);
                    dianliu02Line.SetActive(false);
                    force01Line.SetActive(false);
                    force02Line.SetActive(true);
                    hand.SetActive(linesHidden == 0);
                    hand.transform.eulerAngles = new Vector3(0, 0, 180);
                }
            }
            else
            {
                if (phy_zenvano_040.instance.isDianJi)
                {
                    dianliu01Line.SetActive(false);
                    dianliu02Line.SetActive(true);
                    force01Line.SetActive(false);
                    force02Line.SetActive(true);
                    hand.SetActive(linesHidden == 0);
                    hand.transform.eulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    dianliu01Line.SetActive(true);
                    dianliu02Line.SetActive(false);
                    force01Line.SetActive(true);
                    force02Line.SetActive(false);
                    hand.SetActive(linesHidden == 0);
                    hand.transform.eulerAngles = new Vector3(0, 0, 0);
                }
            }
        }
        else
        {
            // Runs on every frame while either switch is not at 1.
            dianliufangxiang.SetActive(false);
            hand.SetActive(false);
            forceLine.SetActive(false);
        }
    }
    /// <summary>
    /// Toggles isCiJi and gives the magnet the matching rotation: (180, 180, 0) for true and (0,
    /// 180, 0) for false.
    /// </summary>
    public void OnRotateButtonClick()
    {
        
        if (phy_zenvano_040.instance.isCiJi)
        {
            citie.transform.eulerAngles = new Vector3(0, 180, 0);
            phy_zenvano_040.instance.isCiJi = false;
        }
        else
        {
            citie.transform.eulerAngles = new Vector3(180, 180, 0);

            phy_zenvano_040.instance.isCiJi = true;
        }
        if (phy_zenvano_040.instance.isMove)
        {
            phy_zenvano_040.instance.isMoveWays = true;
        }
    }

    public void OnExchangeButtonClick()
    {
        // Turns both switch sliders off first, so Update keeps the displays hidden until the
        // sliders are back at 1. Speed and isShake are cleared as well.
        phy_zenvano_040.instance.kaiguan1.GetComponent<Slider>().value = 0;
        phy_zenvano_040.instance.vrkaiguan.GetComponent<Slider>().value = 0;
        dianliufangxiang.SetActive(false);
        hand.SetActive(false);
        forceLine.SetActive(false);
        phy_zenvano_040.instance.speed = 0;
        phy_zenvano_040.instance.isShake = false;
        // Flips isDianJi and shows the zheng/fu pair for the new direction.
        if (phy_zenvano_040.instance.isDianJi)
        {
            zheng01.SetActive(true);
            fu01.SetActive(true);
            zheng02.SetActive(false);
            fu02.SetActive(false);
            phy_zenvano_040.instance.isDianJi = false;
            if (phy_zenvano_040.instance.isMove)
            {
                // After the flip, t becomes 1 exactly when isCiJi and the new isDianJi differ, and
                // 0 otherwise. For example, isDianJi going from true to false with isCiJi true
                // gives t = 1.
                if (phy_zenvano_040.instance.isCiJi)
                {
                    phy_zenvano_040.instance.t = 1;
                }
                else
                {
                    phy_zenvano_040.instance.t = 0;
                }
                // Turns the sliders back on after 0.4 s. Without isMove they stay off until the
                // user turns them on.
                StartCoroutine(WairtSecond());
            }
        }
        else 
        {
            zheng01.SetActive(false);
            fu01.SetActive(false);
            zheng02.SetActive(true);
            fu02.SetActive(true);
            phy_zenvano_040.instance.isDianJi = true;
            if (phy_zenvano_040.instance.isMove)
            {
                if (phy_zenvano_040.instance.isCiJi)
                {
                    phy_zenvano_040.instance.t = 0;
                }
                else
                {
                    phy_zenvano_040.instance.t = 1;
                }
                StartCoroutine(WairtSecond());
            }
        }
        // Started in every case, and it completes before WairtSecond because of its 0.05 s delay
        // against 0.4 s.
        StartCoroutine(Refresh());
    }
    public void OnShowButtonCLick()
    {
        // The label names what the next click will do. Hiding writes the show text and showing
        // writes the hide text, on both the normal and VR labels.
        if (linesHidden == 0)
        {
            showText.GetComponentInChildren<Text>().text = Lab3D.languagesDic[MultiLanguageTitle.SHOW_MAGNETIC_LINE]; 
			showText_Vr.GetComponentInChildren<Text> ().text = Lab3D.languagesDic [MultiLanguageTitle.SHOW_MAGNETIC_LINE];
            dianchangLine.SetActive(false);
            dianliufangxiang.SetActive(false);
            hand.SetActive(false);
            forceLine.SetActive(false);
            linesHidden = 1;
        }
        else
        {
            showText.GetComponentInChildren<Text>().text = Lab3D.languagesDic[MultiLanguageTitle.HIDE_MAGNETIC_LINE]; 
			showText_Vr.GetComponentInChildren<Text> ().text = Lab3D.languagesDic [MultiLanguageTitle.HIDE_MAGNETIC_LINE];
            dianchangLine.SetActive(true);
            // These objects are turned on even while a switch is off. In that case Update turns
            // them off again on the next frame.
            dianliufangxiang.SetActive(true);
            hand.SetActive(true);
            forceLine.SetActive(true);
            linesHidden = 0;
        }
    }
    public void OnHideLine()
    {
        // Does nothing unless jiaZi01 is active, so a repeated call changes nothing. Otherwise it
        // hides all four zheng/fu objects whatever the value of isDianJi.
        if (jiaZi01.activeSelf)
        {
            zheng01.SetActive(false);
            fu01.SetActive(false);
            zheng02.SetActive(false);
            fu02.SetActive(false);
            jiaZi01.SetActive(false);
            jiaZi02.SetActive(false);
        }
    }

    public void OnShowLine()
    {
        // Restores only the pair that matches isDianJi, the same choice OnExchangeButtonClick
        // makes.
        if (phy_zenvano_040.instance.isDianJi)
        {
            zheng01.SetActive(false);
            fu01.SetActive(false);
            zheng02.SetActive(true);
            fu02.SetActive(true);
        }
        else
        {
            zheng01.SetActive(true);
            fu01.SetActive(true);
            zheng02.SetActive(false);
            fu02.SetActive(false);
        }
        jiaZi01.SetActive(true);
        jiaZi02.SetActive(true);
        StartCoroutine(Refresh());
    }
    /// <summary>
    /// 电流变化方向
    /// </summary>
    /// <returns></returns>
    IEnumerator Refresh()
    {
        // The 0.05 s wait places the rebuild after the SetActive changes the caller has just made.
        yield return new WaitForSeconds(0.05f);
        // Each target needs a child at index 0 with a SplinePathMeshBuilder. Otherwise GetChild or
        // the Refresh call throws, and the objects after it are not rebuilt.
        zheng01.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        fu01.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        zheng02.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        fu02.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    IEnumerator WairtSecond()
    {
        // Runs 0.4 s after a current swap made while isMove was set.
        yield return new WaitForSeconds(0.4f);
        phy_zenvano_040.instance.kaiguan1.GetComponent<Slider>().value = 1;
        phy_zenvano_040.instance.vrkaiguan.GetComponent<Slider>().value = 1;
        // In this table, isCiJi and isDianJi both true gives dianliu01Line, force01Line and hand
        // (0, 0, 0). The hand is turned on without checking linesHidden. If kaiguanD1 also reads
        // 1, Update replaces these choices on the next frame with its own table.
        if (phy_zenvano_040.instance.isCiJi)
        {
            if (phy_zenvano_040.instance.isDianJi)
            {
                dianliu01Line.SetActive(true);
                dianliu02Line.SetActive(false);
                force01Line.SetActive(true);
                force02Line.SetActive(false);
                hand.SetActive(true);
                hand.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                dianliu01Line.SetActive(false);
                dianliu02Line.SetActive(true);
                force01Line.SetActive(false);
                force02Line.SetActive(true);
                hand.SetActive(true);
                hand.transform.eulerAngles = new Vector3(0, 180, 0);
            }
        }
        else
        {
            if (phy_zenvano_040.instance.isDianJi)
            {
                dianliu01Line.SetActive(true);
                dianliu02Line.SetActive(false);
                force01Line.SetActive(false);
                force02Line.SetActive(true);
                hand.SetActive(true);
                hand.transform.eulerAngles = new Vector3(0, 0, 180);
            }
            else
            {
                dianliu01Line.SetActive(false);
                dianliu02Line.SetActive(true);
                force01Line.SetActive(true);
                force02Line.SetActive(false);
                hand.SetActive(true);
                hand.transform.eulerAngles = new Vector3(0, 180, 180);
            }
        }
    }
}
