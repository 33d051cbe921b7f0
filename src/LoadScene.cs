/*
 * Loads the scene named by sceneName, from code or the Inspector context menu.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadScene : MonoBehaviour
{
    public string sceneName;

    [ContextMenu("LoadScene")]
    public void Load()
    {
        SceneManager.LoadScene(sceneName);
    }
}
