// Stands in for the zSpace Core SDK (zSpace.Core.ZCore, zSpace.Logging) and the zView SDK
// (zSpace.zView.ZView). No zSpace display, stylus or zView viewer is present: no target is ever
// visible, the viewport is the ZCore object's own pose, and zView holds no connection.
using System;
using UnityEngine;

namespace zSpace.Core
{
    public class ZCore : MonoBehaviour
    {
        public enum TargetType
        {
            Head = 0,
            Primary = 1,
        }

        // The camera that renders the stereo view; the SDK sets it up on its rig.
        public GameObject CurrentCameraObject;

        public float ViewerScale = 1.0f;

        public Camera GetCenterCamera()
        {
            return CurrentCameraObject != null ? CurrentCameraObject.GetComponent<Camera>() : null;
        }

        public bool IsTargetVisible(TargetType targetType) { return false; }

        // The display's viewport stands where the ZCore object stands.
        public Vector3 GetViewportWorldCenter() { return transform.position; }

        public Quaternion GetViewportWorldRotation() { return transform.rotation; }
    }
}

namespace zSpace.Logging
{
    public class DebugLogger
    {
        public readonly Type Owner;

        public DebugLogger(Type owner) { Owner = owner; }
    }

    public static class Log
    {
        public static DebugLogger Debug(Type owner) { return new DebugLogger(owner); }
    }
}

namespace zSpace.zView
{
    public class ZView : MonoBehaviour
    {
        public enum ConnectionCloseAction
        {
            None = 0,
        }

        public enum ConnectionCloseReason
        {
            UserRequested = 1,
        }

        // No viewer is running, so no connection is ever made.
        public IntPtr GetCurrentActiveConnection() { return IntPtr.Zero; }

        public void ConnectToDefaultViewer() { }

        public void CloseConnection(IntPtr connection, ConnectionCloseAction action, ConnectionCloseReason reason, string reasonDetails) { }
    }
}
