/*
 * Returns the scene to its starting state when clicked: the hand and GangChi go back to their
 * stored poses, GangChi's physics motion stops, and StartButton's start, catch and warning state
 * is cleared.
 */
using UnityEngine;

public class ResetPositionButton : MonoBehaviour
{
    public Transform countDown;
    public Transform resetPosition;
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static ResetPositionButton instance;
    void Start()
    {
        instance = this;
    }

    void Update()
    {

    }

    public void OnClick()
    {

        StartButton.instance.vrstartText.text = Lab3D.languagesDic["reset"];
        phy_zenvano_005_HandCtrl.instance.transform.rotation = phy_zenvano_005_HandCtrl.instance.shouOriginalRotation;

        // Overwriting originalPosition too means later code that reads it starts from the reset
        // spot.
        GangChi.instance.originalPosition = GangChi.instance.resetPosition;
        // The Rigidbody lines below zero its velocities and turn off gravity, so the object stays
        // where it is placed.
        GangChi.instance.transform.position = GangChi.instance.resetPosition;
        ((GangChi.instance.transform)).GetComponent<Rigidbody>().velocity = Vector3.zero;
        ((GangChi.instance.transform)).GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        ((GangChi.instance.transform)).GetComponent<Rigidbody>().useGravity = false;
        GangChi.instance.transform.rotation = GangChi.instance.originalRotation;
        StartButton.instance.startText.text = Lab3D.languagesDic["reset"];
        phy_zenvano_005_HandCtrl.instance.finger0.localRotation = phy_zenvano_005_HandCtrl.instance.finger0OriginalRotation;
        phy_zenvano_005_HandCtrl.instance.finger1.localRotation = phy_zenvano_005_HandCtrl.instance.finger1OriginalRotation;
        phy_zenvano_005_HandCtrl.instance.finger11.localRotation = phy_zenvano_005_HandCtrl.instance.finger11OriginalRotation;
        StartButton.instance.catched = false;

        phy_zenvano_005_HandCtrl.instance.transform.position = GangChi.instance.resetPosition + phy_zenvano_005_HandCtrl.instance.resetOffset;
        // Only z is replaced here, for example GangChi z of 1.0 gives hand z of 1.02.
        phy_zenvano_005_HandCtrl.instance.transform.position = new Vector3(phy_zenvano_005_HandCtrl.instance.transform.position.x, phy_zenvano_005_HandCtrl.instance.transform.position.y, GangChi.instance.transform.position.z + 0.02f);

        StartButton.instance.isStart = false;
        StartButton.instance.jinggao.gameObject.SetActive(false);
        countDown.gameObject.SetActive(false);

        StartButton.instance.noResetPosition.gameObject.SetActive(false);
        StartButton.catchTime = 0;

    }
}
