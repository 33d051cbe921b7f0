using System.Collections;
using UnityEngine;

/// <summary>
/// Base hooks do nothing; subclasses override the stages they need around a scene change.
/// </summary>
public class ISceneSwitch : MonoBehaviour
{
    public virtual IEnumerator OnBeforeSceneSwitch()
    {
        yield return null;
    }

    public virtual void OnSceneLoading(float progress) { }

    public virtual IEnumerator OnSceneLoaded()
    {
        yield return null;
    }

    public virtual void OnAfterSceneSwitch()
    {
    }
}
