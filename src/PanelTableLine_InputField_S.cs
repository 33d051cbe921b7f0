/*
 * Ends the edit of one table cell: text that parses as a float is stored at iRow/iCol in the
 * table, copied to the cell's text object, and the table is flagged as changed. The field destroys
 * itself on every path, so its creator must fill in all the fields before editing ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTableLine_InputField_S : MonoBehaviour {
    public GameObject gmeTableLine = null;
    public int iRow;
    public int iCol;
    public LabObjectTable labObjTable;
    public GameObject gmeTextData;
    public string strOld = "";

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

	}

    public void OnPointDown()
    {
      Lab3D.isMouseCtrlButton = true;

    }
    public void OnEndEdit()
    {
        float fTemp;

      // Escape pressed in the frame that editing ends drops the edit without touching the table.
      if(Input.GetKeyDown(KeyCode.Escape))
      {
        print("确认修改数据，暂时没有保存记录-字符串赋值");
        Destroy(this.gameObject);
        return;//return;is needed,except,return then error because be destroyed before accessing this
      }

        if (this.gameObject.GetComponent<InputField>().text == strOld)
        {
            Destroy(this.gameObject);
            return;
        }

        // Text that is not a number shows a message box and leaves the record unchanged.
        if (!float.TryParse(this.gameObject.GetComponent<InputField>().text, out fTemp) )
        {
            Lab3D.ShowMessageBox("赋值错误", "请输入数值", 0, this.gameObject.GetComponent<InputField>());
            Destroy(this.gameObject);
            return;
        }

       labObjTable.columns[iCol].recordDatas[iRow].fData = fTemp;

        gmeTextData.GetComponent<Text>().text = this.gameObject.GetComponent<InputField>().text;
        strOld = gmeTextData.GetComponent<Text>().text;

        labObjTable.isChanged = true;
        Destroy(this.gameObject);
    }
}
