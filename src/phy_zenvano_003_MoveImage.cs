/*
 * A click on a cell's button reads the cell's integer into shared fields, blocks further clicks
 * and shows a marker image at the button. Clicks are enabled again whenever the mouse state
 * returns to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_003_MoveImage : MonoBehaviour
{

    public phy_zenvano_003_MoveImage instance;
    public static int num;

    public static bool canclick;
    public GameObject image;

    void Start()
    {
        instance = this;

        // The marker is the fifth child of the ancestor four levels up.
        image = transform.parent.parent.parent.parent.GetChild(4).gameObject;

        canclick = true;

    }

    void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            // Both the static and the shared instance flags reopen on every frame the mouse state
            // is 0.
            canclick = true;
            phy_zenvano_003.instance.canclick = true;
        }

    }

    public void OnMoveImageClick()
    {
        int cellValue;
        phy_zenvano_003.instance.canclick = false;
        // Unparsable text leaves cellValue at 0, which is then stored as the selected cell value.
        int.TryParse(transform.parent.GetComponent<InputField>().text, out cellValue);
        phy_zenvano_003_MoveImage.num = cellValue;
        canclick = false;
        phy_zenvano_003.instance.numClear = cellValue;

        image.SetActive(true);
        // The marker is placed at the button's world position.
        image.transform.position = transform.position;

    }


}
