using UnityEngine;

/// <summary>Members of LabObjectNewton the tracks use and no file declares.</summary>
public partial class LabObjectNewton
{
    /// <summary>The track's position kept when it is moved (to restore it).</summary>
    public Vector3 position_Bak;
    /// <summary>The kind of object (e.g. 1400 an arc track).</summary>
    public int iType;
}
