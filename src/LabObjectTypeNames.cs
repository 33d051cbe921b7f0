/// <summary>LabObject.type of the optics instruments, under the two names their scripts use.</summary>
public static partial class Lab3D
{
    public partial class LabObject
    {
        public static class typeEnum
        {
            public const string optic = "Optics";
        }
    }
}

public static class ObjType
{
    public const string Optics = Lab3D.LabObject.typeEnum.optic;
}

/// <summary>The track box's type name (also the kind of link it offers) and its prefab.</summary>
public static class TypeLab
{
    public const string LABB = "TCBoxA";
    public const string prefabPTC = "_TCBoxA_S.prefab";
}
