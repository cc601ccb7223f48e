// The host's handle on the engine stand-in (no Unity counterpart; the game never calls it): Reset
// starts an empty scene, Frame plays one frame as Unity orders it. Also the scene itself: the objects,
// waking, messages by name, the physics pass, Instantiate's copy and the end-of-frame destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the scene as flat lists of objects and components, and drives scripts through Refresh
    /// and Send. Refresh wakes a script and keeps in _live whether it is enabled in an active
    /// hierarchy, sending OnEnable or OnDisable when that flips. Send finds a named method by
    /// reflection and caches the lookup by type and name. _inFrame decides whether waking happens
    /// at once or waits in _pending, queued destroys run at the start or end of a Frame, and
    /// _touching keeps the collider pairs that touched in the previous physics pass.
    /// </summary>
    public static class Engine
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Component> _components = new List<Component>();
        private static readonly List<MonoBehaviour> _pending = new List<MonoBehaviour>();
        private static readonly List<Object> _destroys = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> _methods = new Dictionary<(Type, string), MethodInfo[]>();
        private static HashSet<(int, int)> _touching = new HashSet<(int, int)>();
        private static bool _inFrame;

        // A new empty scene: every object dropped without messages, time back to 0.
        public static void Reset()
        {
            foreach (Component c in _components)
                c._destroyed = true;
            foreach (GameObject go in _objects)
                go._destroyed = true;
            _objects.Clear();
            _components.Clear();
            _pending.Clear();
            _destroys.Clear();
            _touching.Clear();
            _inFrame = false;
            Time.Reset();
            Input.ResetHost();
            Application.ResetHost();
            GUI.ResetHost();
        }

        // One frame: wake what was built since the last one, Start, physics, Update, coroutines, OnGUI,
        // then the frame's destroys.
        public static void Frame(float deltaTime = 1f / 30f)
        {
            _inFrame = true;
            try
            {
                DestroyQueued();
                Time.Advance(deltaTime);
                while (_pending.Count > 0)
                {
                    MonoBehaviour[] wake = _pending.ToArray();
                    _pending.Clear();
                    foreach (MonoBehaviour m in wake)
                        Refresh(m);
                }
                for (bool any = true; any;)
                {
                    any = false;
                    foreach (MonoBehaviour m in Behaviours().Where(b => b._live && !b._started))
                    {
                        any = m._started = true;
                        Send(m, "Start", null, false);
                    }
                }
                // Unity steps physics on a fixed timestep, zero or more times a frame; here bodies
                // move once per frame by the frame's deltaTime, and not at all when deltaTime is
                // zero.
                if (Time.deltaTime > 0f)
                    Physics();
                // Only Update and OnGUI are broadcast: FixedUpdate and LateUpdate, which Unity
                // calls on scripts every physics step or frame, never reach scripts here.
                Broadcast("Update");
                foreach (MonoBehaviour m in Behaviours())
                    foreach (Coroutine c in m._coroutines.ToArray())
                        if (c.Ready())
                            c.Step();
                Broadcast("OnGUI");
                DestroyQueued();
            }
            finally
            {
                _inFrame = false;
            }
        }

        public static void Frames(int count, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < count; i++)
                Frame(deltaTime);
        }

        // Frames until that much unscaled time has passed.
        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            for (float t = 0f; t < seconds - deltaTime / 1000f; t += deltaTime)
                Frame(deltaTime);
        }

        // Takes the tree out of the scene as a prefab asset: never found, woken or touched, only copied
        // by Instantiate.
        public static GameObject Prefab(GameObject root)
        {
            root._prefab = true;
            return root;
        }

        internal static void Register(GameObject go) => _objects.Add(go);

        internal static List<GameObject> SceneObjects() => _objects.FindAll(go => !go.transform.root.gameObject._prefab);

        private static MonoBehaviour[] Behaviours() => _components.OfType<MonoBehaviour>().Where(m => !m._destroyed).ToArray();

        internal static Component AddComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = go;
            go._components.Add(c);
            _components.Add(c);
            return c;
        }

        // The object and its children, depth first.
        internal static List<GameObject> Tree(GameObject root)
        {
            var list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                list.AddRange(list[i].transform._children.Select(t => t.gameObject));
            return list;
        }

        internal static void Refresh(GameObject root)
        {
            foreach (GameObject go in Tree(root))
                foreach (MonoBehaviour m in go._components.OfType<MonoBehaviour>().ToArray())
                    Refresh(m);
        }

        // Wakes a script that has become active (at once during a frame, else at the next one) and
        // sends OnEnable / OnDisable when it starts or stops being active and enabled.
        internal static void Refresh(MonoBehaviour m)
        {
            GameObject go = m.gameObject;
            if (m._destroyed || go.transform.root.gameObject._prefab)
                return;
            if (!go.activeInHierarchy)
                m.StopAllCoroutines();
            if (!m._awoken)
            {
                if (!go.activeInHierarchy)
                    return;
                // Unity would call Awake at once here; outside a Frame the script is only queued,
                // so objects built between frames get Awake and OnEnable only when the next Frame
                // begins.
                if (!_inFrame)
                {
                    if (!_pending.Contains(m))
                        _pending.Add(m);
                    return;
                }
                m._awoken = true;
                Send(m, "Awake", null, false);
            }
            bool live = m.enabled && go.activeInHierarchy && !m._destroyed;
            if (live == m._live)
                return;
            m._live = live;
            Send(m, live ? "OnEnable" : "OnDisable", null, false);
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour m in Behaviours())
                if (m._live && m._started)
                    Send(m, message, null, false);
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            // Inactive objects get no messages, as in Unity.
            if (!go.activeInHierarchy)
                return;
            bool received = false;
            foreach (MonoBehaviour m in go._components.OfType<MonoBehaviour>().ToArray())
                received |= Send(m, name, value, hasValue);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // Calls the named method, private or inherited, as Unity does: with the value when it takes
        // one, without when it takes none. An IEnumerator result runs as a coroutine; an exception is
        // logged and the frame goes on.
        private static bool Send(MonoBehaviour m, string name, object value, bool hasValue)
        {
            Type type = m.GetType();
            if (!_methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1 && !mi.ContainsGenericParameters));
                _methods[(type, name)] = found = list.ToArray();
            }
            if (found.Length == 0)
                return false;
            MethodInfo method = hasValue
                ? found.FirstOrDefault(mi => mi.GetParameters().Length == 1 && (value == null ? !mi.GetParameters()[0].ParameterType.IsValueType : mi.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                  ?? found.FirstOrDefault(mi => mi.GetParameters().Length == 0)
                : found.FirstOrDefault(mi => mi.GetParameters().Length == 0);
            if (method == null)
            {
                Debug.LogError("Failed to call function " + name + " of class " + type.Name + ": the parameters do not match.");
                return true;
            }
            try
            {
                object result = method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new[] { value } : null, null);
                if (result is IEnumerator routine)
                    m.StartCoroutine(routine);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
            return true;
        }

        // Moves the rigidbodies, then sends OnTriggerEnter (OnCollisionEnter when neither collider is a
        // trigger) to both objects of each pair that starts to touch in x and y, when at least one of
        // them has a rigidbody (a moving one for a collision).
        private static void Physics()
        {
            foreach (Rigidbody r in _components.OfType<Rigidbody>().Where(Takes).ToArray())
                r.Move(Time.deltaTime);
            Collider[] colliders = _components.OfType<Collider>().Where(Takes).ToArray();
            var touching = new HashSet<(int, int)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (trigger ? ra == null && rb == null : (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic))
                        continue;
                    if (ra != null && ra == rb)
                        continue;
                    // Each collider counts as a circle of its Radius in the x-y plane and z is
                    // ignored, so colliders at different depths still touch, unlike in Unity's 3D
                    // physics.
                    Vector3 d = a.transform.position - b.transform.position;
                    float reach = a.Radius + b.Radius;
                    if (d.x * d.x + d.y * d.y > reach * reach)
                        continue;
                    var key = (a.GetInstanceID(), b.GetInstanceID());
                    touching.Add(key);
                    if (_touching.Contains(key) || !Takes(a) || !Takes(b))
                        continue;
                    if (trigger)
                    {
                        a.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                        if (Takes(b) && Takes(a))
                            b.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        a.SendMessage("OnCollisionEnter", new Collision(b), SendMessageOptions.DontRequireReceiver);
                        if (Takes(b) && Takes(a))
                            b.SendMessage("OnCollisionEnter", new Collision(a), SendMessageOptions.DontRequireReceiver);
                    }
                }
            // Messages go out only on the pass where a pair starts to touch; pairs that stay in
            // touch or part get nothing, where Unity would also send the Stay and Exit messages.
            _touching = touching;
        }

        private static bool Takes(Component c) =>
            !c._destroyed && c.gameObject.activeInHierarchy && !c.transform.root.gameObject._prefab && (!(c is Collider k) || k.enabled);

        internal static void QueueDestroy(Object obj)
        {
            if (obj != null && !_destroys.Contains(obj))
                _destroys.Add(obj);
        }

        private static void DestroyQueued()
        {
            while (_destroys.Count > 0)
            {
                Object obj = _destroys[0];
                _destroys.RemoveAt(0);
                if (obj == null)
                    continue;
                List<GameObject> tree = obj is GameObject root ? Tree(root) : new List<GameObject>();
                List<Component> parts = obj is Component one ? new List<Component> { one } : tree.SelectMany(go => go._components).ToList();
                // A Transform destroyed on its own is silently skipped here, while Unity refuses
                // it with a logged error.
                if (parts.Count == 1 && parts[0] is Transform)
                    continue;
                foreach (MonoBehaviour m in parts.OfType<MonoBehaviour>().Where(m => m._live))
                {
                    m._live = false;
                    Send(m, "OnDisable", null, false);
                }
                foreach (MonoBehaviour m in parts.OfType<MonoBehaviour>().Where(m => m._awoken))
                {
                    m.StopAllCoroutines();
                    Send(m, "OnDestroy", null, false);
                }
                foreach (Component c in parts)
                {
                    c._destroyed = true;
                    _components.Remove(c);
                }
                if (obj is Component single)
                    single.gameObject._components.Remove(single);
                else
                {
                    tree[0].transform._parent?._children.Remove(tree[0].transform);
                    foreach (GameObject go in tree)
                    {
                        go._destroyed = true;
                        _objects.Remove(go);
                    }
                }
            }
        }

        // Instantiate: copies the original's whole object tree (its GameObject's, for a component),
        // the copies' references into the tree pointing at the copies, and wakes the copies.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToArray())
                CopyFields(pair.Key, pair.Value, map);
            root.transform.localPosition = position ?? source.transform.position;
            root.transform.localRotation = rotation ?? source.transform.rotation;
            Refresh(root);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy._activeSelf = source._activeSelf;
            copy.transform._parent = parent;
            parent?._children.Add(copy.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source._components.Skip(1))
                map[c] = AddComponent(copy, c.GetType());
            foreach (Transform child in source.transform._children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // The fields that Unity would serialize, private ones included: values, strings, engine
        // objects (remapped into the copy), arrays and lists of those, and [Serializable] classes.
        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Copyable(f.FieldType))
                        f.SetValue(target, Copy(f.GetValue(source), map));
        }

        private static bool Copyable(Type t) =>
            t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.IsArray && Copyable(t.GetElementType()))
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0]))
            || (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly);

        private static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    Array array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                        array.SetValue(Copy(a.GetValue(i), map), i);
                    return array;
                case IList l:
                    var list = (IList)Activator.CreateInstance(l.GetType());
                    foreach (object item in l)
                        list.Add(Copy(item, map));
                    return list;
            }
            if (value.GetType().IsValueType)
                return value;
            object copy = RuntimeHelpers.GetUninitializedObject(value.GetType());
            CopyFields(value, copy, map);
            return copy;
        }
    }
}
