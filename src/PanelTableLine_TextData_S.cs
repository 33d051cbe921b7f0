/*
 * Clicking a cell's text selects its row and places an input field over the text. The field is
 * prefilled and given the cell's row, column, table and text object, so it can write the value
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTableLine_TextData_S : MonoBehaviour {
    public GameObject gmeTableLine = null;
    public int iRow;
    public int iCol;
    public LabObjectTable labObjTable;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
		
	}

    public void OnPointDown()
    {
        Lab3D.isMouseCtrlButton = true;

        // The selection is cleared through the content object before this row is marked.
        gmeTableLine.GetComponent<PanelTableObjectLine_S>().gmeContent.GetComponent<_PanelTableObject_S>().SelectNull();
        gmeTableLine.GetComponent<PanelTableObjectLine_S>().isSelected = true;

        GameObject gmeNew = GameObject.Instantiate(Resources.Load("PanelTableCellData_InputField"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        gmeNew.GetComponent<InputField>().text = this.gameObject.GetComponent<Text>().text;

        RectTransform rctNew = gmeNew.GetComponent<RectTransform>();

        gmeNew.name = "InputField";
        // With worldPositionStays false, the field is laid out in the row's local space, 2 units
        // right of the text: text at (100, -5) puts the field at (102, -5).
        gmeNew.transform.SetParent(gmeTableLine.transform, false);
        rctNew.anchoredPosition = new Vector2(this.gameObject.GetComponent<RectTransform>().anchoredPosition.x + 2, this.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
        gmeNew.transform.localScale = new Vector3(1, 1, 1);
        gmeNew.GetComponent<PanelTableLine_InputField_S>().gmeTableLine = gmeTableLine;

        
        gmeNew.GetComponent<PanelTableLine_InputField_S>().iRow = iRow;
        gmeNew.GetComponent<PanelTableLine_InputField_S>().iCol = iCol;

        gmeNew.GetComponent<PanelTableLine_InputField_S>().gmeTextData = this.gameObject;
        // strOld matches the prefilled text, so ending the edit with no change only removes the
        // field.
        gmeNew.GetComponent<PanelTableLine_InputField_S>().strOld = this.gameObject.GetComponent<Text>().text;

        gmeNew.GetComponent<PanelTableLine_InputField_S>().labObjTable = this.labObjTable;

        gmeNew.GetComponent<InputField>().ActivateInputField();



    }


}
