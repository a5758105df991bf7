// Stand-in for the Unity player loop. The host (example/ or a test) registers scene builders by
// build index and runs frames; EngineHost calls the scripts' message methods in Unity's order:
// Awake and OnEnable on creation or first activation, Start before the first Update, FixedUpdate
// on a fixed step with physics and triggers, Update, Invoke timers and coroutines, LateUpdate,
// OnGUI, then destroys that are due. Scene loads happen after the frame that asked for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static int? pendingScene;
        static int building;
        static float fixedAccumulator;

        /// <summary>Exceptions the scripts threw; the loop carries on, as Unity's does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static int CurrentScene { get; private set; } = -1;

        class Timer { public MonoBehaviour owner; public string method; public float due, repeat; }
        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float resumeAt; public int resumeFrame; }

        // ---- host API ----
        public static void RegisterScene(int buildIndex, Action build) => builders[buildIndex] = build;

        /// <summary>Clears the scene, timers and the stand-in's static state (PlayerPrefs memory included).</summary>
        public static void Reset()
        {
            scene.Clear(); timers.Clear(); routines.Clear(); destroys.Clear(); builders.Clear();
            Exceptions.Clear(); pendingScene = null; building = 0; fixedAccumulator = 0; CurrentScene = -1;
            Time.Reset(); Input.Reset(); Screen.Reset(); Application.Reset(); Physics.Reset();
            EventSystems.EventSystem.current = new EventSystems.EventSystem();
            GUI.Reset(); Debug.Reset(); AudioSource.PlayedAtPoint.Clear(); PlayerPrefs.Reset(); QualitySettings.Reset(); Terrain.activeTerrain = null;
            Advertisements.Advertisement.Reset(); Purchasing.UnityPurchasing.Reset(); MobileNativeRateUs.NextResult = MNDialogResult.CLOSED;
            // Unity seeds Random differently on each run, but the stub sets the seed to 1 on every
            // Reset, so runs repeat exactly.
            Random.InitState(1);
        }

        /// <summary>Loads a registered scene at once (the host's first load).</summary>
        public static void LoadScene(int buildIndex)
        {
            UnloadAll();
            CurrentScene = buildIndex;
            Build(builders[buildIndex]);
        }

        /// <summary>Runs a builder as a scene: objects it makes wake only after it returns.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            foreach (var go in scene.ToList())
                if (go.activeInHierarchy) Wake(go, false);
        }

        /// <summary>Keeps an object and its children out of the scene: not found, not updated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var g in go.SelfAndDescendants()) { g.isPrefab = true; scene.Remove(g); }
            return go;
        }

        public static void RequestScene(int buildIndex) => pendingScene = buildIndex;

        public static void RunFrames(int n, float dt = 1 / 60f) { for (int i = 0; i < n; i++) Step(dt); }
        public static void RunSeconds(float seconds, float dt = 1 / 60f)
        {
            int n = (int)Math.Ceiling(seconds / dt - 1e-4);
            RunFrames(n, dt);
        }

        public static void Step(float dt = 1 / 60f)
        {
            Time.BeginFrame(dt);
            foreach (var mb in Behaviours()) if (mb.awoken && !mb.started && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }

            fixedAccumulator += Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }

            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
            foreach (var agent in Components<AI.NavMeshAgent>()) if (agent.isActiveAndEnabled) agent.Move(Time.deltaTime);
            RunTimers();
            RunRoutines();
            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
            GUI.BeginGUI();
            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "OnGUI");
            Input.EndFrame();
            GUI.EndGUI();
            RunDestroys();
            if (pendingScene is int next)
            {
                pendingScene = null;
                LoadScene(next);
            }
        }

        // ---- scene bookkeeping ----
        internal static void Register(GameObject go) => scene.Add(go);
        internal static IEnumerable<GameObject> SceneObjects() => scene.Where(g => !g.destroyed).ToList();
        internal static IEnumerable<T> FindObjectsOfType<T>() where T : Object =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
        internal static List<T> Components<T>() => scene.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<T>()).ToList();
        static List<MonoBehaviour> Behaviours() => Components<MonoBehaviour>();

        static void UnloadAll()
        {
            foreach (var go in scene.ToList())
                if (go.transform.parent == null) DestroyNow(go);
            scene.Clear(); timers.Clear(); routines.Clear(); destroys.Clear();
            Physics.Reset();
        }

        // ---- lifecycle ----
        static void Wake(GameObject go, bool recurse)
        {
            foreach (var g in recurse ? go.SelfAndDescendants().ToList() : new List<GameObject> { go })
            {
                if (g.isPrefab || !g.activeInHierarchy) continue;
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                    if (mb.enabled && !mb.enableSent && g.activeInHierarchy) { mb.enableSent = true; Call(mb, "OnEnable"); }
                }
            }
        }

        static void Sleep(GameObject go)
        {
            foreach (var g in go.SelfAndDescendants().ToList())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                    if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
            var asleep = go.SelfAndDescendants().ToList();
            routines.RemoveAll(r => asleep.Contains(r.owner.gameObject));
        }

        internal static void ComponentAdded(Component c)
        {
            if (building > 0 || c.gameObject.isPrefab || !(c is MonoBehaviour mb)) return;
            if (c.gameObject.activeInHierarchy) Wake(c.gameObject, false);
        }

        internal static void ActiveChanged(GameObject go, bool wasActiveInHierarchy)
        {
            if (building > 0 || go.isPrefab) return;
            bool now = go.activeInHierarchy;
            if (now && !wasActiveInHierarchy)
            {
                foreach (var g in go.SelfAndDescendants()) if (g.activeInHierarchy) g.activations++;
                Wake(go, true);
            }
            else if (!now && wasActiveInHierarchy) Sleep(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (building > 0 || b.gameObject.isPrefab || !(b is MonoBehaviour mb) || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) { if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); } if (!mb.enableSent) { mb.enableSent = true; Call(mb, "OnEnable"); } }
            else if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
        }

        // ---- message calls ----
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methodCache[(type, name)] = m;
        }

        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m == null || mb.destroyed) return null;
            try
            {
                var result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                // Only Start is run as a coroutine when it returns an IEnumerator. Unity also runs
                // trigger and collision messages written as coroutines. Here their bodies would
                // not run at all, since invoking an iterator method only creates it.
                if (result is IEnumerator e && name == "Start") StartRoutine(mb, e);
                return result;
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex, mb, name); return null; }
        }

        static void Report(Exception ex, MonoBehaviour mb, string name)
        {
            Exceptions.Add(ex);
            Console.Error.WriteLine($"[script error] {mb.GetType().Name}.{name} on '{mb.gameObject.name}': {ex.GetType().Name}: {ex.Message}");
        }

        internal static void SendMessage(GameObject go, string method, object arg)
        {
            // A message that no behaviour on the object has is passed over silently, whereas
            // Unity's SendMessage by default logs an error for a missing receiver.
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Call(mb, method, arg);
        }

        // ---- timers and coroutines ----
        internal static void AddTimer(MonoBehaviour mb, string method, float delay, float repeat) =>
            timers.Add(new Timer { owner = mb, method = method, due = Time.time + delay, repeat = repeat });
        internal static void CancelTimers(MonoBehaviour mb, string method) => timers.RemoveAll(t => t.owner == mb && (method == null || t.method == method));

        static void RunTimers()
        {
            foreach (var t in timers.ToList())
            {
                if (!timers.Contains(t)) continue;
                if (t.owner.destroyed) { timers.Remove(t); continue; }
                if (t.due > Time.time + 1e-5f) continue;
                if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
                Call(t.owner, t.method);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e)
        {
            var r = new Routine { owner = mb };
            r.stack.Push(e);
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception ex) { Report(ex, r.owner, "coroutine"); routines.Remove(r); return; }
                if (!more) { r.stack.Pop(); continue; }
                var cur = r.stack.Peek().Current;
                if (cur is WaitForSeconds w) { r.resumeAt = Time.time + w.seconds; r.resumeFrame = 0; return; }
                if (cur is IEnumerator nested) { r.stack.Push(nested); continue; }
                // Any other yielded value, WaitForEndOfFrame and WaitForFixedUpdate included,
                // resumes on the next frame's routine pass. Unity resumes those at the end of the
                // frame or after the fixed step.
                r.resumeAt = 0; r.resumeFrame = Time.frameCount + 1; return;
            }
            routines.Remove(r);
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                if (r.resumeFrame > 0 ? Time.frameCount >= r.resumeFrame : Time.time + 1e-5f >= r.resumeAt) Advance(r);
            }
        }

        // ---- destroy ----
        internal static void Destroy(Object obj, float delay)
        {
            if (obj is null || obj.destroyed) return;
            destroys.Add((obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToList())
            {
                if (d.due > Time.time + 1e-5f) continue;
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy && !go.isPrefab) Sleep(go);
                foreach (var g in go.SelfAndDescendants().ToList())
                {
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                        if (mb.awoken) Call(mb, "OnDestroy");
                    foreach (var c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    scene.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- instantiate ----
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is GameObject g ? g : original is Component c ? c.gameObject : null;
            // An Object that is neither a GameObject nor a component, such as a material, comes
            // back as the same instance, whereas Unity's Instantiate returns a copy of it.
            if (source == null) return original;
            var map = new Dictionary<object, object>();
            building++;
            GameObject copy;
            try
            {
                copy = CopyHierarchy(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                if (parent != null) copy.transform.SetParent(parent, false);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { building--; }
            if (building == 0 && copy.activeInHierarchy) Wake(copy, true);
            return original is GameObject ? (T)(object)copy : (T)map[original];
        }

        static GameObject CopyHierarchy(GameObject src, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            dst.activeSelfField = src.activeSelfField;
            // Besides local position, rotation and scale, only sizeDelta of a RectTransform is
            // copied; Unity also copies the anchors, the pivot and the rest.
            if (src.transform is RectTransform srt) { dst.AddComponent(typeof(RectTransform)); ((RectTransform)dst.transform).sizeDelta = srt.sizeDelta; }
            dst.transform.localPos = src.transform.localPos; dst.transform.localRot = src.transform.localRot; dst.transform.scale = src.transform.scale;
            map[src] = dst; map[src.transform] = dst.transform;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = dst;
                dst.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CopyHierarchy(child.gameObject, map);
                cc.transform.SetParent(dst.transform, false);
            }
            return dst;
        }

        /// <summary>
        /// A new script's serialized fields hold what Unity's inspector gives them: an empty string,
        /// an empty array and a new instance of a serializable class, never null.
        /// </summary>
        internal static void InitSerialized(object o)
        {
            if (o.GetType().Assembly == typeof(Object).Assembly) return;
            for (var t = o.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.IsNotSerialized || f.IsInitOnly || f.GetValue(o) != null) continue;
                    var ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(o, "");
                    else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                    else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.GetCustomAttribute<SerializableAttribute>() != null && ft.Assembly == o.GetType().Assembly)
                    {
                        var inner = Activator.CreateInstance(ft, true);
                        InitSerialized(inner);
                        f.SetValue(o, inner);
                    }
                }
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(MonoBehaviour)) continue;
                    bool stub = t.Assembly == typeof(Object).Assembly;
                    if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            var type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v) nl.Add(CopyValue(item, map));
                return nl;
            }
            // A public field holding an instance of a class without [Serializable] keeps the same
            // instance in the copy. Unity does not serialize such a field, so in Unity the copy
            // does not share it.
            if (type.IsValueType || type.GetCustomAttribute<SerializableAttribute>() == null || v is Delegate) return v;
            var copy = Activator.CreateInstance(type, true);
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
