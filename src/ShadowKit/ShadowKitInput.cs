// Stands in for the ShadowKit (Shadow Creator) headset SDK's input, SCInput and ActionInput; it
// lies beside the SDK's types (ShadowKitTypes.cs), which it uses. No headset or handle is present:
// no key event or touch is ever raised, every key rests up, the handle keeps the identity rotation
// and the touch pad reads zero.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ShadowKit
{
    public static class SCInput
    {
        public static event System.Action AnyKeyDownEvent;
    }
}

namespace ShadowKit.Action
{
    public static class ActionInput
    {
        public static event System.Action<int> TouchBeginEvent;
        public static event System.Action<int> TouchEndEvent;

        public static readonly Dictionary<ActionKeyCode, ActionKeyEvent> ActionKeys = new Dictionary<ActionKeyCode, ActionKeyEvent>();

        // One touch position per handle (device 0 and 1).
        public static readonly Vector2[] DeviceTouchPosition = new Vector2[2];

        static ActionInput()
        {
            foreach (ActionKeyCode key in Enum.GetValues(typeof(ActionKeyCode)))
                ActionKeys[key] = ActionKeyEvent.UP;
        }

        public static Quaternion getBluetoothHandleRotation(int deviceId) { return Quaternion.identity; }
    }
}
