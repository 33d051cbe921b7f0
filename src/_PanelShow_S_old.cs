using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Non-modal draggable panel. Opening or clicking it makes it the focused panel, and closing it
/// hands focus back to the panel that was focused before it opened.
/// </summary>
public class _PanelShow_S_old : MonoBehaviour{

    public GameObject gmePanelTitle;
    public GameObject gmeParent;
    // Use this for initialization
    void Start()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "PanelTitle");

        // The previous focus is saved before this panel takes focus, so OnDisable can restore it.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // The title child may be missing, so the null check keeps Update from failing.
        if (gmePanelTitle != null)//if statement is necessary in case the control is close
        {
            if (Lab3D.gmePanelControlDown == this.gameObject)
            {
                // Same color in both branches, only alpha changes: full when focused, 0.2
                // otherwise.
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
        // Restores the saved panel only if this panel still holds focus.
        if (Lab3D.gmePanelControlDown == this.gameObject)
        {
            Lab3D.gmePanelControlDown = gmeParent;
        }
    }

    public void OnMouseDown()
    {
        //Panel control down
        Lab3D.gmePanelControlDown = this.gameObject;
        // Marks the press as a control click so other mouse actions do not also run.
        Lab3D.isMouseCtrlButton = true;//Mouse control button down, this will overlap other action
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
