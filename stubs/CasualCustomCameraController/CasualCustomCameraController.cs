// Stand-in for CasualCustomCameraController, a free-camera script from outside the scripts (no
// file of them holds it; no package serves it). It keeps the state the home menu sets: whether the
// free camera is on, the controller in the scene, a reset to where it started, and the cursor lock.
using UnityEngine;

public class CasualCustomCameraController : MonoBehaviour
{
    public static bool enable = true;
    public static CasualCustomCameraController Instance;
    public static readonly CursorLock lockCursor = new CursorLock();

    Vector3 startPosition;
    Quaternion startRotation;

    void Awake()
    {
        Instance = this;
        startPosition = transform.position;
        startRotation = transform.rotation;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>Puts the camera back where it started.</summary>
    public void Reset()
    {
        transform.position = startPosition;
        transform.rotation = startRotation;
    }

    public class CursorLock
    {
        public bool locked;

        public void Set(bool value)
        {
            locked = value;
            Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None;
        }
    }
}
