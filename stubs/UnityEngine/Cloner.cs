// Stand-in for Unity's Object.Instantiate copy: the hierarchy and its components are copied, with
// the components' serialized fields (public or [SerializeField]) copied by reflection and the
// references inside the copied hierarchy pointing at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine.Events;

namespace UnityEngine.StandIn
{
    static class Cloner
    {
        static readonly object Skip = new object();
        static readonly Assembly StandIn = typeof(Object).Assembly;
        static readonly HashSet<Type> Bases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(object) };

        internal static Object CloneAsset(Object original)
        {
            if (original is Material m) return new Material(m) { name = m.name + "(Clone)" };
            return original.CloneAsset();
        }

        internal static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = src.m_Transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.m_Active = src.m_Active;
            go.tag = src.tag;
            go.layer = src.layer;
            go.isStatic = src.isStatic;
            Transform s = src.m_Transform, d = go.m_Transform;
            d.m_LocalPosition = s.m_LocalPosition; d.m_LocalRotation = s.m_LocalRotation; d.m_LocalScale = s.m_LocalScale;
            map[src] = go;
            map[s] = d;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = Engine.CreateComponent(c.GetType(), go);
                if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                go.m_Components.Add(copy);
                if (copy is MonoBehaviour mb) Engine.Track(mb);
                map[c] = copy;
            }
            foreach (Transform child in s.m_Children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.m_Transform.m_Parent = d;
                d.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        internal static void CopyFields(Dictionary<object, object> map)
        {
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
            {
                if (!(pair.Key is Component src) || pair.Key is GameObject) continue;
                for (Type t = src.GetType(); t != null && !Bases.Contains(t); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!Serialized(f)) continue;
                        object v = Copy(f.GetValue(src), map, 0, t.Assembly == StandIn);
                        if (v != Skip) f.SetValue(pair.Value, v);
                    }
            }
        }

        // The stand-in's own components keep all their state (readonly and private fields too).
        static bool Serialized(FieldInfo f) =>
            !typeof(Delegate).IsAssignableFrom(f.FieldType) && (f.DeclaringType.Assembly == StandIn ? !f.IsNotSerialized : SerializedDefaults.Serialized(f));

        static object Copy(object v, Dictionary<object, object> map, int depth, bool standIn)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (v is UnityEventBase) return Activator.CreateInstance(t, true);
            if (v is Delegate) return Skip;
            if (depth > 8) return v;
            if (v is Array a)
            {
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = Copy(a.GetValue(i), map, depth + 1, standIn); r.SetValue(e == Skip ? null : e, i); }
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) { object c = Copy(e, map, depth + 1, standIn); list.Add(c == Skip ? null : c); }
                return list;
            }
            if (standIn && v is IDictionary d)
            {
                var dict = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in d) dict[e.Key] = e.Value;
                return dict;
            }
            if ((t.IsDefined(typeof(SerializableAttribute), false) || (standIn && t.Assembly == StandIn)) && !(v is IDictionary))
            {
                object copy;
                try { copy = Activator.CreateInstance(t, true); } catch (MissingMethodException) { copy = FormatterServices.GetUninitializedObject(t); }
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        object c = Copy(f.GetValue(v), map, depth + 1, standIn);
                        if (c != Skip) f.SetValue(copy, c);
                    }
                return copy;
            }
            return standIn ? v : Skip;
        }
    }
}
