// Stand-in for Unity's player loop (Engine is the host's handle, not a Unity class): objects, messages, coroutines, scene loads; not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<string> SceneBuilder;
        public static Func<string, Type, Object> ResourceProvider;
        public static List<string> Said = new List<string>();

        internal static readonly List<GameObject> _objects = new List<GameObject>();
        internal static readonly List<Camera> _cameras = new List<Camera>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<Invocation> _invokes = new List<Invocation>();
        static readonly List<Object> _toDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, double>> _delayed = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, Object> _resources = new Dictionary<string, Object>();
        internal static readonly List<string> _buildIndex = new List<string>();
        internal static int _building, _assetMode, _screenW = 1280, _screenH = 720;
        internal static string _scene = "";
        static string _pendingScene;
        static AsyncOperation _pendingOp;

        sealed class Invocation { public MonoBehaviour mb; public string name; public double at; public float rate; public bool dead; }

        static Engine() { UseInvariantCulture(); }
        static void UseInvariantCulture()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        // ---- host-facing part ----
        public static void Say(string line)
        {
            lock (Said) Said.Add(line);
            Console.Error.WriteLine(line);
        }

        public static void Reset()
        {
            UseInvariantCulture();
            foreach (var go in _objects.ToArray()) if (!go._destroyed && go._transform._parent == null) DestroyTree(go);
            _objects.Clear(); _cameras.Clear(); _coroutines.Clear(); _invokes.Clear(); _toDestroy.Clear(); _delayed.Clear();
            _resources.Clear(); _buildIndex.Clear(); _building = 0; _assetMode = 0;
            _scene = ""; _pendingScene = null; _pendingOp = null;
            Physics.ResetTriggers(); Input.ResetAll(); GUI.ResetLabels(); PlayerPrefs.Reload();
            Time.ResetAll(); _screenW = 1280; _screenH = 720;
            Advertisements.Advertisement.TestResult = Advertisements.ShowResult.Finished;
            Analytics.Analytics.SentEvents.Clear(); Social.ResetAll(); AssetBundle.UnloadAll();
            ChartboostSDK.Chartboost.TestResult = ChartboostSDK.CBTestResult.Completed;
            Purchasing.UnityPurchasing.TestAnswerPaid = false;
            lock (Said) Said.Clear();
        }

        public static void LoadSceneNow(string name)
        {
            _pendingScene = null; _pendingOp = null;
            FlushDestroys();
            DoLoad(name);
        }

        public static void Step()
        {
            Input.BeginFrame();
            Time.BeginFrame();
            var list = Behaviours();
            foreach (var mb in list)
                if (mb._enabledState && !mb._started && !mb._destroyed) { mb._started = true; Send(mb, "Start"); }
            // No FixedUpdate is ever sent here, whereas Unity calls it on each physics step.
            foreach (var mb in list) if (mb._enabledState && mb._started && !mb._destroyed) Send(mb, "Update");
            RunCoroutines(false);
            RunInvokes();
            list = Behaviours();
            foreach (var mb in list) if (mb._enabledState && mb._started && !mb._destroyed) Send(mb, "LateUpdate");
            // OnGUI is sent once per frame here, while Unity may call it several times a frame,
            // once for each GUI event such as layout and repaint.
            foreach (var mb in list) if (mb._enabledState && mb._started && !mb._destroyed) Send(mb, "OnGUI");
            RunCoroutines(true);
            // Trigger checks run once at the end of the frame, after LateUpdate and OnGUI, while
            // Unity runs physics and its trigger messages in the fixed-step phase before Update.
            Physics.CheckTriggers();
            FlushDestroys();
            if (_pendingScene != null)
            {
                string name = _pendingScene; var op = _pendingOp;
                _pendingScene = null; _pendingOp = null;
                DoLoad(name);
                // An asynchronous load finishes at the end of the frame it was queued in, with
                // progress jumping straight to 1, while Unity's asynchronous load usually spreads
                // over several frames and raises progress gradually.
                if (op != null) { op.progress = 1f; op.isDone = true; }
            }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            // A span is run as round(seconds × 30) frames, so Run(1) runs exactly 30 Steps, while
            // in Unity the number of frames in a span follows the real frame rate.
            int n = (int)Math.Round(seconds * 30.0);
            for (int i = 0; i < n; i++) Step();
        }

        public static void SetScreen(int w, int h) { _screenW = w; _screenH = h; }
        public static void Touch(float x, float y, TouchPhase phase) { Input.AddTouch(x, y, phase); }
        public static void Mouse(bool down, float x, float y) { Input.AddMouse(down, x, y); }
        public static void Key(KeyCode key) { Input.AddKey(key); }

        // The app goes to the background, as when the start's input ends: OnApplicationPause(true) to the scene's running components.
        public static void Pause()
        {
            // Only the pause with true is sent, and nothing here sends the matching false that
            // Unity sends when the app comes back to the foreground.
            foreach (var mb in Behaviours()) if (mb._enabledState && mb._started) Send(mb, "OnApplicationPause", true);
        }

        public static void DrawGizmos()
        {
            foreach (var mb in Behaviours()) if (mb._enabledState) Send(mb, "OnDrawGizmos");
        }

        public static IEnumerable<GameObject> Objects() { return _objects.Where(g => !g._destroyed).ToArray(); }

        public static void MakeAsset(GameObject go)
        {
            if (go._transform._parent != null) { go._transform._parent._children.Remove(go._transform); go._transform._parent = null; }
            var tree = new List<GameObject>();
            Tree(go, tree);
            foreach (var g in tree) { g._inScene = false; _objects.Remove(g); }
        }

        // ---- objects and messages ----
        internal static void Register(GameObject go)
        {
            go._inScene = _assetMode == 0;
            if (go._inScene) _objects.Add(go);
        }

        internal static void Attach(GameObject go, Component c)
        {
            c._gameObject = go;
            go._components.Add(c);
            if (c is Camera cam) _cameras.Add(cam);
        }

        internal static void Added(Component c)
        {
            if (_building == 0 && c._gameObject._inScene) UpdateState(c);
        }

        internal static void Refresh(GameObject go, bool deep)
        {
            if (_building > 0 || !go._inScene || go._destroyed) return;
            foreach (var c in go._components.ToArray()) UpdateState(c);
            if (deep) foreach (var ch in go._transform._children.ToArray()) Refresh(ch._gameObject, true);
        }

        internal static void UpdateState(Component c)
        {
            var go = c._gameObject;
            if (_building > 0 || go == null || !go._inScene || c._destroyed || go._destroyed) return;
            if (!c._awoken && go.activeInHierarchy)
            {
                c._awoken = true;
                if (c is MonoBehaviour) Send(c, "Awake"); else c.OnAwakeInternal();
            }
            var b = c as Behaviour;
            if (b == null || c._destroyed) return;
            bool active = go.activeInHierarchy;
            bool on = active && b._enabled && c._awoken;
            if (on && !b._enabledState) { b._enabledState = true; if (b is MonoBehaviour) Send(b, "OnEnable"); }
            else if (!on && b._enabledState) { b._enabledState = false; if (b is MonoBehaviour) Send(b, "OnDisable"); }
            if (!active && b is MonoBehaviour mb) StopCo(mb, x => true);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var l = new List<MonoBehaviour>();
            foreach (var g in _objects) if (!g._destroyed) foreach (var c in g._components) if (c is MonoBehaviour mb) l.Add(mb);
            return l;
        }

        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo m;
            lock (_methods)
            {
                if (_methods.TryGetValue((type, name), out m)) return m;
                for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
                        .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                _methods[(type, name)] = m;
            }
            return m;
        }

        internal static void Send(Component c, string message, object arg = null)
        {
            var m = FindMethod(c.GetType(), message);
            if (m != null) Call(c, m, arg);
        }

        static void Call(Component c, MethodInfo m, object arg)
        {
            try
            {
                var ps = m.GetParameters();
                if (ps.Length == 1 && arg == null && ps[0].ParameterType.IsValueType) return;
                var r = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, ps.Length == 0 ? null : new[] { arg }, null);
                // Any message that returns an IEnumerator, Update included, is started as a
                // coroutine here, while Unity accepts a coroutine only from certain messages such
                // as Start.
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception ex) { LogException(ex, c.GetType().Name + "." + m.Name); }
        }

        internal static void LogException(Exception ex, string where)
        {
            var frame = new System.Diagnostics.StackTrace(ex).GetFrames()
                .FirstOrDefault(f => f.GetMethod()?.DeclaringType?.Namespace?.StartsWith("System") == false || f.GetMethod()?.DeclaringType?.Namespace == null);
            var at = frame == null ? where : frame.GetMethod().DeclaringType?.Name + "." + frame.GetMethod().Name;
            Debug.LogError(ex.GetType().Name + ": " + ex.Message + " (at " + at + (at == where ? "" : ", from " + where) + ")");
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCo(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (mb._destroyed || !mb._gameObject._inScene || !mb._gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { _owner = mb, _root = routine };
            co._stack.Add(routine);
            _coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCo(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (var co in _coroutines) if (co._owner == (object)mb && which(co)) co._done = true;
        }

        static void Advance(Coroutine co)
        {
            co._frame = Time.frameCount; co._wait = null; co._until = -1; co._endOfFrame = false;
            while (!co._done)
            {
                if (co._stack.Count == 0) { co._done = true; break; }
                var top = co._stack[co._stack.Count - 1];
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { LogException(ex, co._owner.GetType().Name + " coroutine"); co._done = true; break; }
                if (co._done) break;
                if (!more) { co._stack.RemoveAt(co._stack.Count - 1); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { co._stack.Add(nested); continue; }
                if (y is WaitForSeconds w) co._until = Time._time + w._seconds;
                else if (y is WaitForEndOfFrame) co._endOfFrame = true;
                else co._wait = y;
                break;
            }
            if (co._done) foreach (var w in _coroutines.ToArray()) if (w._wait == co && !w._done) Advance(w);
        }

        static bool Ready(Coroutine co)
        {
            if (co._endOfFrame || co._frame == Time.frameCount) return false;
            if (co._until >= 0) return Time._time + 1e-6 >= co._until;
            if (co._wait is Coroutine c) return c._done;
            if (co._wait is AsyncOperation op) return op.isDone;
            // Any other yielded value, null or WaitForFixedUpdate alike, resumes on the next
            // frame, while in Unity WaitForFixedUpdate waits for the next physics step.
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in _coroutines.ToArray())
            {
                if (co._done) continue;
                var go = co._owner._gameObject;
                if (co._owner._destroyed || !go._inScene || !go.activeInHierarchy) { co._done = true; continue; }
                if (endOfFrame ? co._endOfFrame : Ready(co)) Advance(co);
            }
            _coroutines.RemoveAll(c => c._done);
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            _invokes.Add(new Invocation { mb = mb, name = name, at = Time._time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            foreach (var i in _invokes) if (i.mb == (object)mb && (name == null || i.name == name)) i.dead = true;
        }

        static void RunInvokes()
        {
            foreach (var inv in _invokes.ToArray())
            {
                for (int n = 0; !inv.dead && n < 100 && Time._time + 1e-6 >= inv.at; n++)
                {
                    if (inv.mb._destroyed) { inv.dead = true; break; }
                    if (inv.rate > 0f) inv.at += inv.rate; else inv.dead = true;
                    var m = FindMethod(inv.mb.GetType(), inv.name);
                    if (m == null) { Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.name + " couldn't be called."); inv.dead = true; }
                    else Call(inv.mb, m, null);
                }
            }
            _invokes.RemoveAll(i => i.dead);
        }

        // ---- Destroy ----
        internal static void Destroy(Object o, float t)
        {
            if (Object.Dead(o)) return;
            if (t > 0f) _delayed.Add(new KeyValuePair<Object, double>(o, Time._time + t));
            else if (!_toDestroy.Contains(o)) _toDestroy.Add(o);
        }

        static void FlushDestroys()
        {
            foreach (var d in _delayed.ToArray())
                if (Time._time + 1e-6 >= d.Value) { _delayed.Remove(d); Destroy(d.Key, 0f); }
            while (_toDestroy.Count > 0)
            {
                var batch = _toDestroy.ToArray();
                _toDestroy.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
            _objects.RemoveAll(g => g._destroyed);
        }

        internal static void DestroyNow(Object o)
        {
            if (o._destroyed) return;
            if (o is GameObject go) DestroyTree(go);
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                if (c is Behaviour b && b._enabledState) { b._enabledState = false; if (b is MonoBehaviour) Send(b, "OnDisable"); }
                if (c._awoken && c is MonoBehaviour) Send(c, "OnDestroy");
                c._destroyed = true;
                c._gameObject._components.Remove(c);
            }
            else o._destroyed = true;
        }

        static void Tree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var ch in go._transform._children) Tree(ch._gameObject, into);
        }

        static void DestroyTree(GameObject root)
        {
            var tree = new List<GameObject>();
            Tree(root, tree);
            foreach (var g in tree)
                foreach (var c in g._components.ToArray())
                    if (c is Behaviour b && b._enabledState) { b._enabledState = false; if (b is MonoBehaviour) Send(b, "OnDisable"); }
            foreach (var g in tree)
                foreach (var c in g._components.ToArray())
                    if (c._awoken && !c._destroyed && c is MonoBehaviour) Send(c, "OnDestroy");
            foreach (var g in tree)
            {
                g._destroyed = true;
                foreach (var c in g._components) c._destroyed = true;
            }
            if (root._transform._parent != null) root._transform._parent._children.Remove(root._transform);
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? position, Quaternion rotation, Transform parent, bool worldStays)
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?._gameObject;
            if (src == null) { var copy = original.CloneAsset(); copy.name = original.name + "(Clone)"; return copy; }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            _building++;
            try
            {
                root = CopyTree(src, map);
                foreach (var kv in map.ToArray())
                    if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
                root.name = src.name + "(Clone)";
                if (parent != null) root._transform.SetParent(parent, worldStays);
                if (position.HasValue) { root._transform.position = position.Value; root._transform.rotation = rotation; }
            }
            finally { _building--; }
            if (_building == 0) Refresh(root, true);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            g._activeSelf = src._activeSelf;
            map[src] = g;
            map[src._transform] = g._transform;
            g._transform._lp = src._transform._lp; g._transform._lr = src._transform._lr; g._transform._ls = src._transform._ls;
            foreach (var c in src._components)
            {
                if (c is Transform || c._destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (n is Behaviour nb) nb._enabled = ((Behaviour)c)._enabled;
                Attach(g, n);
                map[c] = n;
            }
            foreach (var ch in src._transform._children)
            {
                if (ch._gameObject._destroyed) continue;
                var cg = CopyTree(ch._gameObject, map);
                cg._transform._parent = g._transform;
                g._transform._children.Add(cg._transform);
            }
            return g;
        }

        // A copy gets what Unity would serialize: a script's public or [SerializeField] fields; the stand-ins' whole state.
        static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            FieldInfo[] fs;
            lock (_fields)
                if (!_fields.TryGetValue(from.GetType(), out fs))
                {
                    var l = new List<FieldInfo>();
                    for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                        l.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .Where(f => ((int)f.Attributes & 0x80) == 0 && (t.Assembly == typeof(Engine).Assembly ||
                                (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))));
                    _fields[from.GetType()] = fs = l.ToArray();
                }
            foreach (var f in fs) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var r) ? r : o;
            if (v is Array a)
            {
                var na = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in list) nl.Add(Remap(e, map));
                return nl;
            }
            // Other values, such as plain class objects and dictionaries, are shared by original
            // and copy here, while Unity's serializer gives the copy its own instance of a
            // [Serializable] class field and does not copy a Dictionary at all.
            return v;
        }

        // ---- scenes ----
        internal static void QueueLoad(string name, AsyncOperation op)
        {
            if (name == null) { Debug.LogError("Scene couldn't be loaded because it has not been added to the build settings"); return; }
            _pendingScene = name;
            _pendingOp = op;
        }

        internal static string SceneName(int index) { return index >= 0 && index < _buildIndex.Count ? _buildIndex[index] : null; }

        static void DoLoad(string name)
        {
            foreach (var go in _objects.ToArray())
                if (!go._destroyed && go._transform._parent == null && !go._dontDestroy) DestroyTree(go);
            _objects.RemoveAll(g => g._destroyed);
            _scene = name;
            // Any loaded name is appended to the build list, so a scene needs no prior
            // registration to load, while Unity loads only scenes added to the build settings.
            if (!_buildIndex.Contains(name)) _buildIndex.Add(name);
            Say("[scene] " + name);
            _building++;
            try { SceneBuilder?.Invoke(name); }
            finally { _building--; }
            foreach (var go in _objects.ToArray()) Refresh(go, false);
            int index = _buildIndex.IndexOf(name);
            foreach (var mb in Behaviours()) if (mb._enabledState) Send(mb, "OnLevelWasLoaded", index);
        }

        // ---- lookups ----
        internal static GameObject Find(string path)
        {
            bool fromRoot = path.StartsWith("/");
            var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (var go in _objects)
            {
                if (go._destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                var t = go._transform._parent;
                int i = parts.Length - 2;
                for (; i >= 0 && t != null && t.name == parts[i]; i--) t = t._parent;
                if (i < 0 && (!fromRoot || t == null)) return go;
            }
            return null;
        }

        internal static string PathOf(GameObject go)
        {
            if (go == null) return "?";
            var t = go._transform;
            string p = t.name;
            for (t = t._parent; t != null; t = t._parent) p = t.name + "/" + p;
            return p;
        }

        internal static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            if (_resources.TryGetValue(key, out var o) && o != null) return o;
            if (ResourceProvider == null) return null;
            _assetMode++;
            try { o = ResourceProvider(path, type); }
            finally { _assetMode--; }
            if (o is GameObject g && g._inScene) MakeAsset(g);
            if (o != null && !type.IsInstanceOfType(o))
                o = o is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
            _resources[key] = o;
            return o;
        }

        internal static List<BoxCollider> ActiveBoxes()
        {
            var l = new List<BoxCollider>();
            foreach (var g in _objects)
                if (!g._destroyed && g.activeInHierarchy)
                    foreach (var c in g._components) if (c is BoxCollider b && b._enabled && !b._destroyed) l.Add(b);
            return l;
        }
    }
}
