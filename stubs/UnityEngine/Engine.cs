// Stand-in for Unity's player loop and the host's part: the Engine class is not Unity API. The start
// program and the tests build scenes and prefabs, run frames and give input through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending { public MonoBehaviour owner; public string method; public float due; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static List<Pending> invokes = new List<Pending>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<string> sceneOrder = new List<string>();
        static List<Component> built;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static bool building;
        internal static string activeScene = "", sceneToLoad;
        internal static int frameCount;
        static List<KeyValuePair<int, object>> input = new List<KeyValuePair<int, object>>();

        /// <summary>Every line logged.</summary>
        public static List<string> Log = new List<string>();
        /// <summary>Every error logged: exceptions from scripts, LogError, SendMessage without a receiver.</summary>
        public static List<string> Errors = new List<string>();

        public static void Reset()
        {
            objects.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear(); ignored.Clear();
            resources.Clear(); scenes.Clear(); sceneOrder.Clear(); input.Clear(); Log.Clear(); Errors.Clear();
            activeScene = ""; sceneToLoad = null; frameCount = 0; building = false;
            Time.time = Time.unscaledTime = Time.deltaTime = 0f; Time.timeScale = 1f;
            Input.Clear(); PlayerPrefs.DeleteAll(); AudioListener.volume = 1f;
            Screen.width = 1280; Screen.height = 800;
        }

        /// <summary>A GameObject asset outside the scene: no messages, never found; Instantiate copies it.</summary>
        public static GameObject Prefab(string name) { GameObject go = new GameObject(name); go.prefab = true; return go; }
        public static void AddScene(string name, Action build) { scenes[name] = build; sceneOrder.Add(name); }
        public static void AddResource(string path, Object asset) { resources[path] = asset; }

        /// <summary>Builds objects as a scene load does: build first, then Awake in creation order.</summary>
        public static void Load(Action build)
        {
            built = new List<Component>();
            building = true;
            try { build(); }
            finally { building = false; }
            List<Component> awake = built;
            built = null;
            foreach (Component c in awake) TryAwake(c);
        }

        public static void Run(float seconds)
        {
            for (float passed = 0f; passed < seconds - 0.0001f; passed += 1f / 60f) Frame();
        }

        public static void Frame(float seconds = 1f / 60f)
        {
            frameCount++;
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NewFrame(input.FindAll(e => e.Key == frameCount).ConvertAll(e => e.Value));
            input.RemoveAll(e => e.Key <= frameCount);

            for (int pass = 0; pass < 10; pass++)
            {
                List<MonoBehaviour> toStart = Behaviours().FindAll(b => b.awoken && !b.started && b.isActiveAndEnabled);
                if (toStart.Count == 0) break;
                foreach (MonoBehaviour b in toStart) { if (b.destroyed || b.started) continue; b.started = true; Call(b, "Start", null); }
            }
            foreach (Component c in Components())
            {
                if (c.destroyed || !c.go.activeInHierarchy) continue;
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) { if (b.started && b.enabled) Call(b, "Update", null); }
                else if (!(c is Behaviour) || ((Behaviour)c).enabled) c.Tick();
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!Alive(co.owner)) { coroutines.Remove(co); continue; }
                if (co.frame >= frameCount) continue;
                WaitForSeconds w = co.wait as WaitForSeconds;
                if (w != null && Time.time < w.seconds) continue;
                WWW www = co.wait as WWW;
                if (www != null) www.Wait();
                Step(co);
            }
            foreach (Pending p in invokes.ToArray())
            {
                if (Time.time < p.due) continue;
                invokes.Remove(p);
                if (Alive(p.owner)) Call(p.owner, p.method, null);
            }
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (Time.time < d.Value) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            if (sceneToLoad != null) LoadScene();
        }

        /// <summary>Mouse down at that point in the next frame, up the frame after.</summary>
        public static void Click(Vector2 screenPoint)
        {
            input.Add(new KeyValuePair<int, object>(frameCount + 1, screenPoint));
            input.Add(new KeyValuePair<int, object>(frameCount + 2, "up"));
        }
        public static void Press(KeyCode key) { input.Add(new KeyValuePair<int, object>(frameCount + 1, key)); }

        /// <summary>The physics engine's trigger contact between two colliders.</summary>
        public static void Touch(Collider a, Collider b)
        {
            // Only OnTriggerEnter is sent, to both objects, with no check for a Rigidbody or for
            // isTrigger and no OnTriggerStay or OnTriggerExit afterwards. Unity's physics sends
            // trigger messages only when one of the pair has a Rigidbody and one collider is a
            // trigger.
            if (!a.enabled || !b.enabled) return;
            if (ignored.Exists(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a))) return;
            a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
        }

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject go in objects.ToArray()) if (go.inScene && go.t.parent == null && !go.keep) DestroyNow(go);
            activeScene = name;
            Action build;
            if (scenes.TryGetValue(name, out build)) Load(build);
            foreach (MonoBehaviour b in Behaviours())
                if (!b.destroyed && b.go.activeInHierarchy) Call(b, "OnLevelWasLoaded", sceneOrder.IndexOf(name));
        }

        static List<Component> Components()
        {
            List<Component> all = new List<Component>();
            foreach (GameObject go in objects.ToArray()) if (go.inScene) all.AddRange(go.components);
            return all;
        }
        static List<MonoBehaviour> Behaviours() { return Components().FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c); }
        static bool Alive(MonoBehaviour b) { return b && b.go.inScene && b.go.activeInHierarchy; }

        internal static void Created(Component c) { if (built != null) built.Add(c); }

        internal static void TryAwake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.awoken || b.destroyed || !b.go.inScene || !b.go.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake", null);
        }

        /// <summary>Calls a message by name, public or not, inherited too, with no or one parameter.</summary>
        internal static bool Call(MonoBehaviour target, string name, object value)
        {
            MethodInfo method;
            string key = target.GetType().FullName + "." + name;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type type = target.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1) { method = m; break; }
                methods[key] = method;
            }
            if (method == null) return false;
            ParameterInfo[] ps = method.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                IEnumerator routine = method.Invoke(target, args) as IEnumerator;
                if (routine != null) Start(target, routine);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
            catch (ArgumentException e) { Debug.LogError(e.ToString()); }
            return true;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.ToString()); more = false; }
            if (!more) { coroutines.Remove(co); return; }
            co.frame = frameCount;
            co.wait = co.routine.Current;
            WaitForSeconds w = co.wait as WaitForSeconds;
            if (w != null) co.wait = new WaitForSeconds(Time.time + w.seconds);
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go == null) { obj.destroyed = true; if (component != null) component.go.components.Remove(component); return; }
            foreach (Transform child in go.t.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            if (go.t.parentT != null) go.t.parentT.children.Remove(go.t);
            objects.Remove(go);
        }

        /// <summary>Instantiate: copies a GameObject with its children and components, as a scene object.</summary>
        internal static Object Copy(Object original)
        {
            Component comp = original as Component;
            GameObject source = comp != null ? comp.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.t.localPosition = source.t.position;
            if (!building) foreach (Component c in copy.GetAll<Component>(true)) TryAwake(c);
            return comp != null ? map[comp] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            map[source] = copy;
            map[source.t] = copy.t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.t.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.t.parentT = copy.t;
                copy.t.children.Add(childCopy.t);
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                    // Scripts from other assemblies keep only public fields of the types
                    // Serializable accepts. Private fields marked SerializeField, List<T> fields,
                    // and fields of the scripts' own [Serializable] classes or structs therefore
                    // stay at their defaults in a copy, while Unity's Instantiate copies all of
                    // these.
                    if (type.Assembly != typeof(Object).Assembly && (!f.IsPublic || !Serializable(f.FieldType))) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) t = t.GetElementType();
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) return map.ContainsKey(o) ? map[o] : o;
            Array array = value as Array;
            // Arrays of value types, such as float[] or Vector3[], come back unchanged, so the
            // original and the copy share one array object. Unity's Instantiate gives the copy its
            // own array.
            if (array != null && !array.GetType().GetElementType().IsValueType)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
