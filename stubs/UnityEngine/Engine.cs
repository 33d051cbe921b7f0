// Stand-in for the Unity engine's player loop: UnityEngine.StandIn.Engine holds the scene's objects
// and runs frames (Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, OnRenderImage, end of frame,
// destroys, scene loads) for the start and for tests. No drawing, physics or device input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
    public static class Engine
    {
        /// <summary>Seconds a frame lasts when RealTime is off (the default).</summary>
        public static float DeltaTime = 0.02f;
        /// <summary>When on, a frame lasts the wall-clock time since the previous frame.</summary>
        public static bool RealTime;
        /// <summary>Scene names as in the build settings (index = build index); optional.</summary>
        public static List<string> BuildScenes = new List<string>();
        /// <summary>Name of the scene the engine starts in.</summary>
        public static string FirstSceneName = "Untitled";
        /// <summary>Exceptions thrown by scripts' messages (Unity logs them and goes on; so does this).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool QuitRequested { get; internal set; }

        internal static GameObject constructingFor;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Action> pendingSceneOps = new List<Action>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastRealTime;
        static bool quitSent;

        internal static float time, unscaledTime, deltaTime, unscaledDeltaTime, fixedTime, timeScale = 1f, fixedDeltaTime = 0.02f, timeSinceLevelLoad0;
        internal static int frameCount;
        internal static SceneData activeScene, ddolScene;
        internal static readonly List<SceneData> scenes = new List<SceneData>();

        class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }

        static Engine() { Reset(); }
        internal static float RealNow => (float)clock.Elapsed.TotalSeconds;

        public static IEnumerable<GameObject> Objects => objects.Where(g => !g.m_Destroyed).ToList();

        /// <summary>Destroys every object (their scripts get OnDisable/OnDestroy, so singletons see them gone),
        /// clears every coroutine, invoke and scene, and sets the clock back to zero.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.m_Transform.m_Parent == null).ToList()) DestroyImmediate(g);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); pendingSceneOps.Clear();
            Exceptions.Clear(); scenes.Clear(); watchers.Clear(); Assets.Clear(); InputDevice.Clear();
            time = unscaledTime = deltaTime = unscaledDeltaTime = fixedTime = timeSinceLevelLoad0 = 0f;
            timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0; QuitRequested = false; quitSent = false;
            lastRealTime = clock.Elapsed.TotalSeconds;
            ddolScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1, loaded = true };
            activeScene = NewScene(FirstSceneName);
            SceneManager.ClearEvents();
        }

        internal static SceneData NewScene(string name)
        {
            var s = new SceneData { name = name, buildIndex = BuildScenes.IndexOf(name), loaded = true, path = "Assets/Scenes/" + name + ".unity" };
            scenes.Add(s);
            return s;
        }

        // ---- frame loop ----
        public static void Run(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Frame(); }
        public static void RunFor(float seconds) { float end = unscaledTime + seconds; while (unscaledTime < end - 1E-6f && !QuitRequested) Frame(); }
        public static bool RunUntil(Func<bool> condition, int maxFrames) { for (int i = 0; i < maxFrames && !QuitRequested; i++) { if (condition()) return true; Frame(); } return condition(); }

        public static void Frame()
        {
            double now = clock.Elapsed.TotalSeconds;
            unscaledDeltaTime = RealTime ? (float)(now - lastRealTime) : DeltaTime;
            lastRealTime = now;
            deltaTime = unscaledDeltaTime * timeScale;
            unscaledTime += unscaledDeltaTime;
            time += deltaTime;
            frameCount++;

            RunWatchers();
            RunStarts();
            if (timeScale > 0f && fixedDeltaTime > 0f)
            {
                float save = deltaTime;
                deltaTime = fixedDeltaTime;
                while (fixedTime + fixedDeltaTime <= time + 1E-5f)
                {
                    fixedTime += fixedDeltaTime;
                    ForEachRunning("FixedUpdate");
                    StepCoroutines(c => c.m_Wait is WaitForFixedUpdate);
                }
                deltaTime = save;
            }
            ForEachRunning("Update");
            RunInvokes();
            StepCoroutines(Resumable);
            ForEachRunning("LateUpdate");
            RenderImages();
            StepCoroutines(c => c.m_Wait is WaitForEndOfFrame);
            RunDestroys();
            RunSceneOps();
            if (QuitRequested && !quitSent)
            {
                quitSent = true;
                foreach (MonoBehaviour b in behaviours.ToList()) Send(b, "OnApplicationQuit");
            }
        }

        // Image effects: the scripts on each enabled camera get OnRenderImage(source, destination)
        // once a frame (cameras in depth order), with stand-in render textures (nothing is drawn).
        // Only the scripts that declare it are looked at, not every object of the scene.
        static void RenderImages()
        {
            var effects = behaviours.Where(b => FindMethod(b.GetType(), "OnRenderImage", 2) != null)
                .Select(b => (b, cam: b.GetComponent<Camera>())).Where(e => e.cam != null && e.cam.enabled).OrderBy(e => e.cam.depth).ToList();
            foreach (var (b, _) in effects)
                if (b.m_Started && !b.m_Destroyed && b.isActiveAndEnabled)
                    Invoke(FindMethod(b.GetType(), "OnRenderImage", 2), b, new object[] { new RenderTexture(Screen.width, Screen.height, 24), null });
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.m_Started && b.m_Awoken && !b.m_Destroyed && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    object r = Send(b, "Start");
                    if (r is IEnumerator e) StartCoroutine(b, e, "Start");
                }
        }

        static void ForEachRunning(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.m_Started && !b.m_Destroyed && b.isActiveAndEnabled) Send(b, message);
        }

        // ---- messages by reflection ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int args = 0)
        {
            var key = (type, name, args);
            if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
                if (m != null) break;
            }
            methodCache[key] = m;
            return m;
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(m.IsStatic ? null : target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            catch (ArgumentException e) { Report(e); }
            return null;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        /// <summary>Calls a message (Awake, Update ...) if the behaviour declares it.</summary>
        internal static object Send(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            return m == null ? null : Invoke(m, b, null);
        }

        internal static object CallMethod(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name, args?.Length ?? 0);
            if (m == null) { Debug.LogError("Trying to call method " + b.GetType().Name + "." + name + " which does not exist"); return null; }
            return Invoke(m, b, args);
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToList())
            {
                if (!(c is MonoBehaviour b) || b.m_Destroyed) continue;
                MethodInfo m = hasValue ? FindMethod(b.GetType(), name, 1) ?? FindMethod(b.GetType(), name, 0) : FindMethod(b.GetType(), name, 0) ?? FindMethod(b.GetType(), name, 1);
                if (m == null) continue;
                received = true;
                int n = m.GetParameters().Length;
                Invoke(m, b, n == 0 ? null : new[] { value });
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- objects ----
        internal static void Register(GameObject go)
        {
            go.m_Scene = new Scene(activeScene);
            objects.Add(go);
        }

        internal static Type FindType(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name, false);
                if (t != null) return t;
                try { t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Object).IsAssignableFrom(x)); } catch (ReflectionTypeLoadException) { }
                if (t != null) return t;
            }
            return null;
        }

        internal static Component CreateComponent(Type type, GameObject go)
        {
            GameObject save = constructingFor;
            constructingFor = go;
            try { var c = (Component)Activator.CreateInstance(type, true); c.m_GameObject = go; if (c is MonoBehaviour) SerializedDefaults.Fill(c); return c; }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            finally { constructingFor = save; }
        }

        internal static Object CreateAsset(Type type)
        {
            try { return (Object)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (go.m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.m_Transform is RectTransform)) MakeRectTransform(go);
                return go.m_Transform;
            }
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && go.GetComponent(type) != null) return null;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && go.GetComponent(t) == null) AddComponent(go, t);
            Component c = CreateComponent(type, go);
            go.m_Components.Add(c);
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (go.activeInHierarchy) Wake(b);
            }
            return c;
        }

        static void MakeRectTransform(GameObject go)
        {
            Transform old = go.m_Transform;
            var rt = (RectTransform)CreateComponent(typeof(RectTransform), go);
            rt.m_LocalPosition = old.m_LocalPosition; rt.m_LocalRotation = old.m_LocalRotation; rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            foreach (Transform c in old.m_Children) { c.m_Parent = rt; rt.m_Children.Add(c); }
            go.m_Components[go.m_Components.IndexOf(old)] = rt;
            go.m_Transform = rt;
            old.m_Destroyed = true;
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            if (b.m_Enabled && !b.m_OnEnableCalled && !b.m_Destroyed && b.gameObject.activeInHierarchy)
            {
                b.m_OnEnableCalled = true;
                Send(b, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour b)
        {
            if (!b.m_OnEnableCalled) return;
            b.m_OnEnableCalled = false;
            Send(b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour beh)
        {
            if (!(beh is MonoBehaviour b) || !b.m_Awoken || b.m_Destroyed) return;
            if (b.m_Enabled) Wake(b); else Sleep(b);
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) yield break;
            yield return go;
            foreach (Transform c in go.m_Transform.m_Children.ToList())
                foreach (GameObject g in Subtree(c.gameObject, includeInactive)) yield return g;
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (GameObject g in Subtree(go, true).ToList())
            {
                if (g != go && !g.m_Active) continue;
                foreach (Component c in g.m_Components.ToList())
                {
                    if (!(c is MonoBehaviour b) || b.m_Destroyed) continue;
                    if (now) { if (g.activeInHierarchy) Wake(b); }
                    else Sleep(b);
                }
                if (!now) foreach (Coroutine co in coroutines) if (co.m_Owner != null && co.m_Owner.gameObject == g) co.m_Done = true;
            }
        }

        internal static IEnumerable<Component> InChildren(GameObject go, Type type, bool includeInactive)
        {
            foreach (GameObject g in Subtree(go, true))
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.GetComponents(type)) yield return c;
            }
        }

        internal static IEnumerable<Component> InParent(GameObject go, Type type, bool includeInactive)
        {
            for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.GetComponents(type)) yield return c;
            }
        }

        internal static IEnumerable<Object> FindObjectsOfType(Type type, bool includeInactive)
        {
            foreach (GameObject g in objects.ToList())
            {
                if (g.m_Destroyed || (!includeInactive && !g.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (Component c in g.GetComponents(type)) yield return c;
            }
        }

        internal static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (GameObject g in objects.ToList())
            {
                if (g.m_Destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                Transform t = g.m_Transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.m_Parent;
                    ok = t != null && t.name == parts[i];
                }
                if (ok && rooted && t.m_Parent != null) ok = false;
                if (ok) return g;
            }
            return null;
        }

        internal static int RootIndex(Transform t) => Roots(t.gameObject.m_Scene.m_Data).IndexOf(t.gameObject);
        internal static void SetRootIndex(Transform t, int index)
        {
            var roots = Roots(t.gameObject.m_Scene.m_Data);
            roots.Remove(t.gameObject);
            index = Mathf.Clamp(index, 0, roots.Count);
            objects.Remove(t.gameObject);
            int at = index < roots.Count ? objects.IndexOf(roots[index]) : objects.Count;
            objects.Insert(at, t.gameObject);
        }

        internal static List<GameObject> Roots(SceneData s) => objects.Where(g => !g.m_Destroyed && g.m_Transform.m_Parent == null && g.m_Scene.m_Data == s).ToList();

        internal static void MoveToScene(GameObject go, Scene scene)
        {
            foreach (GameObject g in Subtree(go, true)) g.m_Scene = scene;
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            MoveToScene(go.m_Transform.root.gameObject, new Scene(ddolScene));
        }

        // ---- destroy ----
        internal static void Destroy(Object obj, float delay)
        {
            if ((object)obj == null) return;
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, time + delay));
        }

        static void RunDestroys()
        {
            var due = pendingDestroy.Where(p => p.Value <= time + 1E-6f).ToList();
            pendingDestroy.RemoveAll(p => p.Value <= time + 1E-6f);
            foreach (var p in due) DestroyImmediate(p.Key);
        }

        internal static void DestroyImmediate(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                var all = Subtree(go, true).ToList();
                foreach (GameObject g in all)
                    foreach (Component c in g.m_Components.ToList())
                        if (c is MonoBehaviour b) Sleep(b);
                foreach (GameObject g in all)
                    foreach (Component c in g.m_Components.ToList())
                        if (c is MonoBehaviour b && b.m_Awoken) Send(b, "OnDestroy");
                Transform t = go.m_Transform;
                if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }
                foreach (GameObject g in all)
                {
                    g.m_Destroyed = true;
                    foreach (Component c in g.m_Components) Forget(c);
                    objects.Remove(g);
                }
            }
            else if (obj is Component comp)
            {
                if (comp is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
                if (comp is MonoBehaviour b) { Sleep(b); if (b.m_Awoken) Send(b, "OnDestroy"); }
                comp.m_GameObject?.m_Components.Remove(comp);
                Forget(comp);
            }
            else obj.m_Destroyed = true;
        }

        static void Forget(Component c)
        {
            c.m_Destroyed = true;
            if (c is MonoBehaviour b)
            {
                behaviours.Remove(b);
                foreach (Coroutine co in coroutines) if (co.m_Owner == b) co.m_Done = true;
                invokes.RemoveAll(i => i.target == b);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.gameObject != null && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            c.m_Stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.ToList()) if (c.m_Owner == owner && !c.m_Done && which(c)) c.m_Done = true;
        }

        static bool Resumable(Coroutine c)
        {
            if (c.m_YieldFrame >= frameCount) return false;
            switch (c.m_Wait)
            {
                case null: return true;
                case WaitForSeconds _: return time >= c.m_WaitUntil - 1E-6f;
                case WaitForEndOfFrame _: return false;
                case WaitForFixedUpdate _: return false;
                case Coroutine other: return other.m_Done;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction y: return !y.keepWaiting;
                default: return true;
            }
        }

        static void StepCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in coroutines.ToList())
                if (!c.m_Done && ready(c)) Advance(c);
            coroutines.RemoveAll(c => c.m_Done);
        }

        static void Advance(Coroutine c)
        {
            while (!c.m_Done)
            {
                if (c.m_Stack.Count == 0) { c.m_Done = true; return; }
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); c.m_Done = true; return; }
                if (c.m_Done) return;
                if (!moved) { c.m_Stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { c.m_Stack.Push(nested); continue; }
                c.m_Wait = y;
                c.m_YieldFrame = frameCount;
                if (y is WaitForSeconds w) c.m_WaitUntil = time + w.m_Seconds;
                return;
            }
        }

        /// <summary>Runs an action at the end of the first frame in which the condition holds (for work done on other threads).</summary>
        internal static void WhenDone(Func<bool> condition, Action action) => watchers.Add(new KeyValuePair<Func<bool>, Action>(condition, action));
        static readonly List<KeyValuePair<Func<bool>, Action>> watchers = new List<KeyValuePair<Func<bool>, Action>>();
        static void RunWatchers()
        {
            foreach (var w in watchers.ToList()) if (w.Key()) { watchers.Remove(w); w.Value(); }
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour b, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { target = b, method = method, at = time + delay, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour b, string method) => invokes.RemoveAll(i => i.target == b && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour b, string method) => invokes.Any(i => i.target == b && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.OrderBy(x => x.at).ToList())
            {
                if (i.at > time + 1E-6f || !invokes.Contains(i)) continue;
                if (i.target.m_Destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                MethodInfo m = FindMethod(i.target.GetType(), i.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Invoke(m, i.target, null);
            }
        }

        // ---- scenes ----
        internal static void QueueSceneOp(Action op) => pendingSceneOps.Add(op);

        static void RunSceneOps()
        {
            var ops = pendingSceneOps.ToList();
            pendingSceneOps.Clear();
            foreach (Action op in ops) op();
        }

        internal static void LoadScene(string name, LoadSceneMode mode, AsyncOperation op)
        {
            SceneData old = activeScene;
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData s in scenes.ToList())
                {
                    foreach (GameObject g in Roots(s)) DestroyImmediate(g);
                    s.loaded = false;
                    scenes.Remove(s);
                    SceneManager.RaiseUnloaded(new Scene(s));
                }
            }
            SceneData loaded = NewScene(name);
            if (mode == LoadSceneMode.Single) { activeScene = loaded; timeSinceLevelLoad0 = time; }
            op?.Finish();
            SceneManager.RaiseLoaded(new Scene(loaded), mode);
            if (mode == LoadSceneMode.Single)
            {
                SceneManager.RaiseActiveChanged(new Scene(old), new Scene(loaded));
                foreach (MonoBehaviour b in behaviours.ToList())
                {
                    MethodInfo m = FindMethod(b.GetType(), "OnLevelWasLoaded", 1);
                    if (m != null && !b.m_Destroyed) Invoke(m, b, new object[] { loaded.buildIndex });
                }
            }
        }

        internal static void UnloadScene(SceneData s, AsyncOperation op)
        {
            foreach (GameObject g in Roots(s)) DestroyImmediate(g);
            s.loaded = false;
            scenes.Remove(s);
            op?.Finish();
            SceneManager.RaiseUnloaded(new Scene(s));
        }

        // ---- instantiate ----
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if ((object)original == null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return Cloner.CloneAsset(original);
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Cloner.CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            Cloner.CopyFields(map);
            Transform ct = clone.m_Transform, st = source.m_Transform;
            if (position.HasValue)
            {
                if (parent != null) ct.SetParent(parent, false);
                ct.position = position.Value; ct.rotation = rotation.Value;
            }
            else if (parent != null)
            {
                if (worldSpace) { ct.m_LocalPosition = st.position; ct.m_LocalRotation = st.rotation; ct.m_LocalScale = st.lossyScale; ct.SetParent(parent, true); }
                else
                {
                    ct.SetParent(parent, false);
                    if (ct is RectTransform crt && st is RectTransform srt) crt.anchoredPosition3D = srt.anchoredPosition3D;
                }
            }
            else { ct.m_LocalPosition = st.position; ct.m_LocalRotation = st.rotation; ct.m_LocalScale = st.lossyScale; }
            foreach (GameObject g in Subtree(clone, false).ToList())
                foreach (Component c in g.m_Components.ToList())
                    if (c is MonoBehaviour b && !b.m_Destroyed && g.activeInHierarchy) Wake(b);
            return original is GameObject ? (Object)clone : (Object)map[original];
        }

        internal static void Track(MonoBehaviour b) => behaviours.Add(b);
    }

    sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();
        public new bool Equals(object x, object y) => ReferenceEquals(x, y);
        public int GetHashCode(object o) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
    }

    internal sealed class SceneData
    {
        public string name, path;
        public int buildIndex;
        public bool loaded;
    }
}
