// Stand-in for the Unity engine: the engine's loop, which Unity runs itself and the host calls here.
// Step runs one frame; Reset empties the scene; Load builds a scene whose Awakes run once it stands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation { public MonoBehaviour target; public string method; public float at; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> awoken = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
        static bool deferAwake;
        static GameObject mouseTarget;
        static Vector3 lastMouse;

        /// <summary>Exceptions thrown by scripts: Unity logs them and goes on, and so does this loop.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Builds a scene: every Awake (then OnEnable) runs after build, in the order the
        /// components were added, as when Unity loads a scene.</summary>
        public static void Load(Action build)
        {
            deferAwake = true;
            try { build(); }
            finally { deferAwake = false; }
            WakePending(0);
        }

        /// <summary>Takes an object and its children out of the scene: a prefab, only cloned.</summary>
        public static GameObject AsPrefab(GameObject go)
        {
            foreach (var t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.isAsset = true;
                objects.Remove(t.gameObject);
            }
            return go;
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Step(float seconds)
        {
            // deltaTime is the step length times timeScale with no cap, whereas Unity clamps it to
            // Time.maximumDeltaTime; Step(1f) at timeScale 1 gives a deltaTime of a full second.
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;
            foreach (var mb in Behaviours())
                if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            DispatchMouse();
            // FixedUpdate runs exactly once per Step whatever its length, unlike Unity, which runs
            // it zero or more times per frame at the fixed timestep.
            Phase("FixedUpdate");
            Phase("Update");
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (inv.target) Call(inv.target, inv.method);
            }
            foreach (var co in coroutines.ToList()) Resume(co);
            Phase("LateUpdate");
            // OnGUI gets one call per frame with a single event, and a mouse event takes the place
            // of Repaint on that frame; Unity also sends Layout and a separate Repaint, calling
            // OnGUI several times a frame.
            Event.current = MakeEvent();
            Phase("OnGUI");
            foreach (var d in destroyQueue.Where(d => d.Value <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.Key);
            }
            lastMouse = Input.mousePosition;
            Input.EndFrame();
        }

        /// <summary>Sends OnApplicationQuit to every script, as Unity does when the player closes.</summary>
        public static void Quit()
        {
            foreach (var mb in Behaviours()) if (mb.awoken) Call(mb, "OnApplicationQuit");
        }

        /// <summary>Empties the scene and resets time, input and the loaded prefs.</summary>
        public static void Reset()
        {
            objects.Clear(); awoken.Clear(); pendingAwake.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); errors.Clear();
            deferAwake = false; mouseTarget = null; lastMouse = Vector3.zero;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f; Time.timeScale = 1f;
            Input.Reset(); PlayerPrefs.Reset();
            AudioListener.pause = false; Event.current = null;
            Application.platform = RuntimePlatform.WindowsPlayer; Application.quitRequested = false;
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static List<GameObject> SceneObjects() { return objects.Where(o => !o.destroyed).ToList(); }

        /// <summary>Scripts in the order they woke, which stands for Unity's script execution order.</summary>
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            awoken.RemoveAll(mb => mb.destroyed);
            return awoken.ToList();
        }
        static bool Live(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && !mb.gameObject.destroyed && !mb.gameObject.isAsset && mb.gameObject.activeSelf;
        }
        static void Phase(string message)
        {
            foreach (var mb in Behaviours()) if (mb.started && Live(mb)) Call(mb, message);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && !go.components.Any(c => req.m_Type0.IsInstanceOfType(c) && !c.destroyed))
                    AddComponent(go, req.m_Type0);
            var comp = (Component)Activator.CreateInstance(type, true);
            if (type.Assembly != typeof(Component).Assembly) SerializedDefaults(comp, 0);
            comp.gameObject = go;
            go.components.Add(comp);
            if (comp is MonoBehaviour mb && !go.isAsset)
            {
                if (deferAwake) pendingAwake.Add(mb);
                else Refresh(mb);
            }
            return comp;
        }

        /// <summary>Unity's serializer leaves no serialized field null: strings read "", arrays and
        /// lists empty, and serializable classes get an instance.</summary>
        static void SerializedDefaults(object target, int depth)
        {
            // Only public fields are filled; Unity also serializes private fields marked
            // SerializeField, and those stay null here.
            foreach (var f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (depth < 7 && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                         && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var value = Activator.CreateInstance(t);
                    SerializedDefaults(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        static void WakePending(int from)
        {
            var list = pendingAwake.Skip(from).ToList();
            pendingAwake.RemoveRange(from, list.Count);
            foreach (var mb in list) Refresh(mb);
        }

        /// <summary>Brings a script up to date with its object's state: Awake once it is active, then
        /// OnEnable or OnDisable as it goes live or not.</summary>
        static void Refresh(MonoBehaviour mb)
        {
            if (mb.destroyed || mb.gameObject.isAsset || deferAwake) return;
            bool active = mb.gameObject.activeSelf;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                awoken.Add(mb);
                Call(mb, "Awake");
            }
            bool live = mb.awoken && active && mb.enabled;
            if (live && !mb.onEnableCalled) { mb.onEnableCalled = true; Call(mb, "OnEnable"); }
            else if (!live && mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
        }

        internal static void EnabledChanged(Behaviour b) { if (b is MonoBehaviour mb && mb.gameObject != null) Refresh(mb); }
        /// <summary>Sets the object's own flag, or its whole hierarchy's, and brings the scripts of
        /// the objects set up to date; the others keep their state.</summary>
        internal static void SetActive(GameObject go, bool state, bool recursive)
        {
            var set = recursive ? go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList() : new List<GameObject> { go };
            foreach (var o in set) o.activeSelf = state;
            foreach (var o in set) foreach (var mb in o.GetComponents<MonoBehaviour>()) Refresh(mb);
        }

        // ---- messages ----
        static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo[] found;
            if (methodCache.TryGetValue(key, out found)) return found;
            var list = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsAbstract && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition() && Same(o, m)))
                        list.Add(m);
            return methodCache[key] = list.ToArray();
        }
        static bool Same(MethodInfo a, MethodInfo b)
        {
            return a.GetParameters().Select(p => p.ParameterType).SequenceEqual(b.GetParameters().Select(p => p.ParameterType));
        }

        static void Call(MonoBehaviour mb, string name)
        {
            var m = Methods(mb.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m != null) Invoke(mb, m, new object[0]);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                var result = m.Invoke(mb, args);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Debug.LogError(mb.GetType().Name + "." + m.Name + ": " + e.InnerException);
                return null;
            }
        }

        /// <summary>Calls the method on every script of the object: with the value where it takes one
        /// parameter, without where it takes none. Inactive objects get nothing.</summary>
        internal static bool Send(GameObject go, string name, object value)
        {
            if (!go.activeSelf || go.isAsset) return false;
            bool any = false;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                var ms = Methods(mb.GetType(), name);
                var m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && Fits(x.GetParameters()[0].ParameterType, value))
                        ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
                if (m == null) continue;
                any = true;
                Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : new object[0]);
            }
            return any;
        }
        static bool Fits(Type t, object value) { return value == null ? !t.IsValueType : t.IsInstanceOfType(value); }

        // ---- timers and coroutines ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new Invocation { target = mb, method = method, at = Time.time + delay });
        }
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = mb };
            coroutines.Add(co);
            Resume(co);
            return co;
        }
        /// <summary>
        /// The yielded value is never read, so every yield, WaitForSeconds and nested coroutines
        /// included, waits exactly one Step; Unity honours yield instructions and waits for nested
        /// coroutines.
        /// </summary>
        static void Resume(Coroutine co)
        {
            bool more = false;
            if (co.owner && co.owner.gameObject.activeSelf)
            {
                try { more = co.routine.MoveNext(); }
                catch (Exception e) { errors.Add(e); Debug.LogError(e); }
            }
            if (!more) coroutines.Remove(co);
        }

        // ---- the mouse as Unity's OnMouse messages and the IMGUI event ----
        static void DispatchMouse()
        {
            var cam = Camera.main;
            if (cam == null) return;
            RaycastHit hit;
            GameObject under = Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue, -1) ? hit.collider.gameObject : null;
            if (Input.GetMouseButtonDown(0))
            {
                mouseTarget = under;
                if (under != null) Send(under, "OnMouseDown", null);
            }
            else if (Input.GetMouseButton(0) && mouseTarget != null) Send(mouseTarget, "OnMouseDrag", null);
            else if (Input.GetMouseButtonUp(0) && mouseTarget != null)
            {
                Send(mouseTarget, "OnMouseUp", null);
                if (under == mouseTarget) Send(mouseTarget, "OnMouseUpAsButton", null);
                mouseTarget = null;
            }
        }
        static Event MakeEvent()
        {
            var e = new Event { type = EventType.Repaint, mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) };
            if (Input.GetMouseButtonDown(0)) e.type = EventType.MouseDown;
            else if (Input.GetMouseButtonUp(0)) e.type = EventType.MouseUp;
            else if (Input.GetMouseButton(0) && Input.mousePosition != lastMouse) e.type = EventType.MouseDrag;
            return e;
        }

        // ---- destroy ----
        internal static void Destroy(Object obj, float delay)
        {
            if (obj) destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }
        static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                // As in Unity, every script of the hierarchy gets OnDestroy while the hierarchy still stands.
                var all = go.GetComponentsInChildren<Transform>(true).Reverse().ToList();
                foreach (var t in all)
                    foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Kill(mb);
                foreach (var t in all)
                {
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                var parent = go.transform.parent;
                if (!ReferenceEquals(parent, null)) parent.children.Remove(go.transform);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Kill(mb);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void Kill(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
            if (mb.awoken) Call(mb, "OnDestroy");
            mb.destroyed = true;
            invokes.RemoveAll(i => i.target == mb);
        }

        // ---- instantiate ----
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is Component comp)
            {
                var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                CloneObject(comp.gameObject, position, rotation, map);
                return (Object)map[comp];
            }
            if (original is GameObject go) return CloneObject(go, position, rotation, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
            if (original is Material m) return new Material(m);
            var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            copy.destroyed = false;
            return copy;
        }

        static GameObject CloneObject(GameObject src, Vector3? position, Quaternion? rotation, Dictionary<object, object> map)
        {
            bool outer = deferAwake;
            int from = pendingAwake.Count;
            deferAwake = true;
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CloneTree(src, null, map, pairs);
            root.name = src.name + "(Clone)";
            root.transform.localPosition = position ?? src.transform.position;
            root.transform.localRotation = rotation ?? src.transform.rotation;
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            deferAwake = outer;
            if (!outer) WakePending(from);
            return root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var dst = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            dst.activeSelf = src.activeSelf;
            map[src] = dst; map[src.transform] = dst.transform;
            if (parent != null) { dst.transform.parent = parent; }
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src.components.ToList())
            {
                if (c is Transform || c.destroyed) continue;
                var copy = AddComponent(dst, c.GetType());
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (var child in src.transform.children.ToList()) CloneTree(child.gameObject, dst.transform, map, pairs);
            return dst;
        }

        /// <summary>Copies what Unity would serialize: the engine components' state, and the scripts'
        /// public fields; references into the cloned hierarchy point at the copies.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            for (var t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                bool engine = t.Assembly == typeof(Component).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Script fields are copied only when public; Unity also copies private fields
                    // marked SerializeField, and a clone here keeps them as its constructor left
                    // them.
                    if (!engine && (!f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly)) continue;
                    object value;
                    if (CopyValue(f.GetValue(src), f.FieldType, map, 0, out value)) f.SetValue(dst, value);
                }
            }
            if (dst is Renderer r) r.sharedMaterial = r.sharedMaterial;
        }

        static bool CopyValue(object v, Type declared, Dictionary<object, object> map, int depth, out object result)
        {
            result = v;
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return true;
            if (v is Object o) { object m; if (map.TryGetValue(o, out m)) result = m; return true; }
            var type = v.GetType();
            if (type.IsValueType) return true;
            if (depth > 7) return false;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e; CopyValue(a.GetValue(i), type.GetElementType(), map, depth + 1, out e); copy.SetValue(e, i); }
                result = copy; return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) { object x; CopyValue(e, type.GetGenericArguments()[0], map, depth + 1, out x); list.Add(x); }
                result = list; return true;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(type)) return false;
            object existing;
            if (map.TryGetValue(v, out existing)) { result = existing; return true; }
            var obj = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            map[v] = obj;
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                object fv;
                if (CopyValue(f.GetValue(v), f.FieldType, map, depth + 1, out fv)) f.SetValue(obj, fv);
            }
            result = obj; return true;
        }
    }
}
