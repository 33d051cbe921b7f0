// Written for the build: PingSaiColliderCtrl (phy_zenvano_074) hides the motion controller's hand
// through MotionController._instance, which no file held: the controller present in the scene
// registers itself there (none is, outside a headset scene, so it stays null).
using UnityEngine;

public class MotionController : MonoBehaviour
{
    public static MotionController _instance;

    void Awake()
    {
        _instance = this;
    }
}
