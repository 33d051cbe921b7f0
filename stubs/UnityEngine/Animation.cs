// Stand-in for Unity's animation types (Animator, AnimatorStateInfo, Animation, AnimationState,
// AnimationClip, AnimationCurve, Keyframe): parameters and the playing state are plain state whose
// time runs with the frame clock; nothing is animated. AnimationCurve evaluates with the real math.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class Motion : Object { }
    public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips { get; set; } = new AnimationClip[0]; }
    public class AnimatorOverrideController : RuntimeAnimatorController { public RuntimeAnimatorController runtimeAnimatorController { get; set; } }
    public class Avatar : Object { }
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
    public class AnimationEvent { public float time { get; set; } public string functionName { get; set; } public string stringParameter { get; set; } public float floatParameter { get; set; } public int intParameter { get; set; } }

    public class AnimationClip : Motion
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public bool legacy { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool empty => false;
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
        public void AddEvent(AnimationEvent evt) => events = events.Concat(new[] { evt }).ToArray();
    }

    public struct AnimatorStateInfo
    {
        internal int m_Hash, m_ShortHash;
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public float speed { get; internal set; }
        public bool loop { get; internal set; }
        public int shortNameHash => m_ShortHash;
        public bool IsName(string name) => Animator.StringToHash(name) == m_ShortHash || Animator.StringToHash(name) == m_Hash;
    }
    public struct AnimatorClipInfo { public AnimationClip clip { get; internal set; } public float weight { get; internal set; } }
    public class AnimatorControllerParameter { public string name { get; set; } public AnimatorControllerParameterType type { get; set; } }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        readonly Dictionary<int, (int hash, float start)> m_States = new Dictionary<int, (int, float)>();
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorControllerParameter[] parameters => new AnimatorControllerParameter[0];

        public static int StringToHash(string name)
        {
            unchecked { int h = (int)2166136261; foreach (char c in name ?? "") h = (h ^ c) * 16777619; return h; }
        }

        T Get<T>(int id) => m_Params.TryGetValue(id, out object v) && v is T t ? t : default(T);
        public void SetFloat(string name, float value) => m_Params[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => m_Params[id] = value;
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
        public void SetBool(string name, bool value) => m_Params[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => m_Params[id] = value;
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        public void SetInteger(string name, int value) => m_Params[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => m_Params[id] = value;
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);
        public void SetTrigger(string name) => m_Params[StringToHash(name)] = true;
        public void SetTrigger(int id) => m_Params[id] = true;
        public void ResetTrigger(string name) => m_Params[StringToHash(name)] = false;
        public void ResetTrigger(int id) => m_Params[id] = false;

        public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);
        public void Play(string stateName, int layer) => Play(StringToHash(stateName), layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash) => Play(stateNameHash, -1, 0f);
        public void Play(int stateNameHash, int layer) => Play(stateNameHash, layer, 0f);
        public void Play(int stateNameHash, int layer, float normalizedTime) => m_States[Math.Max(0, layer)] = (stateNameHash, Time.time - (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime) / Math.Max(speed, 1E-6f));
        public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
        public void CrossFade(string stateName, float transitionDuration, int layer) => Play(stateName, layer);
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) => Play(stateName, layer, normalizedTime);
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) => Play(stateName);
        public void CrossFadeInFixedTime(int stateHashName, float transitionDuration) => Play(stateHashName);
        public void CrossFade(int stateHashName, float transitionDuration) => Play(stateHashName);
        public void CrossFade(int stateHashName, float transitionDuration, int layer) => Play(stateHashName, layer);
        public void CrossFade(int stateHashName, float transitionDuration, int layer, float normalizedTime) => Play(stateHashName, layer, normalizedTime);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            m_States.TryGetValue(layerIndex, out var s);
            return new AnimatorStateInfo { m_Hash = s.hash, m_ShortHash = s.hash, normalizedTime = (Time.time - s.start) * speed, length = 1f, speed = speed };
        }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
        public void Update(float deltaTime) { }
        public T GetBehaviour<T>() where T : StateMachineBehaviour => null;
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new T[0];
    }

    public sealed class AnimationState
    {
        internal float m_Start;
        internal bool m_Playing;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get => m_Playing; set => m_Playing = value; }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float speed { get; set; } = 1f;
        public float length => clip != null ? clip.length : 0f;
        public int layer { get; set; }
        public float time { get => m_Playing ? (Time.time - m_Start) * speed : 0f; set => m_Start = Time.time - value / (speed == 0 ? 1f : speed); }
        public float normalizedTime { get => length == 0f ? 0f : time / length; set => time = value * length; }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationState this[string name] => m_States.FirstOrDefault(s => s.name == name);
        public void AddClip(AnimationClip clip, string newName) { RemoveClip(newName); m_States.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode }); if (this.clip == null) this.clip = clip; }
        public void RemoveClip(string clipName) => m_States.RemoveAll(s => s.name == clipName);
        public void RemoveClip(AnimationClip clip) => m_States.RemoveAll(s => s.clip == clip);
        static bool Running(AnimationState s) => s.m_Playing && (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || s.wrapMode == WrapMode.ClampForever || s.time < s.length);
        public bool isPlaying => m_States.Any(Running);
        public bool IsPlaying(string name) { var s = this[name]; return s != null && Running(s); }
        public bool Play() => clip != null && Play(m_States.FirstOrDefault(s => s.clip == clip)?.name ?? clip.name);
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null && clip != null && clip.name == animation) { AddClip(clip, animation); s = this[animation]; }
            if (s == null) { Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in m_States) if (o != s) o.m_Playing = false;
            s.m_Playing = true; s.m_Start = Time.time;
            return true;
        }
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
        public void Blend(string animation) { }
        public void Blend(string animation, float targetWeight) { }
        public void Stop() { foreach (AnimationState s in m_States) s.m_Playing = false; }
        public void Stop(string name) { var s = this[name]; if (s != null) s.m_Playing = false; }
        public void Rewind() { foreach (AnimationState s in m_States) s.m_Start = Time.time; }
        public void Rewind(string name) { var s = this[name]; if (s != null) s.m_Start = Time.time; }
        public void Sample() { }
        public IEnumerator GetEnumerator() => m_States.ToList().GetEnumerator();
    }

    [Serializable]
    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_Keys = new List<Keyframe>();
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { m_Keys.AddRange(keys); Sort(); }
        public Keyframe[] keys { get => m_Keys.ToArray(); set { m_Keys = new List<Keyframe>(value); Sort(); } }
        public int length => m_Keys.Count;
        public Keyframe this[int index] => m_Keys[index];
        void Sort() => m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));
        public int AddKey(Keyframe key) { if (m_Keys.Any(k => k.time == key.time)) return -1; m_Keys.Add(key); Sort(); return m_Keys.IndexOf(key); }
        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            Keyframe last = m_Keys[m_Keys.Count - 1];
            if (time >= last.time) return last.value;
            for (int i = 1; i < m_Keys.Count; i++)
            {
                Keyframe a = m_Keys[i - 1], b = m_Keys[i];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
                return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
            }
            return last.value;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) => Linear(timeStart, value, timeEnd, value);
    }
}
