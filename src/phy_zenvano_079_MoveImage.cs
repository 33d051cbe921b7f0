/*
 * Shows a marker image beside a clicked table row and records that row's 0-based index, blocking
 * further clicks until the mouse state returns to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_079_MoveImage : MonoBehaviour
{
    public static phy_zenvano_079_MoveImage instance;
    public GameObject image;
    public static int num = 0;
    public static bool canclick;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        image = transform.parent.parent.parent.GetChild(1).gameObject;
        canclick = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            canclick = true;
            phy_zenvano_079.instance.canclick = true;
        }
    }

    public void OnMoveImageClick()
    {
        int index;

        image.SetActive(true);
        image.transform.position = transform.parent.GetChild(2).position;

        // The row number in child 0 is 1-based; a failed parse gives index 0 and so num -1, which
        // is passed on as numClear.
        int.TryParse(transform.GetChild(0).GetComponent<InputField>().text, out index);
        num = index - 1;

        canclick = false;
        phy_zenvano_079.instance.canclick = false;
        phy_zenvano_079.instance.numClear = num;
    }
}
