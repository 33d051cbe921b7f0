/// <summary>
/// Values run from 1024 to 1036, so a new event must take 1037 or later. Valnodex.Internal declares its
/// own RenderEventType numbered from 0, and inside that namespace the unqualified name binds to
/// that one.
/// </summary>
public enum RenderEventType
{
    InitRenderThread = 1024,
    Pause = 1025,
    Resume = 1026,
    LeftEyeEndFrame = 1027,
    RightEyeEndFrame = 1028,
    TimeWarp = 1029,
    ResetVrModeParms = 1030,
    ShutdownRenderThread = 1031,
    BeginEye = 1032,
    EndEye = 1033,
    BoundaryRenderLeft = 1034,
    BoundaryRenderRight = 1035,
    BothEyeEndFrame = 1036,
}

/// <summary>
/// NoVR is 0, so a default or uninitialized VRType field reads as NoVR.
/// </summary>
public enum VRType
{
    NoVR = 0,
    PICO = 1,
    WindowsMR = 2,
    HTC = 3,
}

/// <summary>
/// A plain struct of four strings and an int. As a value type it is copied on assignment, and its
/// default leaves every string null and UIType 0.
/// </summary>
public struct VRXExecParam
{
    public string name;
    public string type;
    public string param;
    public string path;
    public int UIType;
}

public enum VRXHighlightComponentType
{
    None = 0,
    Drivepipe = 1,
    OilConservator = 2,
    LeadWire = 3,
    TerminalBox = 4,
    MechanismCase = 5,
    Chiller = 6,
    OilLeakage = 7,
}

public enum VRXMode
{
    None = 0,
    Teaching = 1,
    Study = 2,
    Training = 3,
    Examination = 4,
}

/// <summary>
/// Values run from 0 to 16 without gaps, and None at 0 is also what a default VRXNotify holds.
/// </summary>
public enum VRXNotify
{
    None = 0,
    SocketClientStarted = 1,
    SetLimitList = 2,
    StartPlay = 3,
    Pause = 4,
    Resume = 5,
    SetVolume = 6,
    SyncData = 7,
    HighlightComponent = 8,
    ResetAngle = 9,
    ExtraData = 10,
    ExecParam = 11,
    LessonClose = 12,
    LoginInfo = 13,
    VRXNotifyOk = 14,
    VRXNotifyStart = 15,
    VRXNotifyLeave = 16,
}

/// <summary>
/// Immediate is 0 and so is the default task type.
/// </summary>
public enum VRXTaskType
{
    Immediate = 0,
    Queue = 1,
    Parallel = 2,
}

/// <summary>
/// Each member's value equals the number its name spells, from zero=0 to ten=10, so casting a
/// member to int gives that number.
/// </summary>
public enum celiang
{
    zero = 0,
    one = 1,
    two = 2,
    three = 3,
    four = 4,
    five = 5,
    six = 6,
    seven = 7,
    eight = 8,
    nine = 9,
    ten = 10,
}
