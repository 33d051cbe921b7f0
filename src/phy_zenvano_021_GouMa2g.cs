/*
 * Drops weights into a tray: an instance released on layer 8 under the conditions below parents
 * itself to its gouMaTra, joins a list shared by all instances and adds 0.002 to the mass.
 * gouMaNum and gouMaInTuoPan are static, so Start on any instance resets them for all, and they
 * must grow together because ChangeGouMaPos indexes the list by the count.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class phy_zenvano_021_GouMa2g : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 resetPos;
    public Transform gouMaTra;
    public static int gouMaNum;
    public static List<Transform> gouMaInTuoPan;

    // Use this for initialization
    void Start()
    {
        gouMaInTuoPan = new List<Transform>();
        resetPos = this.transform.position;
        gouMaNum = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(gameObject.layer==8)
        {
            if(Lab3D.mouseState == 1 && !Instance021.instance._phy_zenvano_021.TheCarMove)
            {
                // Clearing the mouse state consumes the release, so later Update calls in the same
                // frame do not handle it again.
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;
                Vector3 posVector3 = transform.position;
                // Only a weight not yet in the tray, released left of x 1.4 while the balance flag
                // is set, is added; anything else stays where it was dropped.
                if(posVector3.x < 1.4f && Instance021.instance._phy_zenvano_021.isBalance && !gouMaInTuoPan.Contains(transform))
                {
                    transform.parent = gouMaTra;
                    gouMaNum = gouMaNum + 1;
                    gouMaInTuoPan.Add(transform);
                    ChangeGouMaPos();
                    Instance021.instance._phy_zenvano_021.GoMaMass = Instance021.instance._phy_zenvano_021.GoMaMass+0.002f;
                }
            }
        }
    }

    /// <summary>
    /// Lays the tray out by count: two sit 0.005 apart in x, three form a row of two with one
    /// behind, four a 2 by 2 grid and five a row of three in front of two. Above five the weights
    /// are reparented but keep their local positions.
    /// </summary>
    public static void ChangeGouMaPos()
    {
        for(int index = 0; index < gouMaNum; index++)
        {
            // Each weight is reparented to its own gouMaTra first, since the positions below are
            // local to that parent.
            gouMaInTuoPan[index].parent = gouMaInTuoPan[index].GetComponent<phy_zenvano_021_GouMa2g>().gouMaTra;
        }

        if(gouMaNum == 1)
        {
            gouMaInTuoPan[0].localPosition = Vector3.zero;
        }
        else if(gouMaNum == 2)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f,0.0f,0.0f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f,0.0f,0.0f);
        }
        else if(gouMaNum == 3)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f,0.0f,0.00225f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f,0.0f,0.00225f);
            gouMaInTuoPan[2].localPosition = new Vector3(0.0f,0.0f,-0.00225f);
        }
        else if(gouMaNum == 4)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f,0.0f,0.0025f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f,0.0f,0.0025f);
            gouMaInTuoPan[2].localPosition = new Vector3(-0.0025f,0.0f,-0.0025f);
            gouMaInTuoPan[3].localPosition = new Vector3(0.0025f,0.0f,-0.0025f);
        }
        else if(gouMaNum == 5)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(0.0f,0.0f,0.00225f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.005f,0.0f,0.00225f);
            gouMaInTuoPan[2].localPosition = new Vector3(-0.005f,0.0f,0.00225f);
            gouMaInTuoPan[3].localPosition = new Vector3(0.0025f,0.0f,-0.00225f);
            gouMaInTuoPan[4].localPosition = new Vector3(-0.0025f,0.0f,-0.00225f);
        }
    }
}
