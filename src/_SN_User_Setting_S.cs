/*
 * Collects a 16-character serial, an email, a user name and a unit name from four input fields,
 * checks the first two, and on success copies all four into static Lab3D fields before enabling
 * the TCP client object and calling its InitSocket. Awake first loads localized prompts for the
 * current user language. Start registers the fields in tab order, and Update uses that order to
 * move focus when Tab is pressed. The quit button exits the application or unlocks the module and
 * destroys this object, depending on its label text.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _SN_User_Setting_S : MonoBehaviour
{
    public GameObject title;
    public GameObject info;
    public GameObject key;
    public GameObject email;
    public GameObject userName;
    public GameObject unitName;
    public GameObject message;
    public GameObject btnOKText;

    public GameObject btnQuitText;
    private string quitText;

    /// <summary>
    /// Static, so other classes can read it without an instance; it is also the label the quit
    /// handler treats as the unlock action.
    /// </summary>
    public static string confirmText;

    private string tiShiTextSN;
    private string tiShiTextEmail;
    private string tiShiText;

    /// <summary>
    /// These static texts are filled in Awake, so they hold the language that was current when the
    /// last instance woke.
    /// </summary>
    public static string textSC;
    public static string textUC;
    public static string textCS;
    public static string textCN;
    public static string textJC;
    public static string textCC;

    public GameObject keyText;
    public GameObject emailText;
    public GameObject userText;
    public GameObject unitText;
    public Font arialFort;
    public InputField inputField_SN;
    public InputField inputField_Email;
    public InputField inputField_UserName;
    public InputField inputField_UnitName;
    public Button buttonJH;
    public Text textNotes;
    public Text textButtonQuit;

    public GameObject gmeSNUserTCPClient;

    EventSystem system;
    /// <summary>
    /// Keys 0 to 3 set the Tab order: serial, email, user name, unit name.
    /// </summary>
    Dictionary<int, GameObject> dicobj = new Dictionary<int, GameObject>();

    /// <summary>
    /// Keeps its last value between presses, so if the selected object is not one of the four
    /// fields, focus goes to the previous target.
    /// </summary>
    int index = 0;

    bool isButtonOKClick = false;
    float fTime;

    void Awake()
    {
        // Each text is fetched once here, so a later language change does not reach this instance.
        tiShiTextSN = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_00001").text;
        confirmText = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_19").text;
        tiShiText = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_07").text;
        textSC = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_08").text;
        textUC = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_09").text;
        textCS = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_10").text;
        textCN = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_11").text;
        textJC = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_12").text;
        textCC = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_13").text;
        tiShiTextEmail = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_04").text;
        quitText = Language.Language().Getlanguage(UserSetting.UserSetting().GetLanguage(), "_SN_01024").text;
    }

    void OptimizedText(string Mess_text)
    {
        for (int j = 0; j < Mess_text.Length; j++)
        {
            if (Mess_text.Contains(XmlParser._spRowTag))
            {
                Mess_text = Mess_text.Replace(XmlParser._spRowTag, "#");
            }
            else
            {
                break;
            }
        }
    }

    void Start()
    {
        system = EventSystem.current;

        dicobj.Add(0, inputField_SN.transform.gameObject);
        dicobj.Add(1, inputField_Email.transform.gameObject);
        dicobj.Add(2, inputField_UserName.transform.gameObject);
        dicobj.Add(3, inputField_UnitName.transform.gameObject);
    }

    public void OnButtonOKClick()
    {
        // Only the character count is checked: 15 or 17 characters are rejected, and any 16
        // characters pass.
        if (inputField_SN.text.Length != 16)
        {
            // Shows the prompt and returns before anything is stored or sent.
            Lab3D.ShowMessageBox(tiShiText, tiShiTextSN, 0, inputField_SN);
            ChangFont();
            return;
        }

        if (!IsEmail(inputField_Email.text))
        {
            Lab3D.ShowMessageBox(tiShiText, tiShiTextEmail, 0, inputField_Email);
            ChangFont();
            return;
        }

        Lab3D.strUserSn = inputField_SN.text;
        Lab3D.strUserEmail = inputField_Email.text;
        // User name and unit name are stored without any check and may be empty.
        Lab3D.strUserName = inputField_UserName.text;
        Lab3D.strUserUnitName = inputField_UnitName.text;
        // The object is activated before InitSocket is called on its component.
        gmeSNUserTCPClient.SetActive(true);
        gmeSNUserTCPClient.GetComponent<_SN_TCPClient_S>().InitSocket();
    }

    void Update()
    {
        // Acts only in the frame Tab goes down, and only while something is selected.
        if (!Input.GetKeyDown(KeyCode.Tab) || system.currentSelectedGameObject == null)
        {
            return;
        }

        foreach (KeyValuePair<int, GameObject> a in dicobj)
        {
            if (a.Value == system.currentSelectedGameObject)
            {
                // For example, with email (key 1) selected, focus moves to key 2, the user name
                // field. With unit name (key 3) selected, the next key is 4, which equals Count
                // and wraps to 0.
                index = a.Key + 1;
                if (index == dicobj.Count)
                {
                    index = 0;
                }
                break;
            }
        }

        GameObject g;
        dicobj.TryGetValue(index, out g);

        system.SetSelectedGameObject(g, new BaseEventData(system));
    }

    void ChangFont()
    {
    }

    public void OnButtonQuitClick()
    {
        // The action depends on the label matching one of the two localized strings exactly. Any
        // other label makes the click do nothing.
        if (textButtonQuit.text == quitText)
        {
            Application.Quit();
        }
        else if (textButtonQuit.text == confirmText)
        {
            Lab3D.isUnlocked = true;
            Lab3D.isNetPassed = true;

            GameObject canvas = GameObject.Find("CanvasMain");
            // If no CanvasMain is found, the flag is skipped, but the unlock flags are still set
            // and this object is still destroyed.
            if (canvas != null)
            {
                canvas.GetComponent<_CanvasMain_S>().isModuleOpened = true;
            }
            Destroy(this.gameObject);
        }
    }

    public bool IsNumber(string strInput)
    {
        Regex number = new Regex(XmlParser._spRowTag);
        if (number.IsMatch(strInput))
        {
            return true;
        }
        return false;
    }

    public bool IsEmail(string strInput)
    {
        // IsMatch succeeds if the pattern matches any part of the input, unless the pattern itself
        // is anchored.
        Regex number = new Regex(XmlParser._regWord);
        if (number.IsMatch(strInput))
        {
            return true;
        }
        return false;
    }
}
