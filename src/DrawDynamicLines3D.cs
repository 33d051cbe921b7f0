using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The camera view kept from the last visit of the current scene, as CameraMain_S reads it back:
/// "camera x,y,z,look-at x,y,z,field of view", or empty when none is kept. No file of the scripts
/// holds this class; the view is kept in PlayerPrefs under the scene's name.
/// </summary>
public static class DrawDynamicLines3D
{
    public static string GetCurCameraLastRotation()
    {
        return PlayerPrefs.GetString("CameraLastRotation_" + SceneManager.GetActiveScene().name, string.Empty);
    }
}
