// Gap: the moon (_Moon_S) stays across scene loads once the spawn controller counts at least as
// many completed areas as the moon's DestroyConditional asks for. No file of the scripts holds
// either class; written from that one use: the count of completed areas and the requirement.
// Nothing in the scripts completes an area, so the count stays 0.
using UnityEngine;

public class _SpawnController : MonoBehaviour
{
    static int completedAreaCount;

    public static int GetCompletedAreaCount()
    {
        return completedAreaCount;
    }
}

public class DestroyConditional : MonoBehaviour
{
    /// <summary>Completed areas needed (set in the scene).</summary>
    public int ComAreaReq;
}
