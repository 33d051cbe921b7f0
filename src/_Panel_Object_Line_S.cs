using UnityEngine;
using UnityEngine.UI;


public class _Panel_Object_Line_S : MonoBehaviour
{
    /// <summary>
    /// Set by the list when it creates this row; it must be set before any click.
    /// </summary>
    public _PanelObjectList_S script;

    void Start()
    {

    }

    void Update()
    {

	}

    public void OnPointDown()
    {
        GameObject lineChild = Lab3D.GetChildGameObjectByName(this.gameObject, "TextObjectName");

        // SelectNull clears every highlight and the stored name, so it must run before this row is
        // marked and the name is set.
        script.SelectNull();

        // An alpha of 32/255 (about 0.125) marks the selected row; SelectNull sets alpha 0.
        this.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 32.0f / 255f);

        // Edit and delete look the object up by the row's index; the display name is kept too.
        script.iSelectIndex = transform.GetSiblingIndex();
        script.strNowShowName = lineChild.GetComponent<Text>().text;
    }



}//public class _Panel_Object_Line_S : MonoBehaviour
