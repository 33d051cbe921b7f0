/*
 * Moves one of two shared marker images onto the object whose toggle method is called and records
 * a selection number in phy_zenvano_012.instance.clearInt. Start caches the objects named Image1
 * and Image2 in static fields shared by every copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_012_ShadowImage : MonoBehaviour
{
    public static Transform biao3ImageTra;
    public static Transform biao2ImageTra;
    void Start()
    {
        if(GameObject.Find("Image" + (5 - 4)) != null)
        {
            biao3ImageTra = GameObject.Find("Image" + (5 - 4)).transform;
        }
        if (GameObject.Find("Image" + (6 - 4)) != null)
        {
            biao2ImageTra = GameObject.Find("Image" + (6 - 4)).transform;
        }
    }

    void Update()
    {
        
    }
    public void Biao3ShowImage()
    {
        // A second call on the same object hides the marker and sets clearInt to -1. Otherwise the
        // marker moves here and clearInt becomes the parent's name plus one, so a parent named "3"
        // gives 4; a non-numeric name makes int.Parse throw.
        if (biao3ImageTra.gameObject.activeSelf && biao3ImageTra.position == this.transform.position)
        {
            biao3ImageTra.gameObject.SetActive(false);
            phy_zenvano_012.instance.clearInt = -1;
        }
        else
        {
            biao3ImageTra.gameObject.SetActive(true);
            biao3ImageTra.position = this.transform.position;
            phy_zenvano_012.instance.clearInt = int.Parse(this.transform.parent.name) + 1;
        }
    }
     public void Biao2ShowImage()
    {

        if (biao2ImageTra.gameObject.activeSelf && biao2ImageTra.position == this.transform.position)
        {
            biao2ImageTra.gameObject.SetActive(false);
            phy_zenvano_012.instance.clearInt = -1;
        }
        else
        {
            biao2ImageTra.gameObject.SetActive(true);
            biao2ImageTra.position = this.transform.position;
            phy_zenvano_012.instance.clearInt = int.Parse(this.transform.parent.name) + 1;
        }
    }
}
