/*
 * Supplies a path key for a scene object: the active scene's name, a slash, then
 * WDTools.GetPathName of its transform, built lazily and cached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// GameObject的属性类
/// </summary>
public abstract class GObject : MonoBehaviour
{
    /// <summary>
    /// 物体的路径名称,一般不需要操作
    /// </summary>
    private string pathName;

    void Awake()
    {

    }

    /// <summary>
    /// 路径名
    /// </summary>
    public string PathName
    {
        get
        {
            // Built only once, so later renames, reparenting or scene changes leave the cached key
            // as it was.
            if (string.IsNullOrEmpty(pathName))
            {
                pathName = SceneManager.GetActiveScene().name + "/" + WDTools.GetPathName(this.transform);
            }
            return pathName;
        }
        set
        {
            // The assigned value replaces only the scene-name prefix; the transform path is still
            // appended.
            pathName = value + "/" + WDTools.GetPathName(this.transform);
        }
    }
}
