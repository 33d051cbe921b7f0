// Stand-in for Unity's SceneManagement.SceneUtility: scene paths by build index, from the build
// settings' scene list (UnityEngine.StandIn.Engine.BuildScenes), as "Assets/Scenes/<name>.unity".
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= Engine.BuildScenes.Count) return "";
            return "Assets/Scenes/" + Engine.BuildScenes[buildIndex] + ".unity";
        }

    }
}
