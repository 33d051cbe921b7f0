/*
 * Settings panel that can be held through Lab3D flags and that destroys itself on close or cancel.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PanelSetting_S : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // When named "PanelSetting_Delete", it sets its local y to half the root
        // "_PanelInformation_S" height minus half its own scaled height, placing its top edge at
        // the top of that object.
        if (this.gameObject.name == "PanelSetting_Delete")
        {
            GameObject gmeFatherBtm = GameObject.Find("/_PanelInformation_S");
            if (gmeFatherBtm != null)
            {
                Vector3 vec3Btn = this.transform.GetComponent<RectTransform>().localPosition;
                this.transform.GetComponent<RectTransform>().localPosition = new Vector3(vec3Btn.x, gmeFatherBtm.GetComponent<RectTransform>().rect.height / 2 - this.transform.GetComponent<RectTransform>().rect.height * this.transform.localScale.y / 2, vec3Btn.z);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }


    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }

    public void NoMove()
    {
        // Only sets isMouseCtrlButton.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnClose()
    {
        Destroy(this.gameObject);
    }

    public void OnCancel()
    {
        Destroy(this.gameObject);
    }
}
