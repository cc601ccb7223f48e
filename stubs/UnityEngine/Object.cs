// Stand-in for UnityEngine.Object: name, instance id, Unity's "a destroyed object equals null" rule,
// Instantiate (a deep copy of an object tree) and Destroy (at the end of the frame).
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        [NonSerialized] private readonly int _id = ++_nextId;
        [NonSerialized] internal bool _destroyed;
        [NonSerialized] private string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        public int GetInstanceID() => _id;

        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override int GetHashCode() => _id;
        public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;

        private static bool IsNull(Object o) => (object)o == null || o._destroyed;

        public static bool operator ==(Object a, Object b) =>
            IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Clone(original, position, rotation);

        // The first on an active object of the scene.
        public static Object FindObjectOfType(Type type) =>
            Engine.SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go._components).FirstOrDefault(type.IsInstanceOfType);

        public static void Destroy(Object obj) => Engine.QueueDestroy(obj);
    }
}
