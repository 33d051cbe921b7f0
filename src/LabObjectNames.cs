using UnityEngine;

/// <summary>Type names of the optics instruments (LabObject.type); only the concave lens (6) is read.</summary>
public static class Globe
{
    public static readonly string[] m_strTypeOpticsInstrument = { "", "", "", "", "", "", "凹透镜" };
    /// <summary>Property-panel row kind of the title rows these instruments write.</summary>
    public const string strTypeEnum = PropertySet.TITLE;
}

/// <summary>Resources folder of the field-region prefabs.</summary>
public static class _root
{
    public const string strModulePath = "B_3d_AreaObj/_AreaObjects";
}

/// <summary>LabObjectNewton.iNewtonType of the drag-medium region (_MovingObject's Force_Area reads 1001).</summary>
public enum NewtonType
{
    树 = 1001,
}

/// <summary>LabObjectNewton.iNewtonType of a user-applied force (_MovingObject's Force_ManMade reads 200).</summary>
public static class NewtonTypeNO
{
    public const int NO200_MovingObject = 200;
}

/// <summary>Lab3D.mouseState: 0 up, 1 just pressed, 2 held, 3 just released.</summary>
public static class MouseState
{
    public const int NONE = 0;
    public const int CLICK = 3;
    public const int DOUBLECLICK = 4;
    // The names the experiments use.
    public const int None = 0;
    public const int Down = 1;
    public const int OneClick = 1;
    public const int pressed = 1;
    public const int press = 1;
    public const int Up = 3;
    public const int release = 3;
    // JieXianZhuColliderCtrl picks a clip up on RightDown and snaps it on the "first frame up"
    // after it: the press and the release.
    public const int RightDown = 1;
    public const int LeftDown = 3;
}

/// <summary>LabObject.limit*Type under the names the simple ray uses: 0 free, 2 between the limits.</summary>
public static class AnimateType
{
    public const int 宿主 = Lab3D.LimitType.Free;
    public const int 循环循环 = Lab3D.LimitType.Limited;
}

/// <summary>LabObject.type of objects that are neither instruments nor devices.</summary>
public static class LabObjectType
{
    public const string 杂物 = "杂物";
    public const string 气体 = "气体";
    public const string 烟雾 = "烟雾";
}

/// <summary>
/// A screen side of the optical bench: the marker objects placed along it, the object it is bound
/// to and the point on it, which of its end cubes are in use, and how many rays it takes.
/// </summary>
public class S_1 : MonoBehaviour
{
    public GameObject[] S1_;
    public GameObject BangDingObj;
    public GameObject BangDingPos;
    public bool S1_Cub_1;
    public bool S1_Cub_2;
    public bool S2_Cub_1;
    public bool S2_Cub_2;
    public int iGuangXianShuLiang;

    public void SetGuangXianShuLiang(int count)
    {
        iGuangXianShuLiang = count;
    }
}

/// <summary>LabObject.type of the big props.</summary>
public static class DALRATRALab
{
    public const string BigThing = "BigThing";
}
