public partial class _AnHe_S
{
    /// <summary>
    /// Lines every guide line up with the box's corners again (after the corners are restored from
    /// saved data), by the same passes that follow a dragged corner: top and left, bottom and left
    /// (centred in depth between corners 2 and 3), bottom and right, top and right.
    /// </summary>
    void SetLine()
    {
        FollowTopAndLift();
        FollowDownAndLift(CubLine_2.transform, CubLine_3.transform);
        FollowDownAndRight();
        FollowTopAndRight();
    }
}
