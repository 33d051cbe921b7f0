using UnityEngine;

/// <summary>
/// The camera values of a scene that the electrics scene's 3D switch copies (RunElectrics_S),
/// which no file declares.
/// </summary>
public partial class LabScene
{
    public Vector3 operatePosition1Value;
    public Vector3 operateLookAtPosition1Value;
    public float operateFieldOfView1Value;
}
