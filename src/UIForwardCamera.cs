using UnityEngine;

public class UIForwardCamera : MonoBehaviour
{

    Camera mainCamera;
    // Start is called before the first frame update
    void Start()
    {
        mainCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        // Camera.main is null when no camera carries the MainCamera tag, so fall back to the
        // camera rendering now.
        if (mainCamera == null)
        {
            mainCamera = Camera.current;
        }
        if (mainCamera != null)
        {
            // Copying the camera's rotation keeps the UI plane parallel to the view instead of
            // turning it toward the camera's position.
            transform.rotation = mainCamera.transform.rotation;
        }
    }
}
