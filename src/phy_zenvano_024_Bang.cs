/*
 * Drives a rod that is charged by rubbing and shows up to three charge markers, the children of
 * dianHe. Start hides all markers, and the methods named MoCa and DianHe switch the collider and
 * markers on and off. Entering the MoCaKouPanDian trigger plays the animation and counts a rub
 * once; the count opens again only after the JinXiKouPanZi trigger, which also sets the linked
 * yanDianQi's contact flag. EndMoCa marks the rod charged and moves the scene from step 1 to step
 * 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_024_Bang : MonoBehaviour
{
    /// <summary>
    /// 代电
    /// </summary>
    public bool doesDaiDian;
    public Transform dianHe;
    public int curIndex;
    /// <summary>
    /// 电荷移动
    /// </summary>
    public bool doesDianHeMove;

    private bool isMoving;

    public phy_zenvano_024_YanDianQi yanDianQi;

    private Animation am;

    private Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        //初始化电荷数量

        for (int i = 0; i < dianHe.childCount; i++)
        {
            dianHe.GetChild(i).gameObject.SetActive(false);
        }

        doesDaiDian = false;
        curIndex = 0;
        doesDianHeMove = true;
        isMoving = false;
        am = GetComponent<Animation>();
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // While mouseState equals 1 and the rod is on layer 8 it counts as held; the frame that
        // stops, its layer resets to 0 and ShowLine.UseObj is cleared, only once.
        if (Lab3D.mouseState == 1 && this.gameObject.layer == 8)
        {
            isMoving = true;
        }
        else if (isMoving)
        {
            isMoving = false;
            this.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    private void FixedUpdate()
    {
        // Clears velocity each physics step so contacts cannot push the rod away from where it was
        // placed.
        rb.velocity = Vector3.zero;
    }

    /// <summary>
    /// Leaves only child 0 visible; dianHe needs at least three children.
    /// </summary>
    public void QuDian()
    {
        dianHe.GetChild(0).gameObject.SetActive(true);
        dianHe.GetChild(1).gameObject.SetActive(false);
        dianHe.GetChild(2).gameObject.SetActive(false);
    }

    public void StartMoCa()
    {
        transform.Find("XuXian").gameObject.SetActive(false);
        // Collider is off for the whole rub, so no trigger fires until EndMoCa turns it back on.
        transform.GetComponent<Collider>().enabled = false;
    }

    public void EndMoCa()
    {
        transform.GetComponent<Collider>().enabled = true;
        doesDaiDian = true;
        if (phy_zenvano_024.instance.step == phy_zenvano_024.Step.step1)
        {
            phy_zenvano_024.instance.StartStep2();
        }
    }

    /// <summary>
    /// ShowDianHe1 to 3 reveal children 2, 1 and 0 in that order.
    /// </summary>
    public void ShowDianHe1()
    {
        dianHe.GetChild(2).gameObject.SetActive(true);
    }
    public void ShowDianHe2()
    {
        dianHe.GetChild(1).gameObject.SetActive(true);
    }
    public void ShowDianHe3()
    {
        dianHe.GetChild(0).gameObject.SetActive(true);
    }

    public void DianHeQingLing()
    {
        doesDaiDian = false;
        dianHe.GetChild(0).gameObject.SetActive(false);
        dianHe.GetChild(2).gameObject.SetActive(false);
        dianHe.GetChild(1).gameObject.SetActive(false);
        yanDianQi.BangQingChuDianHe();
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "MoCaKouPanDian")
        {
            am.Play();
            // Counts one rub per entry: entering twice gives curIndex 1; touching JinXiKouPanZi
            // and entering again gives 2.
            if (doesDianHeMove)
            {
                doesDianHeMove = false;
                curIndex++;
                yanDianQi.curIndex = 1;
            }
        }
        else if (other.name == "JinXiKouPanZi")
        {
            yanDianQi.doesJieChu = true;
            doesDianHeMove = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "JinXiKouPanZi")
        {
            yanDianQi.doesJieChu = false;
        }
    }
}
