/*
 * Keeps the drawing board's button tints in step with the current choices held in the fields
 * strLineType, iColButtonIndex, strMainButton and colNow. Each refresh method finds its buttons by
 * child name through Lab3D.GetChildGameObjectByName, copies their ColorBlock structs, resets the
 * normal colors, tints the selected button and writes the blocks back. The color refresh sets
 * colNow first and then calls the size, line-type and main refreshes, and the last two of these
 * read colNow, so picking a color also retints those groups. The two line-type click handlers
 * store the choice and then refresh. OnPanelForDrawingBoard_Paint_Enter hides the system cursor
 * and shows a pointer image for the current creation type.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>

/// 绘图板面板：响应画线类型、颜色和左上方主按钮的选择，并显示当前创作状态的指针

/// </summary>

public partial class PanelForDrawingBoard_S : MonoBehaviour

{

    #region 按线条类型按钮

    //显示当前选择的按钮的白色边框

    private void SetLineTypeButtonColor()

    {

        // Buttons are looked up by name on every call, so these child names must match the objects
        // under this panel.
        Button ButtonShiXian = Lab3D.GetChildGameObjectByName(gameObject, "ButtonShiXian").GetComponent<Button>();

        Button ButtonXuXian = Lab3D.GetChildGameObjectByName(gameObject, "ButtonXuXian").GetComponent<Button>();

        // ColorBlock is a struct, so these are copies, and edits to them take effect only when
        // they are assigned back to the buttons at the end.
        ColorBlock colShiXian = ButtonShiXian.colors;

        ColorBlock colXuXian = ButtonXuXian.colors;

        // The selected type takes the current drawing color as its normal color and the other
        // drops to mid gray (0.5). A strLineType matching neither string leaves both normal colors
        // as they were.
        if (strLineType == "实线") { colShiXian.normalColor = colNow; colXuXian.normalColor = new Color(0.5f, 0.5f, 0.5f); }

        else if (strLineType == "虚线") { colXuXian.normalColor = colNow; colShiXian.normalColor = new Color(0.5f, 0.5f, 0.5f); }

        // The hover color follows colNow on both buttons whatever the selection, so after a color
        // change both hover in the new color.
        colShiXian.highlightedColor = colNow;

        colXuXian.highlightedColor = colNow;

        ButtonShiXian.colors = colShiXian;

        ButtonXuXian.colors = colXuXian;

    }

    public void OnButtonShiXianClick()

    {

        // The choice is stored before the refresh because SetLineTypeButtonColor reads strLineType
        // to decide which button to tint.
        strLineType = "实线";

        SetLineTypeButtonColor();

    }

    public void OnButtonXuXianClick()

    {

        strLineType = "虚线";

        SetLineTypeButtonColor();

    }

    #endregion 按线条类型按钮



    #region 按颜色按钮

    //显示当前选择的按钮的白色边框

    private void SetColorButtonColor()

    {

        //8个按钮的引用

        Button ButtonZong = Lab3D.GetChildGameObjectByName(gameObject, "ButtonZong").GetComponent<Button>();

        Button ButtonHuang = Lab3D.GetChildGameObjectByName(gameObject, "ButtonHuang").GetComponent<Button>();

        Button ButtonQing = Lab3D.GetChildGameObjectByName(gameObject, "ButtonQing").GetComponent<Button>();

        Button ButtonLv = Lab3D.GetChildGameObjectByName(gameObject, "ButtonLv").GetComponent<Button>();

        Button ButtonZi = Lab3D.GetChildGameObjectByName(gameObject, "ButtonZi").GetComponent<Button>();

        Button ButtonZhi = Lab3D.GetChildGameObjectByName(gameObject, "ButtonZhi").GetComponent<Button>();

        Button ButtonHei = Lab3D.GetChildGameObjectByName(gameObject, "ButtonHei").GetComponent<Button>();

        Button ButtonBai = Lab3D.GetChildGameObjectByName(gameObject, "ButtonBai").GetComponent<Button>();

        //8个Button的ColorBlock成员，一次性把8个按钮都修改了（如果每次只改变一个，会让所有按钮都是异步的颜色，最高亮的有时不是最高亮）

        ColorBlock colZong = ButtonZong.colors;

        ColorBlock colHuang = ButtonHuang.colors;

        ColorBlock colQing = ButtonQing.colors;

        ColorBlock colLv = ButtonLv.colors;

        ColorBlock colZi = ButtonZi.colors;

        ColorBlock colZhi = ButtonZhi.colors;

        ColorBlock colHei = ButtonHei.colors;

        ColorBlock colBai = ButtonBai.colors;



        // Every button first goes back to dark gray at 30/255 per channel (about 0.118), so only
        // the one chosen below stands out.
        colZong.normalColor = new Color(30 / 255f, 30 / 255f, 30 / 255f);

        colHuang.normalColor = new Color(30 / 255f, 30 / 255f, 30 / 255f);

        colQing.normalColor = new Color(30 / 255f, 30 / 255f, 30 / 255f);

        colLv.normalColor = new Color(30 / 255f, 30 / 255f, 30 / 255f);

        colZi.normalColor = new Color(30 / 255f, 30 / 255f, 30 / 255f);

        colZhi.normalColor = new Color(30 / 255f, 30 / 255f, 30 / 255f);

        colHei.normalColor = new Color(30 / 255f, 30 / 255f, 30 / 255f);

        colBai.normalColor = new Color(30 / 255f, 30 / 255f, 30 / 255f);



        // iColButtonIndex runs from 1 to 8 in the order Zong, Huang, Qing, Lv, Zi, Zhi, Hei, Bai.
        // For example, index 3 sets ButtonQing's normal color to 0.4 gray and copies ImageQing's
        // color into colNow. Any other value leaves all eight dark and colNow unchanged.
        switch (iColButtonIndex)

        {

            case 1:

                colZong.normalColor = new Color(0.4f, 0.4f, 0.4f);

                // colNow takes the swatch Image's color, not the button's, so the drawing color
                // comes from the color set on that Image.
                colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageZong").GetComponent<Image>().color;

                break;



            case 2:

                colHuang.normalColor = new Color(0.4f, 0.4f, 0.4f);

                colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageHuang").GetComponent<Image>().color;

                break;



            case 3:

                colQing.normalColor = new Color(0.4f, 0.4f, 0.4f);

                colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageQing").GetComponent<Image>().color;

                break;



            case 4:

                colLv.normalColor = new Color(0.4f, 0.4f, 0.4f);

                colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageLv").GetComponent<Image>().color;

                break;



            case 5:

                colZi.normalColor = new Color(0.4f, 0.4f, 0.4f);

                colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageZi").GetComponent<Image>().color;

                break;



            case 6:

                colZhi.normalColor = new Color(0.4f, 0.4f, 0.4f);

                colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageZhi").GetComponent<Image>().color;

                break;



            case 7:

                colHei.normalColor = new Color(0.4f, 0.4f, 0.4f);

                colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageHei").GetComponent<Image>().color;

                break;



            case 8:

                colBai.normalColor = new Color(0.4f, 0.4f, 0.4f);

                colNow = Lab3D.GetChildGameObjectByName(gameObject, "ImageBai").GetComponent<Image>().color;

                break;

        }

        // The edited blocks are written back here. Without these assignments the changes above
        // would stay in the local copies.
        Lab3D.GetChildGameObjectByName(gameObject, "ButtonZong").GetComponent<Button>().colors = colZong;

        Lab3D.GetChildGameObjectByName(gameObject, "ButtonHuang").GetComponent<Button>().colors = colHuang;

        Lab3D.GetChildGameObjectByName(gameObject, "ButtonQing").GetComponent<Button>().colors = colQing;

        Lab3D.GetChildGameObjectByName(gameObject, "ButtonLv").GetComponent<Button>().colors = colLv;

        Lab3D.GetChildGameObjectByName(gameObject, "ButtonZi").GetComponent<Button>().colors = colZi;

        Lab3D.GetChildGameObjectByName(gameObject, "ButtonZhi").GetComponent<Button>().colors = colZhi;

        Lab3D.GetChildGameObjectByName(gameObject, "ButtonHei").GetComponent<Button>().colors = colHei;

        Lab3D.GetChildGameObjectByName(gameObject, "ButtonBai").GetComponent<Button>().colors = colBai;



        // These calls come after the switch so that the line-type and main buttons are tinted with
        // the newly chosen colNow rather than the previous one.
        SetSizeButtonColor();

        SetLineTypeButtonColor();

        SetMainButtonColor();

    }

    #endregion 按颜色按钮



    #region 按左上方主按钮

    //显示当前选择的按钮的白色边框

    private void SetMainButtonColor()

    {

        //左上方的八个大按钮

        Button ButtonField = Lab3D.GetChildGameObjectByName(gameObject, "ButtonField").GetComponent<Button>();

        Button ButtonPen = Lab3D.GetChildGameObjectByName(gameObject, "ButtonPen").GetComponent<Button>();

        Button ButtonRubber = Lab3D.GetChildGameObjectByName(gameObject, "ButtonRubber").GetComponent<Button>();

        Button ButtonTextAdd = Lab3D.GetChildGameObjectByName(gameObject, "ButtonTextAdd").GetComponent<Button>();

        Button ButtonDeleteText = Lab3D.GetChildGameObjectByName(gameObject, "ButtonDeleteText").GetComponent<Button>();

        Button ButtonClear = Lab3D.GetChildGameObjectByName(gameObject, "ButtonClear").GetComponent<Button>();

        Button ButtonUndo = Lab3D.GetChildGameObjectByName(gameObject, "ButtonUndo").GetComponent<Button>();

        Button ButtonSave = Lab3D.GetChildGameObjectByName(gameObject, "ButtonSave").GetComponent<Button>();

        //八个按钮的ColorBlock成员

        ColorBlock colField = ButtonField.colors;

        ColorBlock colPen = ButtonPen.colors;

        ColorBlock colRubber = ButtonRubber.colors;

        ColorBlock colTextAdd = ButtonTextAdd.colors;

        ColorBlock colDeleteText = ButtonDeleteText.colors;

        ColorBlock colClear = ButtonClear.colors;

        ColorBlock colUndo = ButtonUndo.colors;

        ColorBlock colSave = ButtonSave.colors;



        // All eight buttons start at opaque mid gray, so only the button matched below differs.
        colField.normalColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);

        colPen.normalColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);

        colRubber.normalColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);

        colTextAdd.normalColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);

        colDeleteText.normalColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);

        colClear.normalColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);

        colUndo.normalColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);

        colSave.normalColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);



        //首先获得左上方当前选择的主按钮

        string strButton = strMainButton;



        // strMainButton holds the object name of the selected button. Only ButtonField uses the
        // fixed Lab3D.colorOrangeButton, while the other seven take colNow, so their highlight
        // changes whenever the drawing color does. A name matching no case reaches default and
        // leaves all eight gray.
        switch (strButton)

        {

            case "ButtonField":

                colField.normalColor = Lab3D.colorOrangeButton;

                break;



            case "ButtonPen":

                colPen.normalColor = colNow;

                break;



            case "ButtonRubber":

                colRubber.normalColor = colNow;

                break;



            case "ButtonTextAdd":

                colTextAdd.normalColor = colNow;

                break;



            case "ButtonDeleteText":

                colDeleteText.normalColor = colNow;

                break;



            case "ButtonClear":

                colClear.normalColor = colNow;

                break;



            case "ButtonUndo":

                colUndo.normalColor = colNow;

                break;



            case "ButtonSave":

                colSave.normalColor = colNow;

                break;



            default:

                break;

        }



        // Each edited copy must be assigned back for its new normal color to show, since the
        // changes above touched only the local structs.
        ButtonField.colors = colField;

        ButtonPen.colors = colPen;

        ButtonRubber.colors = colRubber;

        ButtonTextAdd.colors = colTextAdd;

        ButtonDeleteText.colors = colDeleteText;

        ButtonClear.colors = colClear;

        ButtonUndo.colors = colUndo;

        ButtonSave.colors = colSave;

    }

    #endregion 按左上方主按钮



    /// <summary>

    /// 显示处于哪种创作状态

    /// </summary>

    public void OnPanelForDrawingBoard_Paint_Enter()

    {

        // The pen and eraser types and "2" hide the system cursor and show the pen, eraser or text
        // pointer. Any other value leaves the cursor and pointers untouched. This method turns a
        // pointer on but never turns the other two off.
        if (strCreatType == "任意折线") { Cursor.visible = false; gmeImagePen.SetActive(true); }

        else if (strCreatType == "橡皮擦") { Cursor.visible = false; gmeImageRubber.SetActive(true); }

        else if (strCreatType == "2") { Cursor.visible = false; gmeImageText.SetActive(true); }

    }

}
