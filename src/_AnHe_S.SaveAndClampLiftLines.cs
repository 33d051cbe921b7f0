/*
 * Copies this object's world position and Euler rotation, plus the world positions of eight
 * cube-line markers and eighty paired line endpoints, into fields of the shared labObj record. A
 * separate private reset step caps the local height of the first five LiftLine_R objects at
 * CubLine_0's local height. The capture method only writes into labObj and reads transforms, so it
 * can run while play is running or paused without moving anything in the scene.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    #region MonoBehaviour Exec
    /// <summary>
    /// Virtual, so a subclass can replace or extend the capture. It assumes labObj.vector3Dates
    /// holds at least 8 entries, labObj.optVector3Dates at least 80, and every referenced line
    /// array at least 5 elements. A shorter array throws IndexOutOfRangeException and a missing
    /// object throws before the remaining slots are written.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        // Unity's eulerAngles are in degrees and come back normalized to the 0 to 360 range, so a
        // tilt of -10 is stored as 350.
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        // The eight CubLine markers map one to one onto indices 0 to 7, always in world space.
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
        labObj.vector3Dates[6] = CubLine_6.transform.position;
        labObj.vector3Dates[7] = CubLine_7.transform.position;

        // Each of the eight groups below fills ten consecutive slots by interleaving element i of
        // a line array with element i of its partner array: the line goes to base + 2*i and the
        // partner to base + 2*i + 1. The bases are 0, 10, 20 and 30 for the _R groups and 40, 50,
        // 60 and 70 for the _C groups. For example, RightLine_R[3] lands in slot 30 + 6 = 36 and
        // RightLine_R_Star[3] in slot 37.
        labObj.optVector3Dates[0] = TopLine_R[0].transform.position;
        labObj.optVector3Dates[1] = TopLine_R_Star[0].transform.position;
        labObj.optVector3Dates[2] = TopLine_R[1].transform.position;
        labObj.optVector3Dates[3] = TopLine_R_Star[1].transform.position;
        labObj.optVector3Dates[4] = TopLine_R[2].transform.position;
        labObj.optVector3Dates[5] = TopLine_R_Star[2].transform.position;
        labObj.optVector3Dates[6] = TopLine_R[3].transform.position;
        labObj.optVector3Dates[7] = TopLine_R_Star[3].transform.position;
        labObj.optVector3Dates[8] = TopLine_R[4].transform.position;
        labObj.optVector3Dates[9] = TopLine_R_Star[4].transform.position;

        labObj.optVector3Dates[10] = DownLine_R[0].transform.position;
        labObj.optVector3Dates[11] = DownLine_R_Star[0].transform.position;
        labObj.optVector3Dates[12] = DownLine_R[1].transform.position;
        labObj.optVector3Dates[13] = DownLine_R_Star[1].transform.position;
        labObj.optVector3Dates[14] = DownLine_R[2].transform.position;
        labObj.optVector3Dates[15] = DownLine_R_Star[2].transform.position;
        labObj.optVector3Dates[16] = DownLine_R[3].transform.position;
        labObj.optVector3Dates[17] = DownLine_R_Star[3].transform.position;
        labObj.optVector3Dates[18] = DownLine_R[4].transform.position;
        labObj.optVector3Dates[19] = DownLine_R_Star[4].transform.position;

        labObj.optVector3Dates[20] = LiftLine_R[0].transform.position;
        labObj.optVector3Dates[21] = LiftLine_R_Star[0].transform.position;
        labObj.optVector3Dates[22] = LiftLine_R[1].transform.position;
        labObj.optVector3Dates[23] = LiftLine_R_Star[1].transform.position;
        labObj.optVector3Dates[24] = LiftLine_R[2].transform.position;
        labObj.optVector3Dates[25] = LiftLine_R_Star[2].transform.position;
        labObj.optVector3Dates[26] = LiftLine_R[3].transform.position;
        labObj.optVector3Dates[27] = LiftLine_R_Star[3].transform.position;
        labObj.optVector3Dates[28] = LiftLine_R[4].transform.position;
        labObj.optVector3Dates[29] = LiftLine_R_Star[4].transform.position;

        labObj.optVector3Dates[30] = RightLine_R[0].transform.position;
        labObj.optVector3Dates[31] = RightLine_R_Star[0].transform.position;
        labObj.optVector3Dates[32] = RightLine_R[1].transform.position;
        labObj.optVector3Dates[33] = RightLine_R_Star[1].transform.position;
        labObj.optVector3Dates[34] = RightLine_R[2].transform.position;
        labObj.optVector3Dates[35] = RightLine_R_Star[2].transform.position;
        labObj.optVector3Dates[36] = RightLine_R[3].transform.position;
        labObj.optVector3Dates[37] = RightLine_R_Star[3].transform.position;
        labObj.optVector3Dates[38] = RightLine_R[4].transform.position;
        labObj.optVector3Dates[39] = RightLine_R_Star[4].transform.position;

        // From here the _C arrays pair with _End arrays instead of _Star arrays. They use the same
        // interleaving, starting at slot 40.
        labObj.optVector3Dates[40] = TopLine_C[0].transform.position;
        labObj.optVector3Dates[41] = TopLine_C_End[0].transform.position;
        labObj.optVector3Dates[42] = TopLine_C[1].transform.position;
        labObj.optVector3Dates[43] = TopLine_C_End[1].transform.position;
        labObj.optVector3Dates[44] = TopLine_C[2].transform.position;
        labObj.optVector3Dates[45] = TopLine_C_End[2].transform.position;
        labObj.optVector3Dates[46] = TopLine_C[3].transform.position;
        labObj.optVector3Dates[47] = TopLine_C_End[3].transform.position;
        labObj.optVector3Dates[48] = TopLine_C[4].transform.position;
        labObj.optVector3Dates[49] = TopLine_C_End[4].transform.position;

        labObj.optVector3Dates[50] = DownLine_C[0].transform.position;
        labObj.optVector3Dates[51] = DownLine_C_End[0].transform.position;
        labObj.optVector3Dates[52] = DownLine_C[1].transform.position;
        labObj.optVector3Dates[53] = DownLine_C_End[1].transform.position;
        labObj.optVector3Dates[54] = DownLine_C[2].transform.position;
        labObj.optVector3Dates[55] = DownLine_C_End[2].transform.position;
        labObj.optVector3Dates[56] = DownLine_C[3].transform.position;
        labObj.optVector3Dates[57] = DownLine_C_End[3].transform.position;
        labObj.optVector3Dates[58] = DownLine_C[4].transform.position;
        labObj.optVector3Dates[59] = DownLine_C_End[4].transform.position;

        labObj.optVector3Dates[60] = LiftLine_C[0].transform.position;
        labObj.optVector3Dates[61] = LiftLine_C_End[0].transform.position;
        labObj.optVector3Dates[62] = LiftLine_C[1].transform.position;
        labObj.optVector3Dates[63] = LiftLine_C_End[1].transform.position;
        labObj.optVector3Dates[64] = LiftLine_C[2].transform.position;
        labObj.optVector3Dates[65] = LiftLine_C_End[2].transform.position;
        labObj.optVector3Dates[66] = LiftLine_C[3].transform.position;
        labObj.optVector3Dates[67] = LiftLine_C_End[3].transform.position;
        labObj.optVector3Dates[68] = LiftLine_C[4].transform.position;
        labObj.optVector3Dates[69] = LiftLine_C_End[4].transform.position;

        // The last group fills slots 70 to 79, which is why optVector3Dates needs at least 80
        // entries.
        labObj.optVector3Dates[70] = RightLine_C[0].transform.position;
        labObj.optVector3Dates[71] = RightLine_C_End[0].transform.position;
        labObj.optVector3Dates[72] = RightLine_C[1].transform.position;
        labObj.optVector3Dates[73] = RightLine_C_End[1].transform.position;
        labObj.optVector3Dates[74] = RightLine_C[2].transform.position;
        labObj.optVector3Dates[75] = RightLine_C_End[2].transform.position;
        labObj.optVector3Dates[76] = RightLine_C[3].transform.position;
        labObj.optVector3Dates[77] = RightLine_C_End[3].transform.position;
        labObj.optVector3Dates[78] = RightLine_C[4].transform.position;
        labObj.optVector3Dates[79] = RightLine_C_End[4].transform.position;
    }
    #endregion

    #region Reset
    /// <summary>
    /// Lowers any of LiftLine_R[0..4] whose local y is above CubLine_0's local y. Both values are
    /// localPosition, so each is measured in its own parent's space.
    /// </summary>
    private void ResetGuangXianPos()
    {
        // This starting value is overwritten on the first pass of the loop and never read.
        Vector3 guangXian = new Vector3();
        for (int i = 0; i < 5; i++)
        {
            guangXian = LiftLine_R[i].transform.localPosition;
            // Only objects above the limit are changed; an object at or below it keeps its
            // position. For example, with a local y of 2.5 and a CubLine_0 local y of 1.8, the
            // object is moved to 1.8, while one at 1.2 is left alone.
            if (guangXian.y > CubLine_0.transform.localPosition.y)
            {
                // Keeps x and sets y to the limit, but also forces local z to 0. A clamped line
                // therefore loses any local z offset, while an unclamped one keeps its offset.
                LiftLine_R[i].transform.localPosition = new Vector3(LiftLine_R[i].transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
            }
        }
    }
    #endregion
}
