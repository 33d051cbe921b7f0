// Written for the build: phy_zenvano_004 sets the camera's farthest position,
// Lab3D.labScene.maxCameraPosition1, which no file held.
using UnityEngine;

public partial class LabScene
{
    public Vector3 maxCameraPosition1;
}
