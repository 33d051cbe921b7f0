// Stands in for the Valnodex (pelvomex) headset SDK: the viewer singleton, its device and the
// instant native API. No headset is present: sync frames are not supported, no frame id is
// reported and both controllers read as disconnected.
using UnityEngine;

namespace Valnodex.Internal
{
    public class ValnodexDevice
    {
        public bool IsSyncFrameSupported() { return false; }

        // Without a device, enabling sync frames has no effect.
        public void SetEnableSyncFrame(bool enable) { }

        public bool IsSyncFrameEnabled() { return false; }

        public string GetSyncFrameUrl() { return string.Empty; }
    }

    public class ValnodexViewer : MonoBehaviour
    {
        static ValnodexViewer instance;
        readonly ValnodexDevice device = new ValnodexDevice();

        // Like the SDK, the viewer creates itself on first use when the scene holds none.
        public static ValnodexViewer Instance
        {
            get
            {
                if (instance == null)
                    instance = FindObjectOfType<ValnodexViewer>();
                if (instance == null)
                    instance = new GameObject("ValnodexViewerMain").AddComponent<ValnodexViewer>();
                return instance;
            }
        }

        public ValnodexDevice GetDevice() { return device; }

        public int GetFrameId() { return 0; }
    }

    public static class ValnodexInstantNativeApi
    {
        public enum PelvomexDeviceType
        {
            HMD = 0,
            LeftController = 1,
            RightController = 2,
        }

        public struct Pelvomex_ControllerStates
        {
            public int connectStatus;
        }

        public static Pelvomex_ControllerStates GetControllerStates(PelvomexDeviceType deviceType)
        {
            return new Pelvomex_ControllerStates();
        }
    }
}
