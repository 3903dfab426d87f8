// Stand-in for the Unity engine (UnityEngine): what Unity's serializer does for Instantiate (copying serialized fields, references inside the copy remapped) and, for scenes and prefabs with no file here, blank placeholders in unassigned serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class Serialized
    {
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        // Unity serializes public and [SerializeField] instance fields; the stand-ins (this assembly) keep all their state.
        internal static FieldInfo[] Fields(Type type)
        {
            if (cache.TryGetValue(type, out var r)) return r;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsLiteral && (t.Assembly == engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && CanSerialize(f.FieldType))))
                        list.Add(f);
            return cache[type] = list.ToArray();
        }

        // The field types Unity's serializer keeps: simple values, engine structs, Objects, [Serializable] types, arrays and lists of them.
        static bool CanSerialize(Type t)
        {
            var e = ListElement(t);
            if (e != null) return ListElement(e) == null && CanSerialize(e);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Assembly == engine)
                || (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly);
        }

        internal static bool IsContainer(Type t) => t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
        internal static Type ListElement(Type t) => t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
    }

    static class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original is Component oc ? oc.gameObject : original as GameObject;
            if (srcGo == null)
            {
                var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
                foreach (var f in original.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.DeclaringType != typeof(Object)))
                    f.SetValue(copy, f.GetValue(original));
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CopyTree(srcGo, map);
            root.name = srcGo.name + "(Clone)";
            if (position.HasValue) root.transform.localPosition = position.Value;
            if (rotation.HasValue) root.transform.localRotation = rotation.Value;
            foreach (var pair in map)
                if (pair.Key is Component sc && !(sc is Transform))
                    foreach (var f in Serialized.Fields(sc.GetType())) f.SetValue(pair.Value, Copy(f.GetValue(sc), f.FieldType, map, 0));
            EngineLoop.ActiveChanged(root, false);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, Transform parent = null)
        {
            var g = new GameObject(src.name, false) { layer = src.layer, tag = src.tag, placeholder = src.placeholder, file = src.file, activeSelfFlag = src.activeSelf };
            map[src] = g;
            var st = src.transform;
            var t = new Transform { go = g, localPosition = st.localPosition, localRotation = st.localRotation, localScale = st.localScale, parentT = parent };
            g.components.Add(t);
            parent?.children.Add(t);
            map[st] = t;
            foreach (var c in src.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                if (c is Behaviour b) ((Behaviour)n).enabledSelf = b.enabledSelf;
                g.components.Add(n);
                if (n is MonoBehaviour mb) EngineLoop.behaviours.Add(mb);
                map[c] = n;
            }
            foreach (var ch in st.children) CopyTree(ch.go, map, t);
            return g;
        }

        static object Copy(object v, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 8) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var vt = v.GetType();
            if (vt.IsArray)
            {
                var a = (Array)v; var r = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), vt.GetElementType(), map, depth + 1), i);
                return r;
            }
            if (v is IList l && vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(vt);
                foreach (var e in l) r.Add(Copy(e, vt.GetGenericArguments()[0], map, depth + 1));
                return r;
            }
            if (Serialized.IsContainer(vt))
            {
                var r = Activator.CreateInstance(vt, true);
                foreach (var f in Serialized.Fields(vt)) f.SetValue(r, Copy(f.GetValue(v), f.FieldType, map, depth + 1));
                return r;
            }
            // Other collections a stand-in holds get their own copy.
            if (v is IEnumerable && vt.IsGenericType && vt.Namespace == "System.Collections.Generic")
                try { return Activator.CreateInstance(vt, v); } catch (Exception) { }
            return v;
        }
    }

    static class Placeholders
    {
        const int MaxDepth = 3;
        // Plain serializable classes nest inside one component as deep as Unity's serializer goes (7 levels).
        const int MaxNesting = 7;

        // A blank component on a placeholder GameObject (GetComponent<T>() of missing art), its own fields filled.
        internal static Component AddBlank(GameObject go, Type type, int depth = 1)
        {
            var c = go.AddComponent(type, false);
            // Missing art: a renderer of a placeholder carries a blank material, as the art's renderer carried its own.
            if (c is Renderer r && r.material == null) r.material = new Material { name = go.name };
            Fill(c, depth);
            if (c is MonoBehaviour mb && go.activeInHierarchy) EngineLoop.Activate(mb);
            return c;
        }

        // Fills unassigned serialized fields of a component, as a scene or prefab file would have held them.
        // Of the kit's own components only a scroll bar is filled: its foreground and background are parts no scene leaves unset.
        internal static void Fill(Component c, int depth)
        {
            bool bar = c is UIScrollBar;
            if (c.GetType().Assembly == typeof(Object).Assembly && !bar) return;
            // A scroll bar's parts are there at any depth of the scene (a results list's bar sits deep in its prefab).
            FillFields(c, c.gameObject, bar ? Math.Min(depth, MaxDepth - 1) : depth, 0, bar, c.GetType().Name);
        }

        static void FillFields(object target, GameObject owner, int depth, int nesting = 0, bool kitFields = false, string path = null)
        {
            string file = null;
            for (var t = owner.transform; file == null && t != null; t = t.parentT) file = t.go.file;
            foreach (var f in Serialized.Fields(target.GetType()))
            {
                if (f.DeclaringType.Assembly == typeof(Object).Assembly && !kitFields) continue;
                var cur = f.GetValue(target);
                var ft = f.FieldType;
                var elem = Serialized.ListElement(ft);
                if (elem != null)
                {
                    if (cur is IList l && l.Count > 0) continue;
                    // Declared by the start for this scene or prefab file: one of each component type, or that many elements.
                    if (ft.IsArray && file != null && path != null && EngineLoop.declared.TryGetValue((file, path + "." + f.Name), out var held))
                    {
                        var types = held as Type[] ?? Enumerable.Repeat(elem, (int)held).ToArray();
                        var d = Array.CreateInstance(elem, types.Length);
                        for (int i = 0; i < types.Length; i++) d.SetValue(Make(types[i], f.Name, owner, depth, nesting), i);
                        f.SetValue(target, d);
                        continue;
                    }
                    // Elements as the scene file would have held (a list one, an array three); of plain values,
                    // a string named after the field or a default value.
                    var one = Make(elem, f.Name, owner, depth, nesting)
                        ?? (elem == typeof(string) ? f.Name : elem.IsValueType ? Activator.CreateInstance(elem) : null);
                    if (one == null)
                    {
                        // Unity's serializer never leaves an array or list null.
                        if (cur == null) f.SetValue(target, ft.IsArray ? Array.CreateInstance(elem, 0) : Activator.CreateInstance(ft));
                        continue;
                    }
                    if (ft.IsArray)
                    {
                        // An array three (a fixed set a scene indexes, as icons by role), each element its own.
                        var a = Array.CreateInstance(elem, 3);
                        a.SetValue(one, 0);
                        for (int i = 1; i < 3; i++) a.SetValue(Make(elem, f.Name, owner, depth, nesting) ?? one, i);
                        f.SetValue(target, a);
                    }
                    else { var nl = (IList)(cur ?? Activator.CreateInstance(ft)); nl.Add(one); f.SetValue(target, nl); }
                }
                else if (cur is Object o ? o == null : cur == null)
                {
                    var v = Make(ft, f.Name, owner, depth, nesting, path == null ? null : path + "." + f.Name);
                    if (v != null) f.SetValue(target, v);
                    // Declared by the start as held hidden in this scene or prefab file.
                    if (v is GameObject g && file != null && path != null && EngineLoop.declared.TryGetValue((file, path + "." + f.Name), out var shown) && shown is bool active) g.SetActive(active);
                    // Declared by the start as a value this scene or prefab file sets on the component (an input's maxChars).
                    if (v is Component k && file != null && path != null)
                        foreach (var m in k.GetType().GetFields())
                            if (EngineLoop.declared.TryGetValue((file, path + "." + f.Name + "." + m.Name), out var set) && set.GetType() == m.FieldType) m.SetValue(k, set);
                }
                else if (Serialized.IsContainer(ft) && nesting < MaxNesting) FillFields(cur, owner, depth, nesting + 1, false, path + "." + f.Name);
            }
        }

        static object Make(Type type, string name, GameObject owner, int depth, int nesting, string path = null)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // The deepest components still get their GameObject and Transform fields: a bare object holds nothing more.
                if (depth >= MaxDepth && type != typeof(GameObject) && type != typeof(Transform)) return null;
                if (type != typeof(GameObject) && type.IsAbstract) return null;
                // A field of the program's own component type that the owner or an object above it carries points at
                // that one (a page's link back to its scene), as the scene file's reference would, not at a second blank one.
                if (type.Assembly != typeof(Object).Assembly && owner.InSelfOrAbove(type) is Component up) return up;
                var g = new GameObject(name) { placeholder = true, layer = owner.layer };
                g.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject)) return g;
                if (type == typeof(Transform)) return g.transform;
                return AddBlank(g, type, depth + 1);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract || depth >= MaxDepth) return null;
                var a = (Object)Activator.CreateInstance(type, true);
                a.name = name;
                return a;
            }
            if (Serialized.IsContainer(type) && nesting < MaxNesting && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                var r = Activator.CreateInstance(type, true);
                FillFields(r, owner, depth, nesting + 1, false, path);
                return r;
            }
            return null;
        }
    }
}
