/*
 * Turns UI clicks into changes on the shared phy_zenvano_044.instance flags, and each frame turns
 * those flags back into visibility for the hand and the two markers. OnPutButtonClick flips
 * iscishiMove and moves citie to one of two fixed poses. OnRotateButtonClick flips isRotate, but
 * only while iscishiMove is true. Both handlers set refush. Because Update rereads the flags every
 * frame, visibility set inside the handlers is overwritten on the next frame. OnShowButtonClick
 * works on its own, toggling cichangLine through linesHidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Drives the magnet buttons and per-frame marker visibility from flags on phy_zenvano_044.instance,
/// which must exist before Start or Update runs.
/// </summary>
public class phy_zenvano_044_Button : MonoBehaviour {

    public GameObject putButton;
    public GameObject vrputButton;
    public GameObject showButton;
    public GameObject vrshowButton;
    public GameObject hand;
    public GameObject cichangLine;
    public GameObject waidian;
    public GameObject neidian;
    /// <summary>
    /// 0 while cichangLine is shown and 1 while it is hidden; after Start, only OnShowButtonClick
    /// changes it.
    /// </summary>
    private int linesHidden;
    // Use this for initialization
    void Start () {
        linesHidden = 0;
    }
	
	// Update is called once per frame
	void Update () {

        // When iscishiMove is false, the hand and both markers are forced off every frame,
        // whatever the other flags say.
        if (phy_zenvano_044.instance.iscishiMove == true)
        {
            // The hand is shown only when both isKaiguan and isDianyuan are true.
            if (phy_zenvano_044.instance.isKaiguan == true && phy_zenvano_044.instance.isDianyuan)
            {
                hand.SetActive(true);
            }
            else
            {
                hand.SetActive(false);
            }
            if (phy_zenvano_044.instance.isRotate == true)
            {
                waidian.SetActive(false);
                neidian.SetActive(true);
            }
            else
            {
                waidian.SetActive(true);
                neidian.SetActive(false);
            }
            // Both markers follow citie every frame, so the inactive one is already in place when
            // it is switched on.
            waidian.transform.position = phy_zenvano_044.instance.citie.transform.position;
            neidian.transform.position = phy_zenvano_044.instance.citie.transform.position;
        }
        else
        {
            hand.SetActive(false);
            waidian.SetActive(false);
            neidian.SetActive(false);
        }
    }

    public void OnPutButtonClick()
    {
        // The same button both places and removes, depending on iscishiMove.
        if (phy_zenvano_044.instance.iscishiMove == true)
        {
            phy_zenvano_044.instance.citie.transform.position = new Vector3(0.75f, 0.07f, 0f);
            phy_zenvano_044.instance.citie.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            phy_zenvano_044.instance.refush = true;
            waidian.SetActive(false);
            neidian.SetActive(false);
            // Clearing isRotate on removal means the next placement starts unrotated.
            phy_zenvano_044.instance.isRotate = false;
            phy_zenvano_044.instance.iscishiMove = false;
        }
        else
        {
            phy_zenvano_044.instance.citie.transform.position = new Vector3(0.375f, 0.23f, 0f);
            phy_zenvano_044.instance.citie.transform.eulerAngles = new Vector3(0f, 90f, 90f);
            phy_zenvano_044.instance.refush = true;
            hand.transform.eulerAngles = new Vector3(0f, -90f, -90f);
            waidian.SetActive(true);
            phy_zenvano_044.instance.iscishiMove = true;
            // num01 is only set here, never cleared.
            phy_zenvano_044.instance.num01 = 1;
        }
    }

    public void OnRotateButtonClick()
    {
        if (phy_zenvano_044.instance.iscishiMove == true  )
        {
            // Toggles citie between y 90 and y 270 with z fixed at 90, and flips the hand's z
            // between -90 and 90 to match.
            if (phy_zenvano_044.instance.isRotate == true)
            {
                phy_zenvano_044.instance.citie.transform.eulerAngles = new Vector3(0f, 90f, 90f);
                hand.transform.eulerAngles = new Vector3(0f, -90f, -90f);
                phy_zenvano_044.instance.refush = true;
                phy_zenvano_044.instance.isRotate = false;
            }
            else
            {
                phy_zenvano_044.instance.citie.transform.eulerAngles = new Vector3(0f, 270f, 90f);
                hand.transform.eulerAngles = new Vector3(0f, -90f, 90f);
                waidian.SetActive(false);
                neidian.SetActive(true);
                phy_zenvano_044.instance.refush = true;
                phy_zenvano_044.instance.isRotate = true;
                phy_zenvano_044.instance.num02 = 1;
            }
        }
        else
        {
            // While iscishiMove is false, rotation is refused and the static TiShiTianJiaCiChang
            // call runs instead.
            phy_zenvano_044.TiShiTianJiaCiChang();
        }
    }

    public void OnShowButtonClick()
    {
        if (linesHidden == 0)
        {
            // Both buttons get the same text, looked up in Lab3D.languagesDic by key.
            showButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic["泥土粒子"];
            vrshowButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic["泥土粒子"];
            cichangLine.SetActive(false);
            linesHidden = 1;
        }
        else
        {
            showButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic["磁场"];
            vrshowButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic["磁场"];
            cichangLine.SetActive(true);
            linesHidden = 0;
        }
    }

}
