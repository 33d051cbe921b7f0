// Stand-in for Unity's UnityEngine.Input, Screen, Cursor, KeyCode, Touch: no device is present, so
// nothing is pressed, the mouse stays at (0,0) and there are no touches, unless a test's own call
// moves the mouse or presses a key or mouse button (StandIn.InputDevice). The screen size is settable.
using System;
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// What a test presses: the mouse position, and keys and mouse buttons (KeyCode.Mouse0 + n) held
    /// from Press to Release; GetKeyDown/GetKeyUp answer in the first frame after the call.
    /// Engine.Reset clears it.
    /// </summary>
    public static class InputDevice
    {
        internal static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        internal static readonly Dictionary<KeyCode, int> released = new Dictionary<KeyCode, int>();
        public static Vector3 MousePosition;
        public static void Press(KeyCode key) { held[key] = Engine.frameCount + 1; released.Remove(key); }
        public static void Release(KeyCode key) { if (held.Remove(key)) released[key] = Engine.frameCount + 1; }
        public static void Clear() { held.Clear(); released.Clear(); MousePosition = Vector3.zero; }
    }
}

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum CursorLockMode { None, Locked, Confined }
    public enum CursorMode { Auto, ForceSoftware }
    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition => StandIn.InputDevice.MousePosition;
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static bool mousePresent => false;
        public static bool touchSupported => false;
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
        public static string compositionString => "";
        public static Vector2 compositionCursorPos { get; set; }
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static Vector3 acceleration => Vector3.zero;
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static bool GetKey(KeyCode key) => StandIn.InputDevice.held.ContainsKey(key);
        public static bool GetKey(string name) => false;
        public static bool GetKeyDown(KeyCode key) => StandIn.InputDevice.held.TryGetValue(key, out int frame) && frame == Time.frameCount;
        public static bool GetKeyDown(string name) => false;
        public static bool GetKeyUp(KeyCode key) => StandIn.InputDevice.released.TryGetValue(key, out int frame) && frame == Time.frameCount;
        public static bool GetKeyUp(string name) => false;
        public static bool GetButtonDown(string buttonName) => false;
        public static float GetAxis(string axisName) => 0f;
        public static float GetAxisRaw(string axisName) => 0f;
    }

    public enum IMECompositionMode { Auto, On, Off }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static bool fullScreen { get; set; }
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.Windowed;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
        public static void SetResolution(int w, int h, bool fullscreen, int preferredRefreshRate) => SetResolution(w, h, fullscreen);
        public static void SetResolution(int w, int h, FullScreenMode mode) { width = w; height = h; fullScreenMode = mode; }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public sealed class Display
    {
        public static Display[] displays { get; } = { new Display() };
        public static Display main => displays[0];
        public int renderingWidth => Screen.width;
        public int renderingHeight => Screen.height;
        public bool active { get; private set; } = true;
        public void Activate() { active = true; }
        public void Activate(int width, int height, int refreshRate) { active = true; }
    }
}
