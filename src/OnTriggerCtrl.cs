/*
 * Snaps the two plates under phy_zenvano_093 to one of two local positions once Lab3D.mouseState
 * goes from 1 back to 0. Start caches each plate's starting local position. Update arms
 * IsFirstFrameUp on a frame with state 1; on a later frame with state 0, it places each plate and
 * clears the flag.
 */
using UnityEngine;

public partial class OnTriggerCtrl : MonoBehaviour
{
    /// <summary>
    /// Captured once in Start, these are the positions used when a plate's x is 0.07 or more.
    /// </summary>
    Vector3 PianZhenPian001StartLocalPos, PianZhenPian002StartLocalPos; // the polarizers' starts
    public phy_zenvano_093 _phy_zenvano_093;
    public bool CanEnter001;
    public bool CanEnter002;
    // Start is called before the first frame update
    void Start()
    {
        // The lookup is by name, so an object named phy_zenvano_093 with these children must exist
        // when Start runs.
        PianZhenPian001StartLocalPos = GameObject.Find("phy_zenvano_093").transform.Find("PianZhenPian001").transform.localPosition;
        PianZhenPian002StartLocalPos = GameObject.Find("phy_zenvano_093").transform.Find("PianZhenPian002").transform.localPosition;
    }
    /// <summary>
    /// Set on a frame with mouseState 1 and cleared after the snap, so each change from 1 to 0
    /// snaps the plates only once.
    /// </summary>
    bool IsFirstFrameUp;

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == 1)
        {
            if (!IsFirstFrameUp)
            {
                IsFirstFrameUp = true;
                // Returning here skips the state-0 check for this frame.
                return;
            }
        }

        if (Lab3D.mouseState == 0)
        {
            if (IsFirstFrameUp)
            {
                Vector3 v1 = _phy_zenvano_093.PianZhenPian001.transform.localPosition;
                // Example: x of 0.05 snaps the plate to (0.012, -0.007, 0.004), while x of 0.07
                // returns it to its start.
                if (v1.x < 0.07)
                {
                    _phy_zenvano_093.PianZhenPian001.transform.localPosition = new Vector3(0.012f, -0.007f, 0.004f);
                    _phy_zenvano_093.PianZhenPian001.GetComponent<TCControler>().localPosition = new Vector3(0.012f, -0.007f, 0.004f);
                }
                else
                {
                    _phy_zenvano_093.PianZhenPian001.transform.localPosition = PianZhenPian001StartLocalPos;
                    _phy_zenvano_093.PianZhenPian001.GetComponent<TCControler>().localPosition = PianZhenPian001StartLocalPos;
                }

                Vector3 v2 = _phy_zenvano_093.PianZhenPian002.transform.localPosition;
                // The second plate follows the same rule, with x and z of its target negated.
                if (v2.x < 0.07)
                {
                    _phy_zenvano_093.PianZhenPian002.transform.localPosition = new Vector3(-0.012f, -0.007f, -0.004f);
                    _phy_zenvano_093.PianZhenPian002.GetComponent<TCControler>().localPosition = new Vector3(-0.012f, -0.007f, -0.004f);
                }
                else
                {
                    _phy_zenvano_093.PianZhenPian002.transform.localPosition = PianZhenPian002StartLocalPos;
                    _phy_zenvano_093.PianZhenPian002.GetComponent<TCControler>().localPosition = PianZhenPian002StartLocalPos;
                }

                IsFirstFrameUp = false;
                return;

            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
    }

    public void OnTriggerExit(Collider other)
    {
    }
}
