// Stands in for the SteamVR Unity plugin (Valve.VR: SteamVR input actions and the OpenVR API).
// No headset is present: actions never report a press, the touchpad axis stays at zero, and the
// OpenVR system answers every device property read with "invalid device".
using System.Text;
using UnityEngine;

namespace Valve.VR
{
    public enum SteamVR_Input_Sources
    {
        Any,
        LeftHand,
        RightHand,
    }

    public class SteamVR_Action_Boolean
    {
        public bool GetStateDown(SteamVR_Input_Sources inputSource) { return false; }

        public bool GetStateUp(SteamVR_Input_Sources inputSource) { return false; }
    }

    public class SteamVR_Action_Vector2
    {
        public Vector2 GetAxis(SteamVR_Input_Sources inputSource) { return Vector2.zero; }
    }

    public enum ETrackedDeviceProperty
    {
        Prop_TrackingSystemName_String = 1000,
    }

    public enum ETrackedPropertyError
    {
        TrackedProp_Success = 0,
        TrackedProp_InvalidDevice = 5,
    }

    public class CVRSystem
    {
        public uint GetStringTrackedDeviceProperty(uint unDeviceIndex, ETrackedDeviceProperty prop, StringBuilder pchValue, uint unBufferSize, ref ETrackedPropertyError pError)
        {
            pError = ETrackedPropertyError.TrackedProp_InvalidDevice;
            return 0;
        }
    }

    public class OpenVR
    {
        static readonly CVRSystem system = new CVRSystem();

        public static CVRSystem System { get { return system; } }
    }
}
