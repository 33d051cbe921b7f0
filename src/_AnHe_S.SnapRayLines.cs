/*
 * Snaps eight groups of line objects (Top, Down, Lift and Right, each in an _R and a _C set) onto
 * a frame marked by the CubLine_0 to CubLine_7 transforms. For each non-null entry it writes a
 * segment into the object's TCControler and calls Refresh. It then moves the object in world
 * space: one axis is clamped between two markers, the other is pinned to a marker, and z is set to
 * the midpoint of two markers' z. No group reads another group's results, so their order does not
 * change the outcome. The markers are read fresh on every call, so the result follows wherever
 * they are when this runs.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// The attribute stops the runtime from inlining this method into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetGuangXianTC()
    {
        // The loop bound is the Top_R count rather than the array's Length, so only the first
        // Top_R slots are visited.
        for (int topR = 0; topR < Top_R; ++topR)
        {
            // Null slots are skipped and keep whatever segment and position they had.
            if (this.TopLine_R[topR] != null)
            {
                TCControler component = this.TopLine_R[topR].GetComponent<TCControler>();
                // The segment is built from the markers' local x and y with z forced to 0. It runs
                // horizontally from CubLine_0 to CubLine_6's x, at CubLine_0's height.
                component.lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0.0f);
                component.lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0.0f);
                // Both endpoints are assigned before Refresh, so the call sees the complete new
                // segment rather than a half-updated one.
                component.Refresh();
                // The placement below uses world positions, unlike the local values given to the
                // segment.
                Vector3 position = this.TopLine_R[topR].transform.position;
                // x is clamped to the span between CubLine_0 and CubLine_6. For example, with
                // CubLine_0.x = -2 and CubLine_6.x = 3: x = 5 snaps to 3 and takes CubLine_6's y,
                // x = -4 snaps to -2 at CubLine_0's y, and x = 1 stays at CubLine_0's y. z is
                // always halfway between CubLine_0 and CubLine_1.
                if (position.x < this.CubLine_0.transform.position.x)
                    this.TopLine_R[topR].transform.position = new Vector3(this.CubLine_0.transform.position.x, this.CubLine_0.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
                else if (position.x > this.CubLine_6.transform.position.x)
                    this.TopLine_R[topR].transform.position = new Vector3(this.CubLine_6.transform.position.x, this.CubLine_6.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
                else
                    this.TopLine_R[topR].transform.position = new Vector3(position.x, this.CubLine_0.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
            }
        }

        // The DownLine_R slots follow the same steps, bounded by Down_R.
        for (int downR = 0; downR < Down_R; ++downR)
        {
            if (this.DownLine_R[downR] != null)
            {
                TCControler component = this.DownLine_R[downR].GetComponent<TCControler>();
                // This segment is horizontal from CubLine_2 to CubLine_4's x, at CubLine_2's
                // height.
                component.lineBegin = new Vector3(this.CubLine_2.transform.localPosition.x, this.CubLine_2.transform.localPosition.y, 0.0f);
                component.lineEnd = new Vector3(this.CubLine_4.transform.localPosition.x, this.CubLine_2.transform.localPosition.y, 0.0f);
                component.Refresh();
                Vector3 position = this.DownLine_R[downR].transform.position;
                // x is clamped between CubLine_2 and CubLine_4. y is CubLine_2's in all three
                // branches, including the right-hand clamp, and z is the midpoint of CubLine_2 and
                // CubLine_3.
                if (position.x < this.CubLine_2.transform.position.x)
                    this.DownLine_R[downR].transform.position = new Vector3(this.CubLine_2.transform.position.x, this.CubLine_2.transform.position.y, (this.CubLine_2.transform.position.z + this.CubLine_3.transform.position.z) / 2f);
                else if (position.x > this.CubLine_4.transform.position.x)
                    this.DownLine_R[downR].transform.position = new Vector3(this.CubLine_4.transform.position.x, this.CubLine_2.transform.position.y, (this.CubLine_2.transform.position.z + this.CubLine_3.transform.position.z) / 2f);
                else
                    this.DownLine_R[downR].transform.position = new Vector3(position.x, this.CubLine_2.transform.position.y, (this.CubLine_2.transform.position.z + this.CubLine_3.transform.position.z) / 2f);
            }
        }

        // The Lift group is vertical, so from here y is clamped and x is fixed.
        for (int liftR = 0; liftR < Lift_R; ++liftR)
        {
            if (this.LiftLine_R[liftR] != null)
            {
                TCControler component = this.LiftLine_R[liftR].GetComponent<TCControler>();
                // The segment runs from CubLine_2's height to CubLine_0's, both at CubLine_0's x.
                // The LiftLine_C loop writes the same two points in the opposite order.
                component.lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_2.transform.localPosition.y, 0.0f);
                component.lineEnd = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0.0f);
                component.Refresh();
                Vector3 position = this.LiftLine_R[liftR].transform.position;
                // The upper test uses CubLine_0 and the lower test CubLine_2, which expects
                // CubLine_0 to sit higher; if it does not, the first test that matches decides.
                // For example, with CubLine_0.y = 4 and CubLine_2.y = -1: y = 6 becomes 4, y = -3
                // becomes -1, and y = 2 stays. x is always CubLine_0's, and z is the
                // CubLine_0/CubLine_1 midpoint.
                if (position.y > this.CubLine_0.transform.position.y)
                    this.LiftLine_R[liftR].transform.position = new Vector3(this.CubLine_0.transform.position.x, this.CubLine_0.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
                else if (position.y < this.CubLine_2.transform.position.y)
                    this.LiftLine_R[liftR].transform.position = new Vector3(this.CubLine_0.transform.position.x, this.CubLine_2.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
                else
                    this.LiftLine_R[liftR].transform.position = new Vector3(this.CubLine_0.transform.position.x, position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
            }
        }

        // The RightLine_R slots are handled on the CubLine_6 side of the frame.
        for (int rightR = 0; rightR < Right_R; ++rightR)
        {
            if (this.RightLine_R[rightR] != null)
            {
                TCControler component = this.RightLine_R[rightR].GetComponent<TCControler>();
                // The segment runs from CubLine_6 down to CubLine_4's height, at CubLine_6's x.
                component.lineBegin = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_6.transform.localPosition.y, 0.0f);
                component.lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_4.transform.localPosition.y, 0.0f);
                component.Refresh();
                Vector3 position = this.RightLine_R[rightR].transform.position;
                // y is clamped between CubLine_4 and CubLine_6. The upper clamp takes both x and y
                // from CubLine_6, while the lower clamp and the in-range case take x from
                // CubLine_4. z is the midpoint of CubLine_4 and CubLine_5.
                if (position.y > this.CubLine_6.transform.position.y)
                    this.RightLine_R[rightR].transform.position = new Vector3(this.CubLine_6.transform.position.x, this.CubLine_6.transform.position.y, (this.CubLine_4.transform.position.z + this.CubLine_5.transform.position.z) / 2f);
                else if (position.y < this.CubLine_4.transform.position.y)
                    this.RightLine_R[rightR].transform.position = new Vector3(this.CubLine_4.transform.position.x, this.CubLine_4.transform.position.y, (this.CubLine_4.transform.position.z + this.CubLine_5.transform.position.z) / 2f);
                else
                    this.RightLine_R[rightR].transform.position = new Vector3(this.CubLine_4.transform.position.x, position.y, (this.CubLine_4.transform.position.z + this.CubLine_5.transform.position.z) / 2f);
            }
        }

        // The _C loops repeat the four _R shapes. They differ mainly in which pair of markers
        // supplies z.
        for (int topC = 0; topC < Top_C; ++topC)
        {
            if (this.TopLine_C[topC] != null)
            {
                TCControler component = this.TopLine_C[topC].GetComponent<TCControler>();
                // This segment is identical to the one written for TopLine_R.
                component.lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0.0f);
                component.lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0.0f);
                component.Refresh();
                Vector3 position = this.TopLine_C[topC].transform.position;
                // The x clamp and y choices match TopLine_R, but z is the midpoint of CubLine_6
                // and CubLine_7 instead of CubLine_0 and CubLine_1.
                if (position.x < this.CubLine_0.transform.position.x)
                    this.TopLine_C[topC].transform.position = new Vector3(this.CubLine_0.transform.position.x, this.CubLine_0.transform.position.y, (this.CubLine_6.transform.position.z + this.CubLine_7.transform.position.z) / 2f);
                else if (position.x > this.CubLine_6.transform.position.x)
                    this.TopLine_C[topC].transform.position = new Vector3(this.CubLine_6.transform.position.x, this.CubLine_6.transform.position.y, (this.CubLine_6.transform.position.z + this.CubLine_7.transform.position.z) / 2f);
                else
                    this.TopLine_C[topC].transform.position = new Vector3(position.x, this.CubLine_0.transform.position.y, (this.CubLine_6.transform.position.z + this.CubLine_7.transform.position.z) / 2f);
            }
        }

        // The DownLine_C slots are bounded by Down_C.
        for (int downC = 0; downC < Down_C; ++downC)
        {
            if (this.DownLine_C[downC] != null)
            {
                TCControler component = this.DownLine_C[downC].GetComponent<TCControler>();
                // This segment is identical to DownLine_R's, from CubLine_2 to CubLine_4 at
                // CubLine_2's height.
                component.lineBegin = new Vector3(this.CubLine_2.transform.localPosition.x, this.CubLine_2.transform.localPosition.y, 0.0f);
                component.lineEnd = new Vector3(this.CubLine_4.transform.localPosition.x, this.CubLine_2.transform.localPosition.y, 0.0f);
                component.Refresh();
                Vector3 position = this.DownLine_C[downC].transform.position;
                // The x clamp matches DownLine_R, except that the right-hand clamp takes y from
                // CubLine_4 rather than CubLine_2. z is the midpoint of CubLine_4 and CubLine_5.
                if (position.x < this.CubLine_2.transform.position.x)
                    this.DownLine_C[downC].transform.position = new Vector3(this.CubLine_2.transform.position.x, this.CubLine_2.transform.position.y, (this.CubLine_4.transform.position.z + this.CubLine_5.transform.position.z) / 2f);
                else if (position.x > this.CubLine_4.transform.position.x)
                    this.DownLine_C[downC].transform.position = new Vector3(this.CubLine_4.transform.position.x, this.CubLine_4.transform.position.y, (this.CubLine_4.transform.position.z + this.CubLine_5.transform.position.z) / 2f);
                else
                    this.DownLine_C[downC].transform.position = new Vector3(position.x, this.CubLine_2.transform.position.y, (this.CubLine_4.transform.position.z + this.CubLine_5.transform.position.z) / 2f);
            }
        }

        // The LiftLine_C slots are bounded by Lift_C.
        for (int liftC = 0; liftC < Lift_C; ++liftC)
        {
            if (this.LiftLine_C[liftC] != null)
            {
                TCControler component = this.LiftLine_C[liftC].GetComponent<TCControler>();
                // Unlike LiftLine_R, the segment starts at CubLine_0's height and ends at
                // CubLine_2's.
                component.lineBegin = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_0.transform.localPosition.y, 0.0f);
                component.lineEnd = new Vector3(this.CubLine_0.transform.localPosition.x, this.CubLine_2.transform.localPosition.y, 0.0f);
                component.Refresh();
                Vector3 position = this.LiftLine_C[liftC].transform.position;
                // Placement matches LiftLine_R exactly, including the fixed CubLine_0 x and the
                // CubLine_0/CubLine_1 z midpoint.
                if (position.y > this.CubLine_0.transform.position.y)
                    this.LiftLine_C[liftC].transform.position = new Vector3(this.CubLine_0.transform.position.x, this.CubLine_0.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
                else if (position.y < this.CubLine_2.transform.position.y)
                    this.LiftLine_C[liftC].transform.position = new Vector3(this.CubLine_0.transform.position.x, this.CubLine_2.transform.position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
                else
                    this.LiftLine_C[liftC].transform.position = new Vector3(this.CubLine_0.transform.position.x, position.y, (this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2f);
            }
        }

        // The RightLine_C slots are bounded by Right_C.
        for (int rightC = 0; rightC < Right_C; ++rightC)
        {
            if (this.RightLine_C[rightC] != null)
            {
                TCControler component = this.RightLine_C[rightC].GetComponent<TCControler>();
                // This segment is identical to RightLine_R's.
                component.lineBegin = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_6.transform.localPosition.y, 0.0f);
                component.lineEnd = new Vector3(this.CubLine_6.transform.localPosition.x, this.CubLine_4.transform.localPosition.y, 0.0f);
                component.Refresh();
                Vector3 position = this.RightLine_C[rightC].transform.position;
                // The y clamp and the choice of x match RightLine_R; only z differs, taking the
                // CubLine_6/CubLine_7 midpoint.
                if (position.y > this.CubLine_6.transform.position.y)
                    this.RightLine_C[rightC].transform.position = new Vector3(this.CubLine_6.transform.position.x, this.CubLine_6.transform.position.y, (this.CubLine_6.transform.position.z + this.CubLine_7.transform.position.z) / 2f);
                else if (position.y < this.CubLine_4.transform.position.y)
                    this.RightLine_C[rightC].transform.position = new Vector3(this.CubLine_4.transform.position.x, this.CubLine_4.transform.position.y, (this.CubLine_6.transform.position.z + this.CubLine_7.transform.position.z) / 2f);
                else
                    this.RightLine_C[rightC].transform.position = new Vector3(this.CubLine_4.transform.position.x, position.y, (this.CubLine_6.transform.position.z + this.CubLine_7.transform.position.z) / 2f);
            }
        }
    }
}
