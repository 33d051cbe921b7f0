/*
 * Resets the global scene mode when the requested scene name equals this object's name.
 */
using UnityEngine;

public class OBRORIO_ReSceneMode : MonoBehaviour
{
    public enum ResetSceneMode
    {
        Freedom,
        Guidance,
        Click,
        NONE,
    }

    [Header("跳转到当前场景时重置场景模式:")]
    public ResetSceneMode resetSceneMode = ResetSceneMode.NONE;

    public void LoadScene(string _loadTargetSceneName)
    {
        if (_loadTargetSceneName == transform.name)
        {
            if (resetSceneMode == ResetSceneMode.NONE)
            {
                return;
            }

            // The cast maps by underlying value, so the order Freedom, Guidance, Click must match
            // OBRORIO.SceneMode.
            OBRORIO.OBRORIO_Utility.L_SceneMode = (OBRORIO.SceneMode)resetSceneMode;
        }
    }
}
