// Stand-in for Unity's Instantiate: a deep copy of an object tree whose references into the copied
// tree point at the copies. Scripts' public and [SerializeField] fields are copied, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Copier
    {
        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // Any other object is returned itself unless it implements ICloneable, whereas Unity's
            // Instantiate returns a new copy of assets such as a ScriptableObject.
            if (src == null) return original is ICloneable c ? (Object)c.Clone() : original;
            var map = new Dictionary<object, object>();
            bool wasBuilding = Engine.building;
            Engine.building = true;
            GameObject copy;
            try
            {
                copy = Clone(src, null, map);
                copy.name = src.name + "(Clone)";
                foreach (var pair in map.ToList()) if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { Engine.building = wasBuilding; }
            if (copy.Live && !Engine.building) Engine.Activate(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            g.self = src.activeSelf;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.lp = src.transform.lp; g.transform.lr = src.transform.lr; g.transform.ls = src.transform.ls;
            if (parent != null) { g.transform.parent = parent; g.transform.lp = src.transform.lp; g.transform.lr = src.transform.lr; }
            foreach (Component c in src.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    Component n = g.GetComponent(c.GetType());
                    if (n == null || map.ContainsValue(n)) n = g.AddComponent(c.GetType());
                    map[c] = n;
                }
            foreach (Transform child in src.transform.children.ToList()) Clone(child.gameObject, g.transform, map);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Namespace == "UnityEngine";
                    if (f.IsInitOnly || f.IsNotSerialized && !engine) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (t == typeof(Behaviour) && f.Name != "<_enabled>k__BackingField" && f.Name != "_enabled") continue;
                    if (t == typeof(MonoBehaviour)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(to, Map(f.GetValue(from), map));
                }
            to.OnCopied(o => Map(o, map));
        }

        static object Map(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object m)) return m;
            if (v is Array a)
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Map(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object o in l) n.Add(Map(o, map));
                return n;
            }
            // Other objects outside the copied tree are shared by reference, so a [Serializable]
            // class field points at one instance in both the original and the copy, unlike Unity,
            // which gives the copy its own.
            return v;
        }
    }
}
