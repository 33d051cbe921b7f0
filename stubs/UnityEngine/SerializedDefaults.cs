// Part of the Unity stand-in: as Unity's serializer does for a new component, a serialized field
// (public or [SerializeField]) that is still null gets its default value: an empty string, list
// or array, or a new instance of a [Serializable] class or UnityEvent (nested up to depth 7).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine.StandIn
{
    static class SerializedDefaults
    {
        internal static void Fill(object target, int depth = 0)
        {
            if (depth > 7) return;
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f)) continue;
                    if (f.GetValue(target) != null) continue;
                    object value = Default(f.FieldType, depth);
                    if (value != null) f.SetValue(target, value);
                }
            }
        }

        /// <summary>Unity's rule for a field its serializer keeps: public or [SerializeField], not readonly, not [NonSerialized].</summary>
        internal static bool Serialized(FieldInfo f) => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        static object Default(Type type, int depth)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return type.GetArrayRank() == 1 ? Array.CreateInstance(type.GetElementType(), 0) : null;
            if (typeof(Object).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type)) return null;
            bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>);
            if (!list && !type.IsDefined(typeof(SerializableAttribute), false)) return null;
            if (typeof(IDictionary).IsAssignableFrom(type) || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            object value = Activator.CreateInstance(type, true);
            if (!list) Fill(value, depth + 1);
            return value;
        }
    }
}
