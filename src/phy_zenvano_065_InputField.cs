/*
 * Handles end-of-edit on one cell of a data-entry table. The cell checks its number and writes a
 * derived value into a neighbouring column. Once both cells of its row hold text, it stores the
 * row as a point in curve 0 of the shared chart. Rows are matched across columns by the sibling
 * index of the cell's parent, and columns are found by child index under panelBody. After a point
 * changes, the main experiment object recomputes its measurement count and good data, and the
 * curve table is redrawn.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class phy_zenvano_065_InputField : MonoBehaviour
{
    /// <summary>
    /// Static, so all cells share one table root; each Awake overwrites it with that cell's
    /// great-grandparent.
    /// </summary>
    public static Transform panelBody;

    private void Awake()
    {
        panelBody = transform.parent.parent.parent;
    }

    // Use this for initialization
    void Start () {
        transform.GetComponent<InputField>().onEndEdit.AddListener(OnEndEdit);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 输入框 结束编辑
    /// </summary>
    /// <param name="s"></param>
    public void OnEndEdit(string s)
    {
        // Empty, zero and negative entries leave the cell empty and store nothing.
        if (transform.GetComponent<InputField>().text == string.Empty)
        {
            transform.GetComponent<InputField>().text = string.Empty;
            return;
        }

        // Text that is not a number makes float.Parse throw here, before anything is written.
        if (float.Parse(transform.GetComponent<InputField>().text) <= 0)
        {
            transform.GetComponent<InputField>().text = string.Empty;
            return;
        }

        if (transform.GetComponent<InputField>().text != string.Empty)
        {
            // The column is chosen by the name of the cell's grandparent.
            if (transform.parent.parent.name == "数据Y输入框")
            {
                // Writes the reciprocal, to six decimals, into the same row of child 4; for
                // example, entering 4 shows 0.250000.
                panelBody.GetChild(4).GetChild(transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text = string.Format("{0:F6}", (1 / float.Parse(transform.GetComponent<InputField>().text)));
                // A point is stored only once the paired cell in child 5 of the same row has text.
                if (panelBody.GetChild(5).GetChild(transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text != string.Empty)
                {
                    //InputField 索引是包含在 Padding内的，所以此处 索引-1
                    if (phy_zenvano_065.instance.isPV)
                        phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[transform.parent.GetSiblingIndex() - 1].fDataX = float.Parse(transform.GetComponent<InputField>().text);
                    else
                        phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[transform.parent.GetSiblingIndex() - 1].fDataX = 1 / float.Parse(transform.GetComponent<InputField>().text);
                    // With isPV set, x is the entered value, otherwise its reciprocal; y always
                    // comes from child 5. A cell whose parent has sibling index 3 writes
                    // curveDatas[2].
                    phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[transform.parent.GetSiblingIndex() - 1].fDataY = float.Parse(panelBody.GetChild(5).GetChild(transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text);
                    // Called after both coordinates are set, so the recomputation sees the
                    // complete point.
                    phy_zenvano_065.instance.UpdateCeLiangNum();
                    phy_zenvano_065.instance.UpdateGoodData();
                }
            }
            else if (transform.parent.parent.name == "数据X输入框")
            {
                // Mirrors the branch above: this cell supplies y, and child 3 of the same row
                // supplies x, inverted when isPV is false.
                if (panelBody.GetChild(3).GetChild(transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text != string.Empty)
                {
                    if (phy_zenvano_065.instance.isPV)
                        phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[transform.parent.GetSiblingIndex() - 1].fDataX = float.Parse(panelBody.GetChild(3).GetChild(transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text);
                    else
                        phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[transform.parent.GetSiblingIndex() - 1].fDataX = 1 / float.Parse(panelBody.GetChild(3).GetChild(transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text);
                    phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[transform.parent.GetSiblingIndex() - 1].fDataY = float.Parse(transform.GetComponent<InputField>().text);
                    phy_zenvano_065.instance.UpdateCeLiangNum();
                    phy_zenvano_065.instance.UpdateGoodData();
                }
            }

            // Runs for every accepted positive entry, even when no point was stored.
            phy_zenvano_065_DataSetting.instance.panelSetting.ReFreshCurveTable();
        }
    }
}
