/*
 * Declares a payment type, key codes and key events, and one handler interface for each key press
 * and release. Each interface extends Unity's IEventSystemHandler, so it can be the target type of
 * ExecuteEvents calls on a GameObject.
 */
using UnityEngine.EventSystems;

namespace ShadowKit
{
    public enum PayType
    {
        WEIXIN = 0,
    }
}

namespace ShadowKit.Action
{
    /// <summary>
    /// Members are not in numeric order, and OTHER at -1 lies outside the positive key codes.
    /// default(ActionKeyCode) is 0, which names no key.
    /// </summary>
    public enum ActionKeyCode
    {
        TIGGER = 16,
        POWER = 6,
        BACK = 32,
        TP = 5,
        VOLUMEDOWN = 9,
        VOLUMEUP = 8,
        OTHER = -1,
    }

    public enum ActionKeyEvent
    {
        UP = 0,
        DOWN = 1,
        LONG = 2,
    }

    public interface IBackKeyDownHandler : IEventSystemHandler
    {
        /// <summary>
        /// The deviceId = 0 default is bound at the call site at compile time. A call through this
        /// interface that leaves out deviceId passes 0 whatever default an implementer declares,
        /// and changing the default here needs callers recompiled.
        /// </summary>
        void OnBackKeyDown(PointerEventData eventData, int deviceId = 0);
    }

    public interface IBackKeyUpHandler : IEventSystemHandler
    {
        void OnBackKeyUp(PointerEventData eventData, int deviceId = 0);
    }

    public interface IPowerKeyDownHandler : IEventSystemHandler
    {
        void OnFunctionKeyDown(PointerEventData eventData, int deviceId = 0);
    }

    public interface IPowerKeyUpHandler : IEventSystemHandler
    {
        void OnFunctionKeyUp(PointerEventData eventData, int deviceId = 0);
    }

    public interface ITouchKeyDownHandler : IEventSystemHandler
    {
        void OnTouchKeyDown(PointerEventData eventData, int deviceId = 0);
    }

    public interface ITouchKeyUpHandler : IEventSystemHandler
    {
        void OnTouchKeyUp(PointerEventData eventData, int deviceId = 0);
    }

    public interface ITriggerKeyDownHandler : IEventSystemHandler
    {
        void OnTriggerKeyDown(PointerEventData eventData, int deviceId = 0);
    }

    public interface ITriggerKeyUpHandler : IEventSystemHandler
    {
        void OnTriggerKeyUp(PointerEventData eventData, int deviceId = 0);
    }

    public interface IVolumeDownKeyDownHandler : IEventSystemHandler
    {
        void OnVolumeDownKeyDown(PointerEventData eventData, int deviceId = 0);
    }

    public interface IVolumeDownKeyUpHandler : IEventSystemHandler
    {
        void OnVolumeDownKeyUp(PointerEventData eventData, int deviceId = 0);
    }

    public interface IVolumeUpKeyDownHandler : IEventSystemHandler
    {
        void OnVolumeUpKeyDown(PointerEventData eventData, int deviceId = 0);
    }

    public interface IVolumeUpKeyUpHandler : IEventSystemHandler
    {
        void OnVolumeUpKeyUp(PointerEventData eventData, int deviceId = 0);
    }
}
