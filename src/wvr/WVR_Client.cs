using System;
using System.Runtime.InteropServices;
using UnityEngine;
using wvr;

#region Common
namespace wvr
{
    /// <summary>
    /// AppType
    /// </summary>
    public enum WVR_AppType
    {
        /// <summary>
        /// Values start at 1, so a default-initialized field of this type holds 0, which names no
        /// member.
        /// </summary>
        WVR_AppType_VRContent = 1, ///< For VR content, hmd will enter into WVR_DisplayMode_Immersive_0DoF or WVR_DisplayMode_Immersive_3DoF or WVR_DisplayMode_Immersive_6DoF mode
        WVR_AppType_NonVRContent = 2, ///< For 2D content, hmd will enter into WVR_DisplayMode_Window2D mode
    }
}
#endregion
#region Client


#endregion
#region Device


#endregion
#region Event


#endregion
#region Interface


#endregion
#region Render

namespace wvr
{
    /// <summary>
    /// Stencil mesh.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct StencilMesh_t
    {
        /// <summary>
        /// Sequential layout makes field order the native order, so reordering or inserting fields
        /// breaks interop.
        /// </summary>
        public uint vertCount; ///< Vertex count.
        /// <summary>
        /// vertData and indexData are raw addresses, so the buffers behind them must stay alive
        /// while native code reads this struct.
        /// </summary>
        public System.IntPtr vertData; ///< Vertex data. Caller allocates memory.
        public uint triCount; ///< Triangle count.
        public System.IntPtr indexData; ///< Index data, max value is triCount x 3.
    }

}

#endregion
#region Tracker

namespace wvr
{
    /// <summary>
    /// meshName arrives as a raw pointer, not a string, so reading the name needs an explicit
    /// Marshal conversion.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FBXInfo_t
    {
        public WVR_Matrix4f_t matrix;
        public UInt32 verticeCount;
        public UInt32 normalCount;
        public UInt32 uvCount;
        public UInt32 indiceCount;
        public System.IntPtr meshName;
    }

}

#endregion
namespace wvr
{
    /// <summary>
    /// Offsets fix the native layout. id at 0 and type at 4 are 4-byte enums, and axis (two floats)
    /// fills bytes 8 to 15, 16 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct WVR_AnalogState_t
    {
        [FieldOffset(0)]
        public WVR_InputId id;
        [FieldOffset(4)]
        public WVR_AnalogType type;
        [FieldOffset(8)]
        public WVR_Axis_t axis;
    }

    /// <summary>
    /// Declaration order fixes the values 0, 1, 2, and 2D comes before 1D, so do not sort these.
    /// </summary>
    public enum WVR_AnalogType
    {
        WVR_AnalogType_None,
        WVR_AnalogType_2D,
        WVR_AnalogType_1D,
    }

    /// <summary>
    /// Structs default to sequential layout, so x then y take 8 bytes, matching offset 8 in
    /// WVR_AnalogState_t.
    /// </summary>
    public struct WVR_Axis_t
    {
        public float x;
        public float y;
    }

    /// <summary>
    /// Unknown sits at 0 here and in the two enums below, so a zero-filled or default value reads
    /// as unknown.
    /// </summary>
    public enum WVR_BatteryStatus
    {
        WVR_BatteryStatus_Unknown,
        WVR_BatteryStatus_Normal,
        WVR_BatteryStatus_Low,
        WVR_BatteryStatus_UltraLow,
    }

    public enum WVR_ChargeStatus
    {
        WVR_ChargeStatus_Unknown,
        WVR_ChargeStatus_Discharging,
        WVR_ChargeStatus_Charging,
        WVR_ChargeStatus_Full,
    }

    public enum WVR_BatteryTemperatureStatus
    {
        WVR_BatteryTemperature_Unknown,
        WVR_BatteryTemperature_Normal,
        WVR_BatteryTemperature_Overheat,
        WVR_BatteryTemperature_UltraOverheat,
    }
}

namespace wvr
{
    // Structure behind WVR_EventHandle
    // [WVR_CommonEvent_t][Event Data][An optional error message (64 bytes)]

    public struct WVR_CommonEvent_t
    {
        /// <summary>
        /// Field order is the header's byte order; adding a field here shifts the event data that
        /// follows the header.
        /// </summary>
        public WVR_EventType type; // Input event type.
        public Int64 timestamp; // The time of the event occurred.
    }

    /// <summary>
    /// None is 0, so a default-initialized state reads as no error.
    /// </summary>
    public enum WVR_DeviceErrorState
    {
        WVR_DeviceErrorState_None = 0,
        WVR_DeviceErrorState_BatteryOverheat = 1, // Err_battery_overheat
        WVR_DeviceErrorState_BatteryOvervoltage = 2, // Err_battery_overvoltage
        WVR_DeviceErrorState_DeviceConnectFail = 3, // Err_device_connect_fail
        WVR_DeviceErrorState_DeviceLostTracking = 4, // Err_device_lost_tracking
        WVR_DeviceErrorState_ChargeFail = 5, // Err_device_can_not_charge
    }
}

namespace wvr
{
    ///< Structure of Boundary SubArea
    [StructLayout(LayoutKind.Explicit)]
    public struct WVR_ArenaArea_t
    {
        /// <summary>
        /// rectangle and round share offset 0, so writing one overwrites the other: round.diameter
        /// occupies the same bytes as rectangle.width.
        /// </summary>
        [FieldOffset(0)]
        public WVR_ArenaRectangle_t rectangle;
        [FieldOffset(0)]
        public WVR_ArenaRound_t round;
    }

    public struct WVR_ArenaRectangle_t
    {
        public float width; ///< (unit: meter) The width of rectangle boundary.
        public float length; ///< (unit: meter) The length of rectangle boundary.
    }

    public struct WVR_ArenaRound_t
    {
        public float diameter; ///< (unit: meter) The diameter of round boundary.
    }

    ///< Boundary shape
    public enum WVR_ArenaShape
    {
        WVR_ArenaShape_None = 0, ///< Boundary not set.
        WVR_ArenaShape_Rectangle = 1, ///< Rectangle boundary.
        WVR_ArenaShape_Round = 2, ///< Round boundary.
    }

    ///< Boundary visibility
    public enum WVR_ArenaVisible
    {
        WVR_ArenaVisible_Auto = 0, ///< Let WaveVR SDK choose when arena should be visible.
        WVR_ArenaVisible_ForceOn = 1, ///< Arena always visible.
        WVR_ArenaVisible_ForceOff = 2, ///< Arena always invisible.
    }

    ///< Boundary structure
    public struct WVR_Arena_t
    {
        /// <summary>
        /// Read area only through the member that matches shape; with None the area bytes describe
        /// no boundary.
        /// </summary>
        public WVR_ArenaShape shape; ///< Boundary shape.
        public WVR_ArenaArea_t area; ///< Boundary sub area.
    }
}

namespace wvr
{
    /// <summary>
    /// Invalid is 0 here and in the other camera enums, so an unfilled value never matches a real
    /// format, type or position.
    /// </summary>
    public enum WVR_CameraImageFormat
    {
        WVR_CameraImageFormat_Invalid,
        /// <summary>
        /// YUV 4:2:0 uses 12 bits per pixel, so a 640 x 480 frame takes 640 * 480 * 1.5 = 460800
        /// bytes.
        /// </summary>
        WVR_CameraImageFormat_YUV_420,
        WVR_CameraImageFormat_Grayscale,
    }

    public enum WVR_CameraImageType
    {
        WVR_CameraImageType_Invalid,
        WVR_CameraImageType_SingleEye,
        WVR_CameraImageType_DualEye,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WVR_CameraInfo_t
    {
        public WVR_CameraImageType imgType;
        public WVR_CameraImageFormat imgFormat;
        public UInt32 width;
        public UInt32 height;
        public UInt32 size;
    }

    public struct WVR_CameraIntrinsic_t
    {
        public WVR_Vector2f_t focalLength;
        public WVR_Vector2f_t principalPoint;
    }

    public enum WVR_CameraPosition
    {
        WVR_CameraPosition_Invalid,
        WVR_CameraPosition_left,
        WVR_CameraPosition_Right,
    }
}
