/*
 * Edits the shared NewtonCommon.discoveryNotes record through a dialog. Start copies the shared
 * record into a local working copy and fills the title, six text fields, note field and line
 * toggle from it. Six panels mark which text entry is selected. The OnInputFieldTextNDown handlers
 * point the single note field at that entry's notes, and OnNotesEndEdit writes the note back to
 * whichever entry's panel is active. OnOK copies the edits back to the shared record and closes
 * the dialog, while OnCancel closes it without touching the shared record.
 */
using UnityEngine;
using UnityEngine.UI;

public class _BlackboardNotesSetting_S : MonoBehaviour
{

    public InputField inputFieldText;
    public InputField inputFieldText1;
    public InputField inputFieldText2;
    public InputField inputFieldText3;
    public InputField inputFieldText4;
    public InputField inputFieldText5;
    public InputField inputFieldText6;
    public InputField inputFieldTextNotes;
    public Toggle ToggleIsShowLine;
    public GameObject gmePanel1;
    public GameObject gmePanel2;
    public GameObject gmePanel3;
    public GameObject gmePanel4;
    public GameObject gmePanel5;
    public GameObject gmePanel6;
    public GameObject gmePanelLine;

    /// <summary>
    /// Working copy of the notes. Edits stay here until OnOK copies them into
    /// NewtonCommon.discoveryNotes, so destroying the dialog any other way discards them.
    /// </summary>
    DiscoveryNotes discoveryNotes;

    void Start()
    {
        discoveryNotes.Copy(NewtonCommon.discoveryNotes);

        inputFieldText.text = discoveryNotes.strTitle;
        inputFieldText1.text = discoveryNotes.strText1;
        // The note field starts with entry 1's notes because panel 1 is the one activated below.
        inputFieldTextNotes.text = discoveryNotes.strText1_Notes;
        inputFieldText2.text = discoveryNotes.strText2;
        inputFieldText3.text = discoveryNotes.strText3;
        inputFieldText4.text = discoveryNotes.strText4;
        inputFieldText5.text = discoveryNotes.strText5;
        inputFieldText6.text = discoveryNotes.strText6;

        if(discoveryNotes.isShowLine)
        {
            ToggleIsShowLine.isOn = true; 
            gmePanelLine.SetActive(true);
        }
        else
        {
            gmePanelLine.SetActive(false);
            ToggleIsShowLine.isOn = false;
        }

        // Only one of the six panels is active at a time, and OnNotesEndEdit relies on that to
        // pick which entry's notes to update.
        gmePanel1.SetActive(true);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);

    }
    void Update()
    {
        // Runs every frame, so the line panel follows the toggle without needing a change
        // callback.
        if(ToggleIsShowLine.isOn)
            gmePanelLine.SetActive(true);
        else
            gmePanelLine.SetActive(false);
    }
    public void OnCancel()
    {
        Destroy(this.gameObject);
    }
    public void OnOK()
    {
        // The note field is not read here. Notes reach the working copy only through
        // OnNotesEndEdit.
        discoveryNotes.strTitle = inputFieldText.text;
        discoveryNotes.strText1 = inputFieldText1.text;
        discoveryNotes.strText2 = inputFieldText2.text;
        discoveryNotes.strText3 = inputFieldText3.text;
        discoveryNotes.strText4 = inputFieldText4.text;
        discoveryNotes.strText5 = inputFieldText5.text;
        discoveryNotes.strText6 = inputFieldText6.text;
        if (ToggleIsShowLine.isOn)
            discoveryNotes.isShowLine = true;
        else
            discoveryNotes.isShowLine = false;

        // Pushes the edited working copy into the shared record before the dialog is destroyed.
        NewtonCommon.discoveryNotes.Copy(discoveryNotes);

        Destroy(this.gameObject);
    }
    public void OnInputFieldText1Down()
    {
       
        // Loads entry 1's notes and leaves panel 1 as the only active panel. The other five select
        // handlers do the same for their own entry, so selecting entry 3 shows strText3_Notes with
        // only panel 3 active.
        inputFieldTextNotes.text = discoveryNotes.strText1_Notes;
        gmePanel1.SetActive(true);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);
    }
    public void OnInputFieldText2Down()
    {
        
        inputFieldTextNotes.text = discoveryNotes.strText2_Notes;
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(true);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);
    }
    public void OnInputFieldText3Down()
    {
        
        inputFieldTextNotes.text = discoveryNotes.strText3_Notes;
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(true);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);
    }
    public void OnInputFieldText4Down()
    {
       
        inputFieldTextNotes.text = discoveryNotes.strText4_Notes;
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(true);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);
    }
    public void OnInputFieldText5Down()
    {
       
        inputFieldTextNotes.text = discoveryNotes.strText5_Notes;
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(true);
        gmePanel6.SetActive(false);
    }
    public void OnInputFieldText6Down()
    {
        
        inputFieldTextNotes.text = discoveryNotes.strText6_Notes;
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(true);
    }
    public void OnNotesEndEdit()
    {

        // Checks the panels in order from 1 to 6, and the first active one wins. If no panel is
        // active, the edited note is not stored.
        if(gmePanel1.activeSelf)
            discoveryNotes.strText1_Notes = inputFieldTextNotes.text;
        else if (gmePanel2.activeSelf)
            discoveryNotes.strText2_Notes = inputFieldTextNotes.text;
        else if (gmePanel3.activeSelf)
            discoveryNotes.strText3_Notes = inputFieldTextNotes.text;
        else if (gmePanel4.activeSelf)
            discoveryNotes.strText4_Notes = inputFieldTextNotes.text;
        else if (gmePanel5.activeSelf)
            discoveryNotes.strText5_Notes = inputFieldTextNotes.text;
        else if (gmePanel6.activeSelf)
            discoveryNotes.strText6_Notes = inputFieldTextNotes.text;
    }
}
