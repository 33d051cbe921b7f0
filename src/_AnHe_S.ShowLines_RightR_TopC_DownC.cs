/*
 * Shows a count from 0 to 5 as a row of up to five line objects on three panels: right, top and
 * down. Each of the three methods gets the same integer and uses the same switch. Zero hides every
 * child of that panel's container except the one named "Line". Values 1 to 5 turn on that many
 * entries of the panel's five-element array, counted from index 0, and turn off the rest. The
 * methods share no state with one another, so they can be called in any order and any number of
 * times.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{
    #region About Line
    #region 실드 EMP 관련
    #endregion

    /// <summary>
    /// Sets the right panel so that exactly the first Num entries of RightLine_R are active. For
    /// example, Num = 3 leaves indices 0, 1 and 2 active and 3 and 4 inactive, whatever they were
    /// before. Any Num outside 0 to 5 matches no case and changes nothing.
    /// </summary>
    public void SetRightLine_R(int Num)
    {
        // Every case from 1 to 5 reads RightLine_R[4], so the array needs at least five non-null
        // entries or those calls throw.
        switch (Num)
        {
            case 0:
                // Zero works on the container's children rather than on the array, so it reaches
                // whatever objects sit under Right_EMP_R.
                foreach (Transform trs in Right_EMP_R.transform)
                {
                    // The child named "Line" is skipped and keeps its current active state; every
                    // other child is deactivated.
                    if (trs.name == "Line") continue;
                    trs.gameObject.SetActive(false);
                }
                break;
            // Each case writes all five indices, so the result does not depend on the previous
            // count. Going from 4 down to 1 turns indices 1 to 3 back off.
            case 1:
                // SetActive is called only when the state actually differs, so entries already in
                // the wanted state are left alone.
                if (!RightLine_R[0].activeSelf) RightLine_R[0].SetActive(true);
                if (RightLine_R[1].activeSelf) RightLine_R[1].SetActive(false);
                if (RightLine_R[2].activeSelf) RightLine_R[2].SetActive(false);
                if (RightLine_R[3].activeSelf) RightLine_R[3].SetActive(false);
                if (RightLine_R[4].activeSelf) RightLine_R[4].SetActive(false);
                break;
            case 2:
                if (!RightLine_R[0].activeSelf) RightLine_R[0].SetActive(true);
                if (!RightLine_R[1].activeSelf) RightLine_R[1].SetActive(true);
                if (RightLine_R[2].activeSelf) RightLine_R[2].SetActive(false);
                if (RightLine_R[3].activeSelf) RightLine_R[3].SetActive(false);
                if (RightLine_R[4].activeSelf) RightLine_R[4].SetActive(false);
                break;
            case 3:
                if (!RightLine_R[0].activeSelf) RightLine_R[0].SetActive(true);
                if (!RightLine_R[1].activeSelf) RightLine_R[1].SetActive(true);
                if (!RightLine_R[2].activeSelf) RightLine_R[2].SetActive(true);
                if (RightLine_R[3].activeSelf) RightLine_R[3].SetActive(false);
                if (RightLine_R[4].activeSelf) RightLine_R[4].SetActive(false);
                break;
            case 4:
                if (!RightLine_R[0].activeSelf) RightLine_R[0].SetActive(true);
                if (!RightLine_R[1].activeSelf) RightLine_R[1].SetActive(true);
                if (!RightLine_R[2].activeSelf) RightLine_R[2].SetActive(true);
                if (!RightLine_R[3].activeSelf) RightLine_R[3].SetActive(true);
                if (RightLine_R[4].activeSelf) RightLine_R[4].SetActive(false);
                break;
            // Five is the highest count and lights all five entries; 6 or more falls through the
            // switch and keeps the last state shown.
            case 5:
                if (!RightLine_R[0].activeSelf) RightLine_R[0].SetActive(true);
                if (!RightLine_R[1].activeSelf) RightLine_R[1].SetActive(true);
                if (!RightLine_R[2].activeSelf) RightLine_R[2].SetActive(true);
                if (!RightLine_R[3].activeSelf) RightLine_R[3].SetActive(true);
                if (!RightLine_R[4].activeSelf) RightLine_R[4].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Works the same way as SetRightLine_R, but on TopLine_C and the Top_EMP_C container. For
    /// example, Num = 2 leaves indices 0 and 1 active and 2 to 4 inactive.
    /// </summary>
    public void SetTopLine_C(int Num)
    {
        switch (Num)
        {
            case 0:
                // As on the right panel, zero deactivates every child of Top_EMP_C except "Line"
                // and does not read TopLine_C at all.
                foreach (Transform trs in Top_EMP_C.transform)
                {
                    if (trs.name == "Line") continue;
                    trs.gameObject.SetActive(false);
                }
                break;
            // From here to case 5, TopLine_C must hold at least five non-null entries, because
            // index 4 is read in every case.
            case 1:
                if (!TopLine_C[0].activeSelf) TopLine_C[0].SetActive(true);
                if (TopLine_C[1].activeSelf) TopLine_C[1].SetActive(false);
                if (TopLine_C[2].activeSelf) TopLine_C[2].SetActive(false);
                if (TopLine_C[3].activeSelf) TopLine_C[3].SetActive(false);
                if (TopLine_C[4].activeSelf) TopLine_C[4].SetActive(false);
                break;
            case 2:
                if (!TopLine_C[0].activeSelf) TopLine_C[0].SetActive(true);
                if (!TopLine_C[1].activeSelf) TopLine_C[1].SetActive(true);
                if (TopLine_C[2].activeSelf) TopLine_C[2].SetActive(false);
                if (TopLine_C[3].activeSelf) TopLine_C[3].SetActive(false);
                if (TopLine_C[4].activeSelf) TopLine_C[4].SetActive(false);
                break;
            case 3:
                if (!TopLine_C[0].activeSelf) TopLine_C[0].SetActive(true);
                if (!TopLine_C[1].activeSelf) TopLine_C[1].SetActive(true);
                if (!TopLine_C[2].activeSelf) TopLine_C[2].SetActive(true);
                if (TopLine_C[3].activeSelf) TopLine_C[3].SetActive(false);
                if (TopLine_C[4].activeSelf) TopLine_C[4].SetActive(false);
                break;
            case 4:
                if (!TopLine_C[0].activeSelf) TopLine_C[0].SetActive(true);
                if (!TopLine_C[1].activeSelf) TopLine_C[1].SetActive(true);
                if (!TopLine_C[2].activeSelf) TopLine_C[2].SetActive(true);
                if (!TopLine_C[3].activeSelf) TopLine_C[3].SetActive(true);
                if (TopLine_C[4].activeSelf) TopLine_C[4].SetActive(false);
                break;
            case 5:
                if (!TopLine_C[0].activeSelf) TopLine_C[0].SetActive(true);
                if (!TopLine_C[1].activeSelf) TopLine_C[1].SetActive(true);
                if (!TopLine_C[2].activeSelf) TopLine_C[2].SetActive(true);
                if (!TopLine_C[3].activeSelf) TopLine_C[3].SetActive(true);
                if (!TopLine_C[4].activeSelf) TopLine_C[4].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Works the same way as the other two methods, but on DownLine_C and the Down_EMP_C container.
    /// A negative Num matches no case and leaves the panel unchanged.
    /// </summary>
    public void SetDownLine_C(int Num)
    {
        switch (Num)
        {
            case 0:
                // Only the direct children of Down_EMP_C are visited; deeper descendants keep
                // their own active flags, although they may be hidden with their parent.
                foreach (Transform trs in Down_EMP_C.transform)
                {
                    if (trs.name == "Line") continue;
                    trs.gameObject.SetActive(false);
                }
                break;
            case 1:
                if (!DownLine_C[0].activeSelf) DownLine_C[0].SetActive(true);
                if (DownLine_C[1].activeSelf) DownLine_C[1].SetActive(false);
                if (DownLine_C[2].activeSelf) DownLine_C[2].SetActive(false);
                if (DownLine_C[3].activeSelf) DownLine_C[3].SetActive(false);
                if (DownLine_C[4].activeSelf) DownLine_C[4].SetActive(false);
                break;
            case 2:
                if (!DownLine_C[0].activeSelf) DownLine_C[0].SetActive(true);
                if (!DownLine_C[1].activeSelf) DownLine_C[1].SetActive(true);
                if (DownLine_C[2].activeSelf) DownLine_C[2].SetActive(false);
                if (DownLine_C[3].activeSelf) DownLine_C[3].SetActive(false);
                if (DownLine_C[4].activeSelf) DownLine_C[4].SetActive(false);
                break;
            case 3:
                if (!DownLine_C[0].activeSelf) DownLine_C[0].SetActive(true);
                if (!DownLine_C[1].activeSelf) DownLine_C[1].SetActive(true);
                if (!DownLine_C[2].activeSelf) DownLine_C[2].SetActive(true);
                if (DownLine_C[3].activeSelf) DownLine_C[3].SetActive(false);
                if (DownLine_C[4].activeSelf) DownLine_C[4].SetActive(false);
                break;
            case 4:
                if (!DownLine_C[0].activeSelf) DownLine_C[0].SetActive(true);
                if (!DownLine_C[1].activeSelf) DownLine_C[1].SetActive(true);
                if (!DownLine_C[2].activeSelf) DownLine_C[2].SetActive(true);
                if (!DownLine_C[3].activeSelf) DownLine_C[3].SetActive(true);
                if (DownLine_C[4].activeSelf) DownLine_C[4].SetActive(false);
                break;
            // Turns on any of the five DownLine_C entries that are still inactive, so after this
            // call all five are active.
            case 5:
                if (!DownLine_C[0].activeSelf) DownLine_C[0].SetActive(true);
                if (!DownLine_C[1].activeSelf) DownLine_C[1].SetActive(true);
                if (!DownLine_C[2].activeSelf) DownLine_C[2].SetActive(true);
                if (!DownLine_C[3].activeSelf) DownLine_C[3].SetActive(true);
                if (!DownLine_C[4].activeSelf) DownLine_C[4].SetActive(true);
                break;
        }
    }

    #endregion
}
