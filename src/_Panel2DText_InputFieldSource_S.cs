/*
 * Links an InputField to the entry in LabProgram.BLs named by strBLName. Each frame, Update shows
 * that entry's strValue in the Lab3D.strNumberRule format, except while the field has focus, and
 * records the focused object's name in Lab3D.strFocus. OnEndEdit parses the typed text and stores
 * it back in the entry. If the entry name contains the separator string, it also sends the part
 * after the separator as a message to the lab object whose show name is the part before it.
 */
using UnityEngine;
using UnityEngine.UI;

//Lab2D用
public class _Panel2DText_InputFieldSource_S : MonoBehaviour
{
    public string strBLName;   //処理目標とするBLs
    public InputField inputField;

    void Start()
    {
        inputField = gameObject.GetComponent<InputField>();
    }

    void Update()
    {
        //BLsのStringから読み込んで表示（外部からの変更がVal2を通して、こちらに反映される）
        int iBLindex = LabProgram.NameToIndex(strBLName);
        if (inputField.isFocused == true)
        {
            Lab3D.strFocus = gameObject.name;    //IDに変換してると誰かのスクリプトのIdと被る
        }

        if (iBLindex != -1 && inputField.isFocused != true)     //左上のメニューのとき必要、isFocusedを使わないとtextを入力時に強制認識される
        {
            //inputField.textの値の変更がpanel2Text.textに反映されている。つまり更新する
            inputField.text = float.Parse(LabProgram.BLs[iBLindex].strValue).ToString(Lab3D.strNumberRule);
        }
    }

    public void OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnEndEdit()     //inputField.text取得
    {
        float valTry;
        // Text that does not parse as a float is ignored, and strValue keeps its old value.
        if (float.TryParse(inputField.text, out valTry))
        {
            int iBLIndex = LabProgram.NameToIndex(strBLName);
            if (iBLIndex != -1)
            {
                // An entry whose strType equals the string returned by AiVF0Wc6T(14078) is never
                // written from here.
                if (LabProgram.BLs[iBLIndex].strType != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14078))
                {
                    LabProgram.BLs[iBLIndex].strValue = valTry.ToString(Lab3D.strNumberRule);
                    int pos = LabProgram.BLs[iBLIndex].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9514));
                    if (pos != -1)
                    {
                        // The name is split at the first match: the text before pos names the
                        // object, and the text after it skips exactly one character. The code
                        // therefore treats the separator as a single character.
                        string strtmplet = LabProgram.BLs[iBLIndex].name.Substring(0, pos);
                        string strMessage = LabProgram.BLs[iBLIndex].name.Substring(pos + 1, LabProgram.BLs[iBLIndex].name.Length - pos - 1);
                        LabObject lo = Lab3D.FindLabObjectByShowName(strtmplet);
                        if (lo != null)
                        {
                            LabProgram.strValue_tmp = LabProgram.BLs[iBLIndex].strValue;        //比較用に記録
                            // strValue_tmp is set before this call, so the receiver already sees
                            // the new value when the message arrives.
                            lo.gmeObj.SendMessage(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14084), strMessage);
                        }
                    }
                }
            }
        }
        // strFocus is cleared on every end of editing, including when the parse fails.
        Lab3D.strFocus = string.Empty;
    }
}
