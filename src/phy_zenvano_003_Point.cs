/*
 * Handles clicks on one sample point of a measured trace and keeps the shared selection and timing
 * data on phy_zenvano_003.instance in step. While isNext is set, a click toggles the point into
 * chosePoints, up to 10 points, and recolours it red or black. Each frame the active labels are
 * renumbered into putNums. timesTable is then derived from putNums. While isdepend is set instead,
 * clicks toggle the point into celiangPoints and mark it green. A click is signalled by layer 8
 * plus Lab3D.mouseState == 1, and both are reset at the end of the frame.
 */
using UnityEngine;

public class phy_zenvano_003_Point : MonoBehaviour {
    public Material red;
    public Material black;
    public Material green;
    public int num = 0;
    public int num1 = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Layer 8 together with mouseState 1 is read as a click on this point, and selection
        // applies only while isNext is set.
        if (gameObject.layer == 8 && Lab3D.mouseState == 1 && phy_zenvano_003.instance.isNext)
        {
            // The x gap from points[0] is divided by 5 and rejected below 0.15. A gap of 0.5 gives
            // 0.1, so a prompt shows and the click is consumed here, returning before the reset at
            // the end.
            if ((transform.position.x - phy_zenvano_003.instance.points[0].transform.position.x) / 5f < 0.15f)
            {
                phy_zenvano_003.TiShiXuanQu15CMHouDeDian();
                gameObject.layer = 0;
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;
                return;
            }
            // The toggle runs only while fewer than 10 points are chosen. num holds this point's
            // state: 0 is unselected and 1 is selected.
            if (phy_zenvano_003.instance.chosePoints.Count < 10)
            {
                if (num == 0)
                {
                    // Each change assigns a fresh copy of the inspector material.
                    GetComponent<MeshRenderer>().material = new Material(red);
                    num = 1;
                    // The first child carries the TextMesh label, and its active state is what the
                    // numbering pass below counts as chosen.
                    transform.GetChild(0).gameObject.SetActive(true);
                    phy_zenvano_003.instance.chosePoints.Add(gameObject);
                }
                else if (num == 1)
                {
                    GetComponent<MeshRenderer>().material = new Material(black);
                    num = 0;
                    transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetChild(0).GetComponent<TextMesh>().text = string.Empty;
                    phy_zenvano_003.instance.chosePoints.Remove(gameObject);
                }
            }
        }
        // A click once 10 points are chosen falls through the toggle and shows the full-list
        // prompt instead.
        if (gameObject.layer == 8 && Lab3D.mouseState == 1 && phy_zenvano_003.instance.chosePoints.Count >= 10 && phy_zenvano_003.instance.isNext)
        {
            phy_zenvano_003.TiShiYiXuanMan();
        }
        // Labels are renumbered every frame in the order of points, not the order clicked. If
        // labels on points 3, 7 and 12 are active, they read 0, 1, 2 and putNums becomes [3, 7,
        // 12].
        if (phy_zenvano_003.instance.chosePoints.Count <= 10 && !phy_zenvano_003.instance.isdepend)
        {
            phy_zenvano_003.instance.putNums.Clear();
            int index = 0;
            for (int c = 0; c < phy_zenvano_003.instance.points.Count; c++)
            {
                if (phy_zenvano_003.instance.points[c].transform.GetChild(0).gameObject.activeSelf)
                {
                    phy_zenvano_003.instance.points[c].transform.GetChild(0).GetComponent<TextMesh>().text = index.ToString();
                    index++;
                    phy_zenvano_003.instance.putNums.Add(c);
                }
            }
        }
        // timesTable is rebuilt only when its count differs from putNums. Each entry is the index
        // gap from the first chosen point times 0.02, so [3, 7, 12] gives [0, 0.08, 0.18], and a
        // gap of exactly 5 is written as 0.1.
        if (phy_zenvano_003.instance.timesTable.Count != phy_zenvano_003.instance.putNums.Count)
        {
            phy_zenvano_003.instance.timesTable.Clear();
            int i = 0;
            while(i<phy_zenvano_003.instance.putNums.Count)
            {
                if (phy_zenvano_003.instance.putNums[i] - phy_zenvano_003.instance.putNums[0] == 5)
                {
                    phy_zenvano_003.instance.timesTable.Add(0.1f * 1);
                }
                else
                {
                    phy_zenvano_003.instance.timesTable.Add((phy_zenvano_003.instance.putNums[i] - phy_zenvano_003.instance.putNums[0]) * 0.02f);
                }
                i++;
            }
        }
        // In the measuring phase (isdepend set, isNext clear, celiangN under 10), a click toggles
        // num1 and this point's membership in celiangPoints.
        if (gameObject.layer == 8 && Lab3D.mouseState == 1 && phy_zenvano_003.instance.isdepend && !phy_zenvano_003.instance.isNext && phy_zenvano_003.instance.celiangN < 10)
        {
            if (num1 == 0)
            {
                GetComponent<MeshRenderer>().material = new Material(green);
                num1 = 1;
                phy_zenvano_003.instance.celiangPoints.Add(gameObject);
            }
            else if (num1 == 1)
            {
                // Unmarking restores red or black from num, so an earlier selection stays visible.
                if (num == 1)
                {
                    GetComponent<MeshRenderer>().material = new Material(red);
                }
                else
                {
                    GetComponent<MeshRenderer>().material = new Material(black);
                }
                phy_zenvano_003.instance.celiangPoints.Remove(gameObject);
                num1 = 0;
            }
        }
        // The click mark is cleared on any frame it is seen, so one click is handled once and
        // mouseState is handed back.
        if (gameObject.layer == 8)
        {
            gameObject.layer = 0;
            if (Lab3D.mouseState == 1)
            {
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;
            }
        }
	}
}
