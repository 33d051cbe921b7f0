/*
 * Checks a value typed into a measurement-table cell for the current point and, once that point
 * has both a distance and a time, computes its velocity. The handler is registered in Start and
 * runs when editing ends. It reads and writes shared state on phy_zenvano_001.instance: the
 * 1-based point number weiZhiDianNum, the distance, time and velocity arrays, and the dots under
 * dotTra. After a velocity is shown, the green dots are reset, the point's label is recoloured and
 * LockBiao1 is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_001_InputField : MonoBehaviour
{

    private Transform panelBody;
    // Start is called before the first frame update
    void Start()
    {
        // The velocity cell is later found by child position under this panel.
        panelBody = GameObject.Find("panelBody").transform;
        GetComponent<InputField>().onEndEdit.AddListener(OnEndEdit);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnEndEdit(string s)
    {
        // Any entry made before a measurement point has been chosen is discarded.
        if (!phy_zenvano_001.instance.isChooseCeLiangDian)
        {
            GetComponent<InputField>().text = string.Empty;
            return;
        }
        if (GetComponent<InputField>().text == string.Empty)
        {
            return;
        }
        //只有两个绿色点（正确区域）的数据才需要填写
        if (phy_zenvano_001_Dot.greenDotNum != 2)
        {
            GetComponent<InputField>().text = string.Empty;
            return;
        }
        // weiZhiDianNum is 1-based, and the cell's parent is named by the 0-based row. For
        // example, point 3 only accepts input from a parent named "2".
        int index = phy_zenvano_001.instance.weiZhiDianNum - 1;
        if (index.ToString() == transform.parent.name)
        {
            if (transform.parent.parent.name == "panelBody1")
            {
                // Expected distance is the gap between the two green dots, rounded to two
                // decimals. For example, x of 1.234 and 1.5 gives 0.266, which becomes 0.27. The
                // input is then accepted only within ±0.0005 of that, so "0.27" passes and "0.26"
                // fails.
                float length = Mathf.Abs(phy_zenvano_001.instance.greenDotPosX[1] - phy_zenvano_001.instance.greenDotPosX[0]);
                length = float.Parse(string.Format("{0:f2}", length));
                float inputDistance = float.Parse(GetComponent<InputField>().text);
                if (inputDistance < length - 0.0005f || inputDistance > length + 0.0005f)
                {
                    phy_zenvano_001.instance.WuChaTiShi();
                    GetComponent<InputField>().text = string.Empty;
                    // Zero marks the value as not yet entered, which stops the velocity step
                    // below.
                    phy_zenvano_001.instance.distance[phy_zenvano_001.instance.weiZhiDianNum - 1] = 0;
                }
                else
                {
                    phy_zenvano_001.instance.distance[phy_zenvano_001.instance.weiZhiDianNum - 1] = inputDistance;
                }
            }
            else if (transform.parent.parent.name == "panelBody2")
            {
                // Any later green index overwrites lastGreen, so it ends on the last green dot and
                // firstGreen stays on the first.
                int firstGreen = -1;
                int lastGreen = -1;
                for (int i = 0; i < phy_zenvano_001.instance.dotTra.childCount; i++)
                {
                    if (phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
                    {
                        if (firstGreen == -1)
                        {
                            firstGreen = i;
                        }
                        else
                        {
                            lastGreen = i;
                        }
                    }
                }
                // The time expected is 0.02 per dot gap. For example, green dots at children 3 and
                // 8 give 5 × 0.02 = 0.10.
                float d = 0.02f * (lastGreen - firstGreen);
                d = float.Parse(string.Format("{0:f2}", d));
                float time = float.Parse(GetComponent<InputField>().text);
                // Exact float comparison, so the typed text must parse to the same float as the
                // product computed here, rounded to two decimals.
                if (time == d)
                {
                    phy_zenvano_001.instance.time[phy_zenvano_001.instance.weiZhiDianNum - 1] = time;
                }
                else
                {
                    phy_zenvano_001.instance.DataErrorTiShi();
                    GetComponent<InputField>().text = string.Empty;
                    phy_zenvano_001.instance.time[phy_zenvano_001.instance.weiZhiDianNum - 1] = 0;
                }
            }
        }
        else
        {
            phy_zenvano_001.instance.WeiZhiErrorTiShi();
            GetComponent<InputField>().text = string.Empty;
        }

        // Velocity is only computed once both values are nonzero, which also keeps the division
        // below from dividing by zero.
        if (phy_zenvano_001.instance.time[phy_zenvano_001.instance.weiZhiDianNum - 1] == 0)
        {
            return;
        }
        if (phy_zenvano_001.instance.distance[phy_zenvano_001.instance.weiZhiDianNum - 1] == 0)
        {
            return;
        }
        phy_zenvano_001.instance.velocity[phy_zenvano_001.instance.weiZhiDianNum - 1] = phy_zenvano_001.instance.distance[phy_zenvano_001.instance.weiZhiDianNum - 1] / phy_zenvano_001.instance.time[phy_zenvano_001.instance.weiZhiDianNum - 1];
        // The row is picked with the 1-based number, unlike the arrays. For example, 0.27 / 0.10
        // shows "2.70".
        panelBody.GetChild(4).GetChild(phy_zenvano_001.instance.weiZhiDianNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:f2}", phy_zenvano_001.instance.velocity[phy_zenvano_001.instance.weiZhiDianNum - 1]);
        // No next-point prompt is shown once the point number reaches 6.
        if (phy_zenvano_001.instance.weiZhiDianNum < 6)
        {
            phy_zenvano_001.instance.ChooseNextCeLiangDianTiShi();
        }
        // Each green dot loses its green state and returns to the red material if flagged red,
        // otherwise to black.
        for (int i = 0; i < phy_zenvano_001.instance.dotTra.childCount; i++)
        {
            if (phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
            {
                phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen = false;
                if (phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed)
                {
                    phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().redMat;
                }
                else
                {
                    phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().mesh.material = phy_zenvano_001.instance.dotTra.GetChild(i).GetComponent<phy_zenvano_001_Dot>().blackMat;
                }
            }
        }
        // Only dots whose first child is active are counted. The text of the weiZhiDianNum-th such
        // label turns dark red; for point 2, that is the second visible label.
        int labelCount = 0;
        for (int j = 0; j < phy_zenvano_001.instance.dotTra.childCount; j++)
        {
            if (!phy_zenvano_001.instance.dotTra.GetChild(j).GetChild(0).gameObject.activeSelf)
            {
                continue;
            }
            labelCount++;
            if (labelCount == phy_zenvano_001.instance.weiZhiDianNum)
            {
                phy_zenvano_001.instance.dotTra.GetChild(j).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(0.3f, 0, 0);
            }
        }
        phy_zenvano_001.instance.LockBiao1();
    }
}
