// Written for the build: Instance021 tags the parts that leave the hand with Tags.componentOffHand,
// which no file held; the tag is the member's name, as tag-name classes write them.
public static class Tags
{
    public const string componentOffHand = "componentOffHand";
}
