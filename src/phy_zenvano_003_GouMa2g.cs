/*
 * When a draggable object on layer 8 is released while no move is in progress, it handles the drop
 * once. If the object lies left of x 1.4, it parents it to its tray transform, adds it to a static
 * list and lays out every listed object. The static list and count are shared by all instances.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class phy_zenvano_003_GouMa2g : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 resetPos;

    public Transform gouMaTra;
    public static int gouMaNum;
    public static List<Transform> gouMaInTuoPan;

    // Use this for initialization
    void Start()
    {
        // Each instance's Start replaces the shared list and zeroes the count, so entries added
        // before the last Start runs are lost.
        gouMaInTuoPan = new List<Transform>();

        resetPos = transform.position;

        gouMaNum = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.layer == 8)//gouma
        {
            if (Lab3D.mouseState == 1)
            {
                if (phy_zenvano_003.instance.isMove == false)
                {
                    // Leaving layer 8 makes the outer check fail on later frames, so one release
                    // is handled once.
                    gameObject.layer = 0;

                    Lab3D.mouseState = 0;

                    ShowLine.IsResUse = true;

                    // An object released at x 1.4 or beyond is not placed, even though its layer
                    // and the mouse state were already reset.
                    if (transform.position.x < 1.4f)
                    {
                        transform.parent = gouMaTra;
                        gouMaInTuoPan.Add(transform);
                        phy_zenvano_003.instance.cishiNums.Add(gameObject);
                        // ChangeGouMaPos indexes the list up to this count, so the count must rise
                        // together with the list.
                        ++gouMaNum;

                        ChangeGouMaPos();
                    }
                }
            }
        }

    }


    public static void ChangeGouMaPos()
    {
        for (int i = 0; i < gouMaNum; i++)
        {
            // Each object is re-parented to its own tray first, so the localPosition values below
            // are relative to that tray.
            gouMaInTuoPan[i].parent = gouMaInTuoPan[i].GetComponent<phy_zenvano_003_GouMa2g>().gouMaTra;
        }

        // Layouts by count: one at the centre, two side by side 0.005 apart, three as two in front
        // and one behind. Counts above five keep their earlier positions.
        if (gouMaNum == 1)
        {
            gouMaInTuoPan[0].localPosition = Vector3.zero;
        }
        else if (gouMaNum == 2)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0f);
        }
        else if (gouMaNum == 3)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0.00225f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0.00225f);
            gouMaInTuoPan[2].localPosition = new Vector3(0, 0, -0.00225f);
        }
        else if (gouMaNum == 4)
        {
            gouMaInTuoPan[0].localPosition = new Vector3(-0.0025f, 0, 0.0025f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.0025f, 0, 0.0025f);
            gouMaInTuoPan[2].localPosition = new Vector3(-0.0025f, 0, -0.0025f);
            gouMaInTuoPan[3].localPosition = new Vector3(0.0025f, 0, -0.0025f);
        }
        else if (gouMaNum == 5)
        {
            // For five, the front row has three objects at x -0.005, 0 and 0.005 with z 0.00225.
            // The back row has two at x ±0.0025 with z -0.00225.
            gouMaInTuoPan[0].localPosition = new Vector3(0, 0, 0.00225f);
            gouMaInTuoPan[1].localPosition = new Vector3(0.005f, 0, 0.00225f);

            gouMaInTuoPan[2].localPosition = new Vector3(-0.005f, 0, 0.00225f);
            gouMaInTuoPan[3].localPosition = new Vector3(0.0025f, 0, -0.00225f);

            gouMaInTuoPan[4].localPosition = new Vector3(-0.0025f, 0, -0.00225f);
        }
    }



}
