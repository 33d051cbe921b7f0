/*
 * Lets a tile move the shared marker image onto its sibling slot and record which entry to clear,
 * then blocks clicks until the mouse state returns to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_032_MoveImag : MonoBehaviour
{


    public static phy_zenvano_032_MoveImag instance;

    public static int num;
    // Use this for initialization

    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Re-enabling every frame while the mouse state is 0 undoes the block set on click.
        if (Lab3D.mouseState == 0)
        {
            phy_zenvano_032.instance.canClick = true;
        }
    }

    public void OnMoveImageClick()
    {

        int currentNum;

        phy_zenvano_032.instance.image.SetActive(true);

        phy_zenvano_032.instance.image.transform.position = transform.parent.GetChild(2).transform.position;

        // Unparsable text leaves 0, so clearNum becomes -1.
        int.TryParse(transform.GetChild(0).GetComponent<InputField>().text, out currentNum);
        phy_zenvano_032.instance.clearNum = (currentNum - 1);

        phy_zenvano_032.instance.canClick = (false);
    }
}
