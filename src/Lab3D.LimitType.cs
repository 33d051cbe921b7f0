/// <summary>LabObject.limit*Type: 0 leaves the value as it is, 2 keeps it between the limits (FixPosition).</summary>
public static partial class Lab3D
{
    public static class LimitType
    {
        public const int Free = 0;
        public const int Limited = 2;
        public const int NONE = Free;
        public const int LIMITED = Limited;
    }
}
