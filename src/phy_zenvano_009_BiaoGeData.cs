/*
 * Keeps the values typed or recorded into an on-screen table in shared static arrays and pushes
 * them to a curve display. Start finds the table under the Canvas and builds three rows of seven
 * entries, each filled with -100000 as an unset marker. Every other method reads those statics, so
 * Start must run first. UpdateData and OnClickRecordButton write F and x into the row chosen by
 * dataNum, then ask phy_zenvano_009_QuXianSetting to redraw, for rows 0 and 1 only. The clear
 * methods wipe table text, reset a row and its curve points to the markers, or both.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_009_BiaoGeData : MonoBehaviour {
    /// <summary>
    /// Set in Start to whichever instance ran Start last; static so other scripts reach it without
    /// a reference.
    /// </summary>
    public static phy_zenvano_009_BiaoGeData instance;
    /// <summary>
    /// Indexed [dataNum][column]; -100000 in F or x means no value has been stored for that cell.
    /// </summary>
    public static phy_zenvano_009_BiaoGeData.myData[][] mydata;
    public static int[] goodData;
    /// <summary>
    /// Row of mydata that edits and records go to; Start sets it to 0 and nothing in this class
    /// changes it afterwards.
    /// </summary>
    public static int dataNum;
    public static Transform BiaoGeTra;
    public static Transform l0Text;
    public static float maxX;
    public static float maxF;
    public static float[] maxXEach;
    public static float[] maxFEach;
    /// <summary>
    /// Table body used by OnClickRecordButton; its children 3, 4 and 5 are the rows it writes, and
    /// child n+1 of a row is the cell for hangGouMaNum n.
    /// </summary>
    public Transform panelBody;

    private void Start() {
        // GameObject.Find needs this exact path to an active object; if it finds nothing,
        // .transform throws and the rest of Start does not run, leaving mydata null.
        phy_zenvano_009_BiaoGeData.BiaoGeTra = GameObject.Find("Canvas/l0BiaoGe").transform;
        phy_zenvano_009_BiaoGeData.instance = this;
        phy_zenvano_009_BiaoGeData.dataNum = 0;
        // Three rows of seven entries each, but only rows 0 and 1 are ever redrawn or reset by the
        // methods below.
        phy_zenvano_009_BiaoGeData.mydata = new myData[ 3][];

        // Each entry gets the -100000 marker so an untouched cell can be told apart from a real 0.
        phy_zenvano_009_BiaoGeData.mydata[0] = new myData[ 7];
        for (int i = 0; i < phy_zenvano_009_BiaoGeData.mydata[0].Length; i++) {
            phy_zenvano_009_BiaoGeData.mydata[0][i] = new phy_zenvano_009_BiaoGeData.myData();
            phy_zenvano_009_BiaoGeData.mydata[0][i].F = -100000;
            phy_zenvano_009_BiaoGeData.mydata[0][i].x = -100000;
            phy_zenvano_009_BiaoGeData.mydata[0][i].isGoodData = false;
        }

        phy_zenvano_009_BiaoGeData.mydata[1] = new myData[ 7];
        for (int i = 0; i < phy_zenvano_009_BiaoGeData.mydata[1].Length; i++) {
            phy_zenvano_009_BiaoGeData.mydata[1][i] = new phy_zenvano_009_BiaoGeData.myData();
            phy_zenvano_009_BiaoGeData.mydata[1][i].F = -100000;
            phy_zenvano_009_BiaoGeData.mydata[1][i].x = -100000;
            phy_zenvano_009_BiaoGeData.mydata[1][i].isGoodData = false;
        }

        phy_zenvano_009_BiaoGeData.mydata[ 2] = new myData[ 7];
        for (int i = 0; i < phy_zenvano_009_BiaoGeData.mydata[2].Length; i++) {
            phy_zenvano_009_BiaoGeData.mydata[2][i] = new phy_zenvano_009_BiaoGeData.myData();
            phy_zenvano_009_BiaoGeData.mydata[2][i].F = -100000;
            phy_zenvano_009_BiaoGeData.mydata[2][i].x = -100000;
            phy_zenvano_009_BiaoGeData.mydata[2][i].isGoodData = false;
        }

        phy_zenvano_009_BiaoGeData.goodData = new int[3];
        phy_zenvano_009_BiaoGeData.maxXEach = new float[3];
        phy_zenvano_009_BiaoGeData.maxFEach = new float[3];
        // Fixed child path (1, 1, 0, 0 below the table); a change to the table's hierarchy must be
        // mirrored here.
        phy_zenvano_009_BiaoGeData.l0Text = BiaoGeTra.GetChild(1).GetChild(1).GetChild(0).GetChild(0);

    }

    private void Update() {
        // Only the object named IF(3001) sets Lab3D.isMouseCtrlButton, and this method never sets
        // it back to false.
        if (this.gameObject.name == "IF(3001)") {
            if (this.GetComponent<InputField>().isFocused) {
                Lab3D.isMouseCtrlButton = true;
            }
        }

    }


    /// <summary>
    /// Edit handler that ignores s and rereads this object's own InputField. The parent name C1 to
    /// C6 gives column 0 to 5, and the grandparent IF(3001) or IF(3002) picks F or x. Example:
    /// parent C3, grandparent IF(3002), text "2.5" stores mydata[dataNum][2].x = 2.5.
    /// </summary>
    public void UpdateData(string s) {


        string x2 = base.transform.GetComponent<InputField>().text;
        // An emptied cell leaves the stored value as it was rather than resetting it to the
        // marker.
        if (x2 == string.Empty) {
            return;
        }

        // float.Parse throws on text that is not a number; a negative value shows the out-of-range
        // notice, which the coroutine hides, and blanks the cell without storing anything.
        if (float.Parse(x2) < 0) {
            phy_zenvano_009.instance.noFanWeiText.gameObject.SetActive(true);
            phy_zenvano_009.instance.StartCoroutine("HideNoFanWeiText");
            base.transform.GetComponent<InputField>().text = string.Empty;
            return;
        }

        // Parent names other than C1 to C6, or grandparents other than the two IF names, store
        // nothing but still reach the redraw below.
        string cuiaoName = transform.parent.name;
        if (cuiaoName == "C2") {
            if (base.transform.parent.parent.name == "IF(3001)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][1].F = float.Parse(x2);
            }
            else if (base.transform.parent.parent.name == "IF(3002)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][1].x = float.Parse(x2);
            }
        }
        else if (transform.parent.name == "C1") {
            if (base.transform.parent.parent.name == "IF(3001)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][0].F = float.Parse(x2);
            }
            else if (base.transform.parent.parent.name == "IF(3002)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][0].x = float.Parse(x2);
            }
        }
        else if (transform.parent.name == "C3") {
            if (base.transform.parent.parent.name == "IF(3001)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][2].F = float.Parse(x2);
            }
            else if (base.transform.parent.parent.name == "IF(3002)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][2].x = float.Parse(x2);
            }
        }
        else if (transform.parent.name == "C4") {
            if (base.transform.parent.parent.name == "IF(3001)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][3].F = float.Parse(x2);
            }
            else if (base.transform.parent.parent.name == "IF(3002)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][3].x = float.Parse(x2);
            }
        }
        else if (transform.parent.name == "C5") {
            if (base.transform.parent.parent.name == "IF(3001)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][4].F = float.Parse(x2);
            } else if (base.transform.parent.parent.name == "IF(3002)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][4].x = float.Parse(x2);
            }
        } else if (transform.parent.name == "C6"){
            if (base.transform.parent.parent.name == "IF(3001)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][5].F = float.Parse(x2);
            } else if (base.transform.parent.parent.name == "IF(3002)") {
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][5].x = float.Parse(x2);
            }
        }

        // Redraw happens only for rows 0 and 1; edits to row 2 are stored but not plotted here.
        if (phy_zenvano_009_BiaoGeData.dataNum <= 1) {
            phy_zenvano_009_QuXianSetting.instance.UpdateQuXian();
        }
    }

    /// <summary>
    /// Fills the cells for the current hangGouMaNum n from formulas instead of typed input. F is
    /// 0.5 per unit of n: n = 4 puts 2 in row 3's cell and in mydata[dataNum][4].F. n is both the
    /// mydata column and, plus one, the table child, so it must stay within 0 to 6.
    /// </summary>
    public void OnClickRecordButton() {
        this.panelBody.GetChild(3).GetChild(phy_zenvano_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (0.5f * phy_zenvano_009_GouMa.hangGouMaNum).ToString();
        phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][phy_zenvano_009_GouMa.hangGouMaNum].F = 0.5f * phy_zenvano_009_GouMa.hangGouMaNum;

        // The name of the hung object picks the per-unit x: 1 for GouMa(2002), 1.6 for its clone;
        // if neither matches, x keeps its old value.
        if (phy_zenvano_009_HangUp.instance.hangTra.name == "GouMa(2002)") {
            Vector3 curGangchiPos = phy_zenvano_009.instance.gangchi.position;
            // Exact float comparison against one height; only at that position are l0Text and row
            // 4 written, row 4 getting 15 + n, so n = 2 gives 17.
            if (curGangchiPos.y == 0.3984f) {
                l0Text.GetComponent<InputField>().text = "1N";
                this.panelBody.GetChild(4).GetChild(phy_zenvano_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (15 + 1f * phy_zenvano_009_GouMa.hangGouMaNum).ToString();
            }
            // Row 5 and x get n whatever the height check decided, e.g. 3 for n = 3.
            this.panelBody.GetChild(5).GetChild(phy_zenvano_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (1f * phy_zenvano_009_GouMa.hangGouMaNum).ToString();
            phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][phy_zenvano_009_GouMa.hangGouMaNum].x = 1f * phy_zenvano_009_GouMa.hangGouMaNum;
        } else if (phy_zenvano_009_HangUp.instance.hangTra.name == "GouMa(2002)(Clone)") {
            Vector3 lastGangchiPos = phy_zenvano_009.instance.gangchi.position;
            // Same check for the clone at 0.4087: row 4 gets 10 + 1.6n, so n = 3 gives 14.8.
            if (lastGangchiPos.y == 0.4087f) {
                l0Text.GetComponent<InputField>().text = "1.6N";
                this.panelBody.GetChild(4).GetChild(phy_zenvano_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (10 + 1.6f * phy_zenvano_009_GouMa.hangGouMaNum).ToString();
            }
            // Row 5 and x get 1.6n regardless of the height, e.g. 4.8 for n = 3.
            this.panelBody.GetChild(5).GetChild(phy_zenvano_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (1.6f * phy_zenvano_009_GouMa.hangGouMaNum).ToString();
            phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][phy_zenvano_009_GouMa.hangGouMaNum].x = 1.6f * phy_zenvano_009_GouMa.hangGouMaNum;
        }

        // Same rows-0-and-1 rule as in UpdateData.
        if (phy_zenvano_009_BiaoGeData.dataNum <= 1) {
            phy_zenvano_009_QuXianSetting.instance.UpdateQuXian();
        }
    }

    /// <summary>
    /// Blanks the table cells in rows 3 to 5, columns 1 to 6, plus l0Text. Then, when dataNum is 0
    /// or 1, it sets that row's first six curve points to -1 and replaces its first six mydata
    /// entries with fresh marker entries; entry 6 is left as it was. The refresh runs even when the
    /// data reset was skipped.
    /// </summary>
    public void ClearAllData() {
        for (int i = 3; i < 6; i++) {//行
            for (int j = 1; j < 7; j++) {//列
                BiaoGeTra.GetChild(1).GetChild(i).GetChild(j).GetChild(0).GetComponent<InputField>().text = string.Empty;
            }
        }
        l0Text.GetComponent<InputField>().text = string.Empty;
        if (phy_zenvano_009_BiaoGeData.dataNum <= 1) {
            for (int j = 0; j < 6; j++) {
                phy_zenvano_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_009_BiaoGeData.dataNum].curveDatas[j].fDataX = -1;
                phy_zenvano_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_009_BiaoGeData.dataNum].curveDatas[j].fDataY = -1;
                // A new object replaces the old one, so any other reference to the old entry keeps
                // its old values.
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][j] = new phy_zenvano_009_BiaoGeData.myData();
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][j].F = -100000;
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][j].x = -100000;
                phy_zenvano_009_BiaoGeData.mydata[phy_zenvano_009_BiaoGeData.dataNum][j].isGoodData = false;
            }
        }
        phy_zenvano_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
    }

    /// <summary>
    /// Resets only row x's curve points and data, leaving the table text alone; for x above 1 it
    /// only refreshes the curve panel.
    /// </summary>
    public void ClearAllData(int x) {
        if (x <= 1) {
            for (int j = 0; j < 6; j++) {
                phy_zenvano_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[x].curveDatas[j].fDataX = -1;
                phy_zenvano_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[x].curveDatas[j].fDataY = -1;
                phy_zenvano_009_BiaoGeData.mydata[x][j] = new phy_zenvano_009_BiaoGeData.myData();
                phy_zenvano_009_BiaoGeData.mydata[x][j].F = -100000;
                phy_zenvano_009_BiaoGeData.mydata[x][j].x = -100000;
                phy_zenvano_009_BiaoGeData.mydata[x][j].isGoodData = false;
            }
        }
        phy_zenvano_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
    }

    /// <summary>
    /// Clears only the visible cells, the same ones ClearAllData blanks, without touching mydata or
    /// the curves; as a static method it still depends on Start having set BiaoGeTra and l0Text.
    /// </summary>
    public static void ClearData() {
        for (int i = 3; i < 6; i++) {//行
            for (int j = 1; j < 7; j++) {//列
                BiaoGeTra.GetChild(1).GetChild(i).GetChild(j).GetChild(0).GetComponent<InputField>().text = string.Empty;
            }
        }
        l0Text.GetComponent<InputField>().text = string.Empty;
    }

    /// <summary>
    /// Puts 15.000 into each row-4 cell and into l0Text, first switching them to Standard content
    /// type so the field takes any text; TanHuangLengthNull undoes both the content type and the
    /// text.
    /// </summary>
    public static void TanHuangLength() {
        for (int i = 1; i < 7; i++) {
            BiaoGeTra.GetChild(1).GetChild(4).GetChild(i).GetChild(0).GetComponent<InputField>().contentType = InputField.ContentType.Standard;
            BiaoGeTra.GetChild(1).GetChild(4).GetChild(i).GetChild(0).GetComponent<InputField>().text = "15.000";
        }
        l0Text.GetComponent<InputField>().contentType = InputField.ContentType.Standard;
        l0Text.GetComponent<InputField>().text = "15.000";
    }

    /// <summary>
    /// Returns the same cells to DecimalNumber input and blank text, reversing TanHuangLength.
    /// </summary>
    public static void TanHuangLengthNull() {
        for (int i = 1; i < 7; i++) {
            BiaoGeTra.GetChild(1).GetChild(4).GetChild(i).GetChild(0).GetComponent<InputField>().contentType = InputField.ContentType.DecimalNumber;
            BiaoGeTra.GetChild(1).GetChild(4).GetChild(i).GetChild(0).GetComponent<InputField>().text = string.Empty;
        }
        l0Text.GetComponent<InputField>().contentType = InputField.ContentType.DecimalNumber;
        l0Text.GetComponent<InputField>().text = string.Empty;
    }

    /// <summary>
    /// One table entry: F and x are the two values for a column, with -100000 meaning unset;
    /// isGoodData is only ever set to false in this class.
    /// </summary>
    public class myData {
        public float F;
        public float x;
        public bool isGoodData;


    }

}
