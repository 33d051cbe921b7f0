/*
 * Edits the lab program's variable list and program lines in two input fields, and writes them
 * back to LabProgram and to a target button. Start fills both fields from LabProgram.BLs and
 * strCXs_tmp and reports a pending compile error. Update remembers the program caret so toolbar
 * buttons and dropdowns can insert text there. Apply checks every variable line before changing
 * any shared state, then rewrites the variables and the program text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
public class _PanelProgramEditor_S : MonoBehaviour
{
public GameObject gmeContentProgram;
public GameObject gmeContentBL;
public Text textTitle;
public InputField inputFieldProgram;
public InputField inputFiledBL;
public Text textInputFieldProgram;
public Text textInputFieldBL;
public Dropdown dropDownMath;
public Dropdown dropDownFunction;
/// <summary>
/// Saved only while the program field has focus, because clicking a button or dropdown takes focus
/// away; inserts must not exceed the text length or Substring throws.
/// </summary>
private int caretPosition;
public string strCXObjectName;
public string strCXType;
private bool isApplyOK;
void Start()
{
int i;
string strBLName;
name = "PanelProgramEditor";
gmeContentProgram.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
gmeContentBL.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
inputFiledBL.text = string.Empty;
// Variables whose names contain "LS_" are not shown and are kept when Apply rewrites the list.
foreach (LabProgram.BL bL in LabProgram.BLs)
{
if (bL.name.IndexOf("LS_") == -1)
{
inputFiledBL.text += bL.name + " as double = " + bL.strInitValue + "\n";
}
}
// A list holding just one empty string leaves the field's existing text as it is.
if (LabProgram.strCXs_tmp.Count != 1 || LabProgram.strCXs_tmp[0] != string.Empty)
{
inputFieldProgram.text = string.Empty;
for (int n = 0; n < LabProgram.strCXs_tmp.Count; n++)
{
inputFieldProgram.text += LabProgram.strCXs_tmp[n] + "\n";
}
}
if (LabProgram.hasError)
{
strBLName = string.Empty;
i = LabProgram.errortype;
switch (i)
{
case 5:
strBLName = "约定语句";
break;
case 30:
strBLName = "控制语句";
break;
case 31:
strBLName = "控制语句";
break;
case 2:
strBLName = "表达式";
break;
}
Lab3D.ShowMessageBox("标题", "编译器检测到" + (LabProgram.errorhs + 1).ToString() + "行有语法错误，语法错误1-> 类型：" + strBLName, MessageBox.EType.error, null);
}
}
private void Update()
{
if (inputFieldProgram.isFocused)
{
caretPosition = inputFieldProgram.caretPosition;
}
}
public void OnInputFieldProgramChanged()
{
}
public void OnInputFieldBLChanged()
{
}
public void OnButtonIfClick()
{
inputFieldProgram.text = inputFieldProgram.text.Substring(0, caretPosition) + " if   then\n  else\nendif" + inputFieldProgram.text.Substring(caretPosition, inputFieldProgram.text.Length - caretPosition);
// Moves the caret three characters into the inserted text, just past " if".
caretPosition += 3;
}
public void OnDropdownMathChanged()
{
// Index 0 inserts nothing. For example, with the caret at 4 in "a = b", choosing "+" gives "a =
// +b" and the caret moves to 5.
if (dropDownMath.value != 0)
{
inputFieldProgram.text = inputFieldProgram.text.Substring(0, caretPosition) + dropDownMath.options[dropDownMath.value].text + inputFieldProgram.text.Substring(caretPosition, inputFieldProgram.text.Length - caretPosition);
caretPosition += dropDownMath.options[dropDownMath.value].text.Length;
}
}
public void OnDropdownFunctionChanged()
{
if (dropDownFunction.value != 0)
{
inputFieldProgram.text = inputFieldProgram.text.Substring(0, caretPosition) + dropDownFunction.options[dropDownFunction.value].text + inputFieldProgram.text.Substring(caretPosition, inputFieldProgram.text.Length - caretPosition);
caretPosition += dropDownFunction.options[dropDownFunction.value].text.Length;
}
}
public void OnButtonApplyClick()
{
isApplyOK = false;
// For example, "x as double = 1.5" becomes "x= 1.5", so the name is "x" and the value is " 1.5",
// which TryParse accepts despite the leading space.
string strBL = inputFiledBL.text.Replace(" as double ", string.Empty);
List<string> listBLName = new List<string>();
List<float> listBLValue = new List<float>();
listBLName.Clear();
listBLValue.Clear();
string[] strBLs = strBL.Split(new char[] { '\n' });
for (int h = 0; h < strBLs.Length; h++)
{
strBLs[h] = strBLs[h].Replace("\r", string.Empty);
if (strBLs[h] == string.Empty)
{
continue;
}
// A line without "=", or one that starts with it, has no name; the whole apply stops before
// anything is changed.
if (strBLs[h].IndexOf("=") == -1 || strBLs[h].IndexOf("=") == 0)
{
Lab3D.ShowMessageBox("标题", "变量定义格式错误。", MessageBox.EType.error, inputFiledBL);
return;
}
string strName = strBLs[h].Substring(0, strBLs[h].IndexOf("="));
string strValue = strBLs[h].Substring(strBLs[h].IndexOf("=") + 1, strBLs[h].Length - strBLs[h].IndexOf("=") - 1);
if (!LabProgram.IsBL(strName, inputFiledBL))
{
return;
}
float value = 0f;
if (!float.TryParse(strValue, out value))
{
Lab3D.ShowMessageBox("标题", "变量" + strName + "的初始值不是数字。", MessageBox.EType.error, inputFiledBL);
return;
}
foreach (string strExisting in listBLName)
{
if (strExisting == strName)
{
Lab3D.ShowMessageBox("标题", "变量" + strName + "重复定义。", MessageBox.EType.error, inputFiledBL);
return;
}
}
listBLName.Add(strName);
listBLValue.Add(value);
}
// Removes entries in place, and r-- revisits the index that the next entry shifts into.
for (int r = 0; r < LabProgram.BLs.Count; r++)
{
if (LabProgram.BLs[r].name.IndexOf("LS_") == -1)
{
LabProgram.BLs.RemoveAt(r);
r--;
}
}
for (int s = 0; s < listBLName.Count; s++)
{
LabProgram.BL bL = new LabProgram.BL();
bL.name = listBLName[s];
// The value is stored in float form, so "1.50" is saved as "1.5".
bL.strInitValue = listBLValue[s].ToString();
bL.strValue = bL.strInitValue;
LabProgram.BLs.Add(bL);
}
LabProgram.strCXs_tmp.Clear();
string[] strCXs = inputFieldProgram.text.Split(new char[] { '\n' });
for (int y = 0; y < strCXs.Length; y++)
{
strCXs[y] = strCXs[y].Replace("\r", string.Empty);
// Only an empty final segment is dropped, so "a\nb\n" gives ["a","b"] and blank lines inside the
// text are kept.
if (y != strCXs.Length - 1 || strCXs[y] != string.Empty)
{
LabProgram.strCXs_tmp.Add(strCXs[y]);
}
}
// An empty object name sends the program to CXs[0]; otherwise strCXType picks the button's Click,
// Down or Up list.
if (strCXObjectName == string.Empty)
{
LabProgram.CXs[0].cxs.Clear();
for (int z = 0; z < LabProgram.strCXs_tmp.Count; z++)
{
LabProgram.CXs[0].cxs.Add(LabProgram.strCXs_tmp[z]);
}
}
else
{
LabObject2DButton button = Lab3D.FindLabObjectByName(strCXObjectName) as LabObject2DButton;
if (button == null)
{
Debug.LogError("找不到程序所属的按钮对象");
}
else if (strCXType == "Click")
{
button.strCXs_Click.Clear();
for (int n = 0; n < LabProgram.strCXs_tmp.Count; n++)
{
button.strCXs_Click.Add(LabProgram.strCXs_tmp[n]);
}
}
else if (strCXType == "Down")
{
button.strCXs_Down.Clear();
for (int n = 0; n < LabProgram.strCXs_tmp.Count; n++)
{
button.strCXs_Down.Add(LabProgram.strCXs_tmp[n]);
}
}
else if (strCXType == "Up")
{
button.strCXs_Up.Clear();
for (int n = 0; n < LabProgram.strCXs_tmp.Count; n++)
{
button.strCXs_Up.Add(LabProgram.strCXs_tmp[n]);
}
}
else
{
Debug.LogError("未知的程序类型");
}
}
// Reached even when the button is not found or the type is unknown, so OK still closes the panel
// in those cases.
LabProgram.hasError = false;
isApplyOK = true;
}
public void OnDestroy()
{
LabProgram.hasError = false;
}
public void OnButtonOKClick()
{
OnButtonApplyClick();
if (isApplyOK)
{
Destroy(gameObject);
}
}
}
