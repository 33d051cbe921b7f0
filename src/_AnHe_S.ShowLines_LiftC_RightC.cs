/*
 * Shows a chosen number of line objects for two groups, a lift group and a right group, by
 * switching GameObjects on and off. Each method takes a count from 0 to 5. A count of 0 hides
 * every direct child of the group's container except the one named "LineParent". A count of 1 to 5
 * turns on that many leading entries of the group's array and turns off the rest of entries 0 to
 * 4. The two methods share no state and can be called in any order, and any value outside 0 to 5
 * matches no case and leaves everything as it was.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{   
    /// <summary>
    /// Num is the number of lift lines to show. For cases 1 to 5, LiftLine_C must hold at least
    /// five non-null entries, because every one of those cases reads indices 0 through 4. For
    /// example, Num 3 leaves entries 0, 1 and 2 active and entries 3 and 4 inactive, whatever their
    /// prior state.
    /// </summary>
    public void SetLiftLine_C(int Num)
    {
        switch (Num)
        {
            case 0:
                // Iterating a Transform visits only its direct children, so grandchildren keep
                // their own active flag, though they stop showing once their parent is turned off.
                foreach (Transform child in Lift_EMP_C.transform)
                {                  
                    // The child named "LineParent" is skipped and keeps its current state. The
                    // match is exact and case-sensitive, so a child with any other spelling is
                    // hidden like the rest.
                    if (child.name == "LineParent")
                    {
                        continue;
                    }
                    else
                    {                       
                        child.gameObject.SetActive(false);
                    }
                }
                break;
            case 1:
                // Each entry is checked with activeSelf before SetActive so that a call is made
                // only when the state actually changes. The final state is the same either way.
                if (!LiftLine_C[0].activeSelf)
                {
                    LiftLine_C[0].SetActive(true);
                }
                if (LiftLine_C[1].activeSelf)
                {
                    LiftLine_C[1].SetActive(false);
                }
                if (LiftLine_C[2].activeSelf)
                {
                    LiftLine_C[2].SetActive(false);
                }
                if (LiftLine_C[3].activeSelf)
                {
                    LiftLine_C[3].SetActive(false);
                }
                if (LiftLine_C[4].activeSelf)
                {
                    LiftLine_C[4].SetActive(false);
                }
                break;
            case 2:
                if (!LiftLine_C[0].activeSelf)
                {
                    LiftLine_C[0].SetActive(true);
                }
                if (!LiftLine_C[1].activeSelf)
                {
                    LiftLine_C[1].SetActive(true);
                }
                if (LiftLine_C[2].activeSelf)
                {
                    LiftLine_C[2].SetActive(false);
                }
                if (LiftLine_C[3].activeSelf)
                {
                    LiftLine_C[3].SetActive(false);
                }
                if (LiftLine_C[4].activeSelf)
                {
                    LiftLine_C[4].SetActive(false);
                }
                break;
            case 3:
                if (!LiftLine_C[0].activeSelf)
                {
                    LiftLine_C[0].SetActive(true);
                }
                if (!LiftLine_C[1].activeSelf)
                {
                    LiftLine_C[1].SetActive(true);
                }
                if (!LiftLine_C[2].activeSelf)
                {
                    LiftLine_C[2].SetActive(true);
                }
                if (LiftLine_C[3].activeSelf)
                {
                    LiftLine_C[3].SetActive(false);
                }
                if (LiftLine_C[4].activeSelf)
                {
                    LiftLine_C[4].SetActive(false);
                }
                break;
            // Num 4 turns on entries 0 to 3 and hides only entry 4, so going from 5 to 4 makes a
            // single SetActive call.
            case 4:
                if (!LiftLine_C[0].activeSelf)
                {
                    LiftLine_C[0].SetActive(true);
                }
                if (!LiftLine_C[1].activeSelf)
                {
                    LiftLine_C[1].SetActive(true);
                }
                if (!LiftLine_C[2].activeSelf)
                {
                    LiftLine_C[2].SetActive(true);
                }
                if (!LiftLine_C[3].activeSelf)
                {
                    LiftLine_C[3].SetActive(true);
                }
                if (LiftLine_C[4].activeSelf)
                {
                    LiftLine_C[4].SetActive(false);
                }
                break;
            case 5:
                if (!LiftLine_C[0].activeSelf)
                {
                    LiftLine_C[0].SetActive(true);
                }
                if (!LiftLine_C[1].activeSelf)
                {
                    LiftLine_C[1].SetActive(true);
                }
                if (!LiftLine_C[2].activeSelf)
                {
                    LiftLine_C[2].SetActive(true);
                }
                if (!LiftLine_C[3].activeSelf)
                {
                    LiftLine_C[3].SetActive(true);
                }
                // Case 5 turns all five entries on. No case clears these array entries on its own
                // terms; case 0 works on the container's children rather than on LiftLine_C.
                if (!LiftLine_C[4].activeSelf)
                {
                    LiftLine_C[4].SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Mirrors SetLiftLine_C for the right group, using Right_EMP_C for case 0 and RightLine_C for
    /// cases 1 to 5. It has the same five-entry requirement and does nothing for a Num outside 0 to
    /// 5.
    /// </summary>
    public void SetRightLine_C(int Num)
    {
        switch (Num)
        {
            case 0:
                foreach (Transform child in Right_EMP_C.transform)
                {
                    // As in the lift method, "LineParent" stays as it is while every other direct
                    // child of Right_EMP_C is turned off.
                    if (child.name == "LineParent")
                    {
                        continue;
                    }
                    else
                    {
                        child.gameObject.SetActive(false);
                    }
                }
                break;
            case 1:
                if (!RightLine_C[0].activeSelf)
                {
                    RightLine_C[0].SetActive(true);
                }
                if (RightLine_C[1].activeSelf)
                {
                    RightLine_C[1].SetActive(false);
                }
                if (RightLine_C[2].activeSelf)
                {
                    RightLine_C[2].SetActive(false);
                }
                if (RightLine_C[3].activeSelf)
                {
                    RightLine_C[3].SetActive(false);
                }
                if (RightLine_C[4].activeSelf)
                {
                    RightLine_C[4].SetActive(false);
                }
                break;
            // Num 2 ends with entries 0 and 1 active and entries 2 to 4 inactive, so moving from 4
            // down to 2 turns off entries 2 and 3 and touches nothing else.
            case 2:
                if (!RightLine_C[0].activeSelf)
                {
                    RightLine_C[0].SetActive(true);
                }
                if (!RightLine_C[1].activeSelf)
                {
                    RightLine_C[1].SetActive(true);
                }
                if (RightLine_C[2].activeSelf)
                {
                    RightLine_C[2].SetActive(false);
                }
                if (RightLine_C[3].activeSelf)
                {
                    RightLine_C[3].SetActive(false);
                }
                if (RightLine_C[4].activeSelf)
                {
                    RightLine_C[4].SetActive(false);
                }
                break;
            case 3:
                if (!RightLine_C[0].activeSelf)
                {
                    RightLine_C[0].SetActive(true);
                }
                if (!RightLine_C[1].activeSelf)
                {
                    RightLine_C[1].SetActive(true);
                }
                if (!RightLine_C[2].activeSelf)
                {
                    RightLine_C[2].SetActive(true);
                }
                if (RightLine_C[3].activeSelf)
                {
                    RightLine_C[3].SetActive(false);
                }
                if (RightLine_C[4].activeSelf)
                {
                    RightLine_C[4].SetActive(false);
                }
                break;
            case 4:
                if (!RightLine_C[0].activeSelf)
                {
                    RightLine_C[0].SetActive(true);
                }
                if (!RightLine_C[1].activeSelf)
                {
                    RightLine_C[1].SetActive(true);
                }
                if (!RightLine_C[2].activeSelf)
                {
                    RightLine_C[2].SetActive(true);
                }
                if (!RightLine_C[3].activeSelf)
                {
                    RightLine_C[3].SetActive(true);
                }
                if (RightLine_C[4].activeSelf)
                {
                    RightLine_C[4].SetActive(false);
                }
                break;
            case 5:
                if (!RightLine_C[0].activeSelf)
                {
                    RightLine_C[0].SetActive(true);
                }
                if (!RightLine_C[1].activeSelf)
                {
                    RightLine_C[1].SetActive(true);
                }
                if (!RightLine_C[2].activeSelf)
                {
                    RightLine_C[2].SetActive(true);
                }
                if (!RightLine_C[3].activeSelf)
                {
                    RightLine_C[3].SetActive(true);
                }
                if (!RightLine_C[4].activeSelf)
                {
                    RightLine_C[4].SetActive(true);
                }
                break;
        }        
    }
}
