/*
 * Drops a small hook weight onto a tray when the mouse is released and lays out every weight on
 * the tray in a fixed pattern. Each instance keeps its own tray parent, while the count and list
 * of tray weights are static and shared by all instances. Each instance's Start clears that shared
 * count and list.
 */
using zSpace.Core;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_zenvano_012_GouMa2g : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 resetPos;
    public Transform gouMaTra;
    public static int gouMaNum = 0;
    //记录小钩码放置在托盘中
    public static List<Transform> gouMaInTuoPan;

    private void Start()
    {
        resetPos = transform.position;
        gouMaNum = 0;
        //托盘钩码放置容器初始化
        gouMaInTuoPan = new List<Transform>();
    }

    private void Update()
    {
        // Only objects on layer 8 react to a release.
        if (gameObject.layer != 8)
        {
            return;
        }
        if (Lab3D.mouseState == MouseState.Up)
        {
            // The release is handled only while the car has zero velocity and the position-change
            // flag is set.
            if (phy_zenvano_012.instance.carRigid.velocity == Vector3.zero
                && phy_zenvano_012.instance.isChangeGouMa20Pos)
            {
                // Setting the state to None consumes the release, so later checks in this or other
                // instances during the same frame see no pending release.
                Lab3D.mouseState = MouseState.None;
                //显示直线
                ShowLine.IsResUse = true;
                //小钩码放置在托盘中
                if (transform.position.x < 1.4f && !gouMaInTuoPan.Contains(transform))
                {
                    // Reached only when x is below 1.4 and the weight is not already listed, so
                    // releasing it again does not count it twice.
                    transform.parent = gouMaTra;
                    //增加小钩码的数量
                    gouMaNum++;
                    //记录托盘钩码的数量
                    gouMaInTuoPan.Add(transform);
                    //调整钩码的位置
                    ChangeGouMaPos();
                }
            }
        }
    }

    /// <summary>
    /// 改变钩码位置
    /// </summary>
    public static void ChangeGouMaPos()
    {
        // Re-parenting to each weight's own tray makes the local positions below relative to that
        // tray; it needs at least gouMaNum entries in the list.
        for (int i = 0; i < gouMaNum; i++)
        {
            gouMaInTuoPan[i].parent = gouMaInTuoPan[i].GetComponent<phy_zenvano_012_GouMa2g>().gouMaTra;
        }
        // A count of 0 or above 5 matches no case and leaves positions as they are. With 4
        // weights, they form a 2x2 grid at ±0.0025 in x and z.
        switch (gouMaNum)
        {
            case 1:
                gouMaInTuoPan[0].localPosition = Vector3.zero;
                break;
            case 2:
                gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0f);
                gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0f);
                break;
            case 3:
                gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0.00225f);
                gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0.00225f);
                gouMaInTuoPan[2].localPosition = new Vector3(0, 0, -0.00225f);
                break;
            case 4:
                gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0.0025f);
                gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0.0025f);
                gouMaInTuoPan[2].localPosition = new Vector3(-0.0025f, 0, -0.0025f);
                gouMaInTuoPan[3].localPosition = new Vector3(0.0025f, 0, -0.0025f);
                break;
            // With 5 weights, three sit in a row at z 0.00225, spaced 0.005 apart, and two sit at
            // z -0.00225, x ±0.0025.
            case 5:
                gouMaInTuoPan[0].localPosition = new Vector3(0, 0, 0.00225f);
                gouMaInTuoPan[1].localPosition = new Vector3(0.005f, 0, 0.00225f);
                gouMaInTuoPan[2].localPosition = new Vector3(-0.005f, 0, 0.00225f);
                gouMaInTuoPan[3].localPosition = new Vector3(0.0025f, 0, -0.00225f);
                gouMaInTuoPan[4].localPosition = new Vector3(-0.0025f, 0, -0.00225f);
                break;

        }
    }
}
