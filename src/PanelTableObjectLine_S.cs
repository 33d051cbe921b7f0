/*
 * One row of the table panel, which passes clicks and toggle changes to the _PanelTableObject_S on
 * gmeContent and tells it this row's index.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTableObjectLine_S : MonoBehaviour {
    public GameObject gmeContent = null;
    public Toggle toggle;

    public bool isSelected = false;

    public int index;

    public LabObjectTable labObjTable;


    // Use this for initialization
    void Awake () {
		
	}

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnPointDown()
    {
        Lab3D.isMouseCtrlButton = true;
        gmeContent.GetComponent<_PanelTableObject_S>().SelectNull();
        // After the selection is cleared, this row is tinted half-grey at half opacity to show it
        // is selected.
        this.gameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        isSelected = true;
        
    }

    public void OnToggleChanged()
    {
        gmeContent.GetComponent<_PanelTableObject_S>().ChangeToggle(index, toggle.isOn);
    }

    public void OnTextDataDown()
    {
        if(isSelected)
          
        {
            
        }
    }

    public void NoMove()
    {
    }


}
