using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Modal panel. It raises the shared modal depth on open and lowers it on close, and turns on a
/// blocking layer when one is assigned.
/// </summary>
public class _PanelShowModal_S : MonoBehaviour
{
    
    public int iShowModalLevel;
    public GameObject gmePanelTitle;
    public GameObject gmeParent;
    public GameObject gmePanelLayer;

    void Start()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "PanelTitle");

        //Move to forefront add new first level modal
        iShowModalLevel = Lab3D.iShowModalLevel + 1;
        // Each modal records the depth it opened at. The first modal opened at depth 0 gets level
        // 1.
        Lab3D.iShowModalLevel = iShowModalLevel;

        if (gmePanelLayer != null)//if statement is necessary in case the control is close
        {
            gmePanelLayer.SetActive(true);
        }

        //Get parent to restore as panel control down when this panel close
        gmeParent = Lab3D.gmePanelControlDown;

        Lab3D.gmePanelControlDown = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (gmePanelTitle != null)//if statement is necessary in case the control is close
        {
            if (Lab3D.gmePanelControlDown == this.gameObject)
            {
                gmePanelTitle.GetComponent<Image>().color = new Color(0.945f, 0.55686f, 0.215686f, 1f);
            }
            else
            {
                gmePanelTitle.GetComponent<Image>().color = new Color(0.945f, 0.55686f, 0.215686f, 0.2f);
            }
        }
    }

    void OnDisable()
    {
        // Decremented on every disable, so a disable and re-enable without Start running again
        // lowers the depth twice.
        Lab3D.iShowModalLevel--; //Decrease one modal level

        // Clamped so extra disables cannot push the depth below zero.
        if (Lab3D.iShowModalLevel < 0)
        {
            Lab3D.iShowModalLevel = 0;
        }
        
        // Focus goes back to whichever panel was focused when this modal opened, if this modal
        // still holds it.
        if (Lab3D.gmePanelControlDown == this.gameObject)
        {
            Lab3D.gmePanelControlDown = gmeParent;
        }
    }

    public void OnMouseDown()
    {
        //Panel control down
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
    }
    public void OnMouseUp()
    {
        //Panel control down
        Lab3D.isPanelControlDown = false;
    }

    //Control button e.g. close icon, ignore to prevent move see PanArea.cs 
    public void NoMove()
    {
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
