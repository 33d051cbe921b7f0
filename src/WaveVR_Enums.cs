/// <summary>
/// Members are numbered by position from zero, so reordering them changes any stored or serialized
/// value.
/// </summary>
public enum WVR_SimulationOption {
    // Enable neck model when no position
    WhenNoPosition,
    // Forced enable neck model
    ForceSimulation,
    // Disable neck model
    NoSimulation,
}

public enum WVR_TrackTiming {
    // Track when update
    WhenUpdate,
    // Track when new poses
    WhenNewPoses,
}

public enum WaveVR_EInputModule {
    Controller,
    Gaze,
}

//----------------UI----------
public enum _JDUICanvasRayCast
{
    Graphic=0,   //图片射线
    World=1,    //世界射线 需要添加碰撞器

}
