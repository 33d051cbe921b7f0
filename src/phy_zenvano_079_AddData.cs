/*
 * Checks a value typed into a table cell and, when a measurement is in progress, records it in the
 * shared length list and its derived columns. OnAddData reads the typed number and the row's
 * 1-based number from that row's first cell, then runs guard branches. With no measurement in
 * progress, or on a row other than the remembered one, it rewrites cells from
 * phy_zenvano_079.instance.lengths and shows a prompt; a non-positive value also shows a prompt.
 * Only a value passing every guard is stored and expanded into three columns, and then the scene
 * objects are reset.
 */
using System;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class phy_zenvano_079_AddData : MonoBehaviour
{
    public static phy_zenvano_079_AddData instance;

    void Start()
    {
        instance = this;
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void OnAddData(string s)
    {
        float v = 0;
        int row = 0;
        int rowNumber = 0;
        // A failed parse leaves v at 0, which the v <= 0 check below rejects.
        float.TryParse(transform.GetComponent<InputField>().text, out v);
        // The row number is read from the first cell of the same row and is 1-based;
        // rowNumber - 1 is the index into lengths.
        int.TryParse(transform.parent.parent.GetChild(0).GetChild(0).GetComponent<InputField>().text, out rowNumber);

        if (phy_zenvano_079.instance.isChiMove == false)
        {
            // For a row at or beyond the table's row count num, each nonzero stored length is
            // written back into column 1 of its row; with nothing stored yet, this cell is just
            // cleared.
            if (rowNumber - 1 >= phy_zenvano_079_TableData.instance.num)
            {
                if (phy_zenvano_079.instance.lengths.Count > 0)
                {
                    for (int h = 0; h < phy_zenvano_079.instance.lengths.Count; h++)
                    {
                        if (phy_zenvano_079.instance.lengths[h] == 0)
                        {
                            continue;
                        }
                        phy_zenvano_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(h).GetChild(1).GetChild(0).GetComponent<InputField>().text = phy_zenvano_079.instance.lengths[h].ToString();
                    }
                }
                else
                {
                    transform.GetComponent<InputField>().text = string.Empty;
                }
            }
            else if (phy_zenvano_079.instance.lengths[rowNumber - 1] == 0)
            {
                transform.GetComponent<InputField>().text = string.Empty;
            }
            else
            {
                transform.GetComponent<InputField>().text = phy_zenvano_079.instance.lengths[rowNumber - 1].ToString();
            }

            phy_zenvano_079.TiShiXianCeLiang();
            return;
        }

        // Only row remeberNum (0-based) may take a new value; for any other row the edit is undone
        // before the prompt.
        if (phy_zenvano_079.instance.remeberNum != rowNumber - 1)
        {
            if (phy_zenvano_079_TableData.instance.num <= rowNumber)
            {
                transform.GetComponent<InputField>().text = string.Empty;
            }
            else
            {
                for (row = 0; row < phy_zenvano_079_TableData.instance.num; row++)
                {
                    if (phy_zenvano_079.instance.lengths[row] == 0)
                    {
                        continue;
                    }
                    phy_zenvano_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(row).GetChild(1).GetChild(0).GetComponent<InputField>().text = phy_zenvano_079.instance.lengths[row].ToString();
                }
            }

            phy_zenvano_079.TiShiTianXieWeiZhiCuoWu();
            return;
        }

        if (v <= 0)
        {
            phy_zenvano_079.TiShiShuRuZhengQueXianChang();
            return;
        }

        phy_zenvano_079.instance.isCeliang = true;

        // Stores v by appending when numClears is empty, otherwise by overwriting index
        // numClears[0]; when lengths holds more than num + 1 entries nothing is stored, though the
        // row cells below are still written.
        if (phy_zenvano_079.instance.lengths.Count <= phy_zenvano_079_TableData.instance.num + 1)
        {
            if (phy_zenvano_079.instance.numClears.Count == 0)
            {
                phy_zenvano_079.instance.lengths.Add(v);
            }
            else
            {
                phy_zenvano_079.instance.lengths[phy_zenvano_079.instance.numClears[0]] = v;
            }
        }

        // Fills row remeberNum: column 1 gets v, column 2 gets v + 1 and column 4 its square root,
        // so v = 3 shows 3, 4 and 2.
        phy_zenvano_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_zenvano_079.instance.remeberNum).GetChild(1).GetChild(0).GetComponent<InputField>().text = v.ToString();
        phy_zenvano_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_zenvano_079.instance.remeberNum).GetChild(2).GetChild(0).GetComponent<InputField>().text = (v + 1).ToString();
        phy_zenvano_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_zenvano_079.instance.remeberNum).GetChild(4).GetChild(0).GetComponent<InputField>().text = Mathf.Sqrt(v + 1).ToString();

        if (phy_zenvano_079_TableData.instance.isTime == false)
        {
            phy_zenvano_079.TiShiXianChangGuDing();
        }

        // Ends the measuring state: gangzhichi returns to a fixed position and rotation, and the
        // SphereCollider on smallBallDir is switched back on.
        phy_zenvano_079.instance.isChiMove = false;
        phy_zenvano_079.instance.gangzhichi.transform.position = new Vector3(-1.26f, 0.004f, 0.01f);
        phy_zenvano_079.instance.gangzhichi.transform.eulerAngles = new Vector3(180, -90, 0);
        phy_zenvano_079.instance.smallBallDir.GetComponent<SphereCollider>().enabled = true;
        phy_zenvano_079_TableData.instance.isLength = true;
    }
}
