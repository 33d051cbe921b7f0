using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Tests.Experiments
{
    // What the experiment scenes would hold, made by hand: the controller on a fresh object, its
    // inspector fields set, its own methods called (private ones too, as the scene's events do).
    static class Rig
    {
        public static T Controller<T>() where T : MonoBehaviour
        {
            Engine.Reset();
            return new GameObject(typeof(T).Name).AddComponent<T>();
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static Slider Slider(float min = 0f, float max = 1f)
        {
            Slider s = new GameObject("Slider").AddComponent<Slider>();
            s.minValue = min;
            s.maxValue = max;
            return s;
        }

        public static Text Text()
        {
            return new GameObject("Text").AddComponent<Text>();
        }

        // A child under parent; with a Text when text is true.
        public static Transform Child(Transform parent, string name = "c", bool text = false)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            if (text) go.AddComponent<Text>();
            return go.transform;
        }
    }
}
