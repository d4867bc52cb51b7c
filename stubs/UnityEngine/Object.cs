// Stand-in for Unity's engine (UnityEngine): the base of every engine object, with Instantiate and Destroy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // Takes effect at the end of the frame, or after t seconds of scaled time.
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineLoop.ScheduleDestroy(obj, t); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject or a Component can be copied here. For null, or for any other
            // Object such as a Material, root is null and a NullReferenceException follows. Unity
            // clones such assets, and throws an ArgumentException for null.
            GameObject root = original is Component c ? c.gameObject : original as GameObject;
            GameObject copy = Clone(root);
            return original is Component oc ? (T)(Object)map[oc] : (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = copy is Component c ? c.transform : ((GameObject)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static Dictionary<Object, Object> map;

        // Copies a whole hierarchy with its components; references that lead inside the copy are re-pointed to the copies.
        static GameObject Clone(GameObject root)
        {
            map = new Dictionary<Object, Object>();
            EngineLoop.loading++;
            GameObject copy = CopyTree(root, null);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value);
            copy.name = root.name + "(Clone)";
            EngineLoop.loading--;
            EngineLoop.Awaken(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.activeSelf = source.activeSelf;
            map[source] = go;
            Transform t = go.transform;
            map[source.transform] = t;
            if (parent != null) t.SetParent(parent);
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, t);
            return go;
        }

        /// <summary>
        /// Every instance field is copied, including private unserialized ones, and a List or other
        /// non-Object reference is shared with the original. Unity copies only serialized fields,
        /// and the copy gets lists of its own.
        /// </summary>
        static void CopyFields(Component from, Component to)
        {
            // The fields of the component's own classes; the engine's bookkeeping (owner, Awake and Start done) is the copy's own.
            for (System.Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from)));
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
        }

        static object Remap(object value)
        {
            if (value is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Object[] array)
            {
                System.Array result = (System.Array)array.Clone();
                for (int i = 0; i < array.Length; i++) result.SetValue(Remap(array[i]), i);
                return result;
            }
            return value;
        }
    }
}
