/*
 * Forwards camera follow, stop and move requests to the shared phy_zenvano_064 instance, and
 * resets this object's Animator Go parameter to zero.
 */
using UnityEngine;
using HighlightingSystem;

public class phy_zenvano_064_BoLiGuan : MonoBehaviour
{
    #region EventFunction
    private void StartFollowing_Camera()
    {
        phy_zenvano_064.instance.StartFollowing_Camera();
    }

    private void StopFollowing_Camera()
    {
        phy_zenvano_064.instance.StopFollowing_Camera();
    }

    private void Animation_Stop()
    {
        // Looks up the Animator on this same GameObject at every call.
        GetComponent<Animator>().SetFloat(Animator.StringToHash("Go"), 0);
    }

    private void MoveCamera()
    {
        phy_zenvano_064.instance.MoveCamera();
    }

}
#endregion
