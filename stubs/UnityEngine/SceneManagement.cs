// Stand-in for Unity's UnityEngine.SceneManagement: scenes are named and empty (no scene files
// exist); loading one destroys the old scene's objects (Single mode) and fires the load events at
// the end of the frame, as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }
        public string name { get => m_Data?.name; set { if (m_Data != null) m_Data.name = value; } }
        public string path => m_Data?.path;
        public int buildIndex => m_Data?.buildIndex ?? -1;
        public int handle => m_Data == null ? 0 : m_Data.GetHashCode();
        public GameObject[] GetRootGameObjects() => m_Data == null ? new GameObject[0] : Engine.Roots(m_Data).ToArray();
        public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(GetRootGameObjects()); }
        public static bool operator ==(Scene a, Scene b) => a.m_Data == b.m_Data;
        public static bool operator !=(Scene a, Scene b) => a.m_Data != b.m_Data;
        public override bool Equals(object other) => other is Scene s && s == this;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static void ClearEvents() { sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }
        internal static void RaiseLoaded(Scene s, LoadSceneMode m) => sceneLoaded?.Invoke(s, m);
        internal static void RaiseUnloaded(Scene s) => sceneUnloaded?.Invoke(s);
        internal static void RaiseActiveChanged(Scene a, Scene b) => activeSceneChanged?.Invoke(a, b);

        public static int sceneCount => Engine.scenes.Count;
        public static int sceneCountInBuildSettings => Engine.BuildScenes.Count;
        public static Scene GetActiveScene() => new Scene(Engine.activeScene);
        public static Scene GetSceneByName(string name) => new Scene(Engine.scenes.FirstOrDefault(s => s.name == name));
        public static Scene GetSceneByBuildIndex(int buildIndex) => new Scene(Engine.scenes.FirstOrDefault(s => s.buildIndex == buildIndex));
        public static void MoveGameObjectToScene(GameObject go, Scene scene) { if (go.transform.parent == null) Engine.MoveToScene(go, scene); }

        static string NameOf(int index)
        {
            if (index >= 0 && index < Engine.BuildScenes.Count) return Engine.BuildScenes[index];
            Debug.LogError("Cannot load scene: Invalid scene name (empty string) and invalid build index " + index);
            return null;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(NameOf(sceneBuildIndex), mode);
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (sceneName == null) return;
            Engine.QueueSceneOp(() => Engine.LoadScene(sceneName, mode, null));
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (sceneName == null) return null;
            // Unity reads an async scene on a loading thread while the main thread runs on; an empty
            // scene is read at once, so progress stands at 0.9 (loaded, awaiting activation) from
            // the start, and activation (isDone, 1.0) comes between frames.
            var op = new AsyncOperation { progress = 0.9f };
            Action load = null;
            load = () =>
            {
                if (op.allowSceneActivation) Engine.LoadScene(sceneName, mode, op);
                else { op.progress = 0.9f; Engine.QueueSceneOp(load); }
            };
            Engine.QueueSceneOp(load);
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            if (scene.m_Data != null) Engine.QueueSceneOp(() => Engine.UnloadScene(scene.m_Data, op));
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex));
        public static bool UnloadScene(string sceneName) { UnloadSceneAsync(sceneName); return true; }
    }
}
