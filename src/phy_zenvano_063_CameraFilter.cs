// Written for the build: phy_zenvano_063 blurs the microscope camera through this image effect
// (its Radius), which no file held. A render effect: nothing is drawn, the component keeps its
// radius.
using UnityEngine;

public class phy_zenvano_063_CameraFilter : MonoBehaviour
{
    public float Radius;
}
