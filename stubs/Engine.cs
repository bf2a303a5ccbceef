// Stand-in for the Unity engine: the player loop (life cycle, coroutines, Invoke, destroy, triggers),
// Instantiate's cloning, scenes, time and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What the host program does in Unity's place: scenes, frames, the mouse.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> built = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        internal static string activeScene = "", pendingScene;
        internal static bool mouseDown;

        public static float step = 0.02f;
        public static bool quit;
        public static readonly List<Exception> errors = new List<Exception>();
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();

        public static void RegisterScene(string name, Action builder) => builders[name] = builder;

        /// <summary>Takes an object out of the scene: it is a prefab, only a source for Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isPrefab = true;
            Unregister(go);
            return go;
        }

        /// <summary>A left click at a screen point: one frame with the button down.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            mouseDown = true;
            Frame();
        }

        /// <summary>A new start of the game: everything of the last run goes.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Kill(o);
            objects.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); touching.Clear(); errors.Clear();
            activeScene = ""; pendingScene = null; quit = false; mouseDown = false;
            Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            AudioListener.volume = 1;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building) built.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform c in go.transform.children) Unregister(c.gameObject);
        }

        static bool Live(GameObject go) => !go.destroyed && !go.Root.isPrefab;

        // Awake for every component of an active scene object that has not had it yet.
        internal static void Wake(GameObject go, bool children)
        {
            if (building || !Live(go)) return;
            foreach (Component c in go.components.ToList())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour m && !m.awoken && !m.destroyed)
                {
                    m.awoken = true;
                    // Only Awake is sent here, unlike Unity, which also calls OnEnable right after
                    // Awake; OnEnable and OnDisable are never sent by this stub.
                    Send(m, "Awake");
                }
            }
            if (children)
                foreach (Transform t in go.transform.children.ToList()) Wake(t.gameObject, true);
        }

        // A method of the script by name, private ones of base classes too, as Unity finds its messages.
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message on a component; an exception is logged and the frame goes on, as in Unity.</summary>
        public static void Send(MonoBehaviour m, string name, params object[] args)
        {
            MethodInfo method = Method(m.GetType(), name);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try { method.Invoke(m, args); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }

        /// <summary>An exception of the game's code: printed and kept, and the frame goes on.</summary>
        public static void Log(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = (original as Component)?.gameObject ?? (GameObject)(Object)original;
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            if (position.HasValue) root.transform.localPosition = position.Value;
            if (rotation.HasValue) root.transform.localRotation = rotation.Value;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields(pair.Key, pair.Value, map);
            Wake(root, true);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            dst.tag = src.tag;
            dst.active = src.active;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = dst;
                dst.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, map).transform.Link(dst.transform);
            return dst;
        }

        // The fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized].
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Copy(f.GetValue(src), map, out object v))
                        f.SetValue(dst, v);
        }

        static bool Copy(object value, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            if (value is Object o) copy = map.TryGetValue(o, out Object inside) ? inside : o;
            else if (value is Array a)
            {
                Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { Copy(a.GetValue(i), map, out object e); arr.SetValue(e, i); }
                copy = arr;
            }
            else if (value is IList list && value.GetType().IsGenericType)
            {
                var l = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) { Copy(item, map, out object e); l.Add(e); }
                copy = l;
            }
            else if (value != null && !(value is string) && !value.GetType().IsValueType)
            {
                if (!value.GetType().IsDefined(typeof(SerializableAttribute), false)) return false;
                copy = RuntimeHelpers.GetUninitializedObject(value.GetType());
                CopyFields(value, copy, map);
            }
            return true;
        }

        internal static void Destroy(Object obj, float delay) => doomed.Add((obj, Time.time + delay));

        /// <summary>
        /// Kill sends no OnDestroy to the removed scripts, unlike Unity, which calls OnDestroy on a
        /// destroyed script that had been awoken.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform c in go.transform.children.ToList()) Kill(c.gameObject);
                go.transform.Link(null);
                objects.Remove(go);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in routines.Where(c => c.owner == owner && c.name == name)) c.done = true;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                c.done = true;
                Log(e);
                return;
            }
            c.wakeFrame = Time.frameCount + 1;
            // Only WaitForSeconds holds a coroutine longer than one frame here, unlike Unity:
            // yielding a nested IEnumerator or Coroutine, WaitUntil or WaitForEndOfFrame simply
            // resumes on the next frame instead of waiting for it.
            c.wakeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Time.time + time));
        internal static bool IsInvoking(MonoBehaviour owner, string method) => invokes.Any(i => i.owner == owner && i.method == method);

        /// <summary>One frame: triggers, Start, Update, Invoke, coroutines, LateUpdate, then destroys and scene loads.</summary>
        public static void Frame()
        {
            // Every frame lasts exactly step seconds of scaled time, 0.02 by default, unlike
            // Unity, where deltaTime is the measured length of the frame.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            // Triggers are checked once per Frame, not in a physics step, and need no Rigidbody2D
            // or trigger flag, unlike Unity, where one of the pair must have a Rigidbody2D; no
            // OnTriggerStay2D is sent.
            Triggers();
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour m in scripts.Where(m => !m.started))
                if (Running(m)) { m.started = true; Send(m, "Start"); }
            foreach (MonoBehaviour m in scripts)
                if (m.started && Running(m)) Send(m, "Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.owner != null) Send(i.owner, i.method);
            }
            foreach (Coroutine c in routines.ToList())
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (!c.done && Time.frameCount >= c.wakeFrame && Time.time >= c.wakeAt) Advance(c);
            }
            routines.RemoveAll(c => c.done);
            invokes.RemoveAll(i => i.owner == null);
            foreach (MonoBehaviour m in scripts)
                if (m.started && Running(m)) Send(m, "LateUpdate");
            mouseDown = false;
            EndOfFrame();
            // The new scene is built at the end of this same Frame, so its scripts get Start on
            // the next Frame; Unity completes a LoadScene during the next frame.
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject o in objects.Where(o => !o.Root.keep).ToList()) Kill(o);
                activeScene = scene;
                building = true;
                // A scene name that was never registered throws KeyNotFoundException here, unlike
                // Unity, which logs an error that the scene could not be loaded.
                builders[scene]();
                building = false;
                List<GameObject> fresh = built.ToList();
                built.Clear();
                foreach (GameObject o in fresh) Wake(o, false);
                EndOfFrame();
            }
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (!d.obj.destroyed) Kill(d.obj);
            }
        }

        static bool Running(MonoBehaviour m) => !m.IsDestroyed && m.enabled && m.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => m.awoken).ToList();

        // 2D triggers: a pair of overlapping colliders gets OnTriggerEnter2D when they meet, OnTriggerExit2D when they part.
        static void Triggers()
        {
            List<Collider2D> all = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            touching.RemoveWhere(p => p.Item1 == null || p.Item2 == null);
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    var pair = (all[i], all[j]);
                    bool now = all[i].Overlaps(all[j]);
                    if (now == touching.Contains(pair)) continue;
                    if (now) touching.Add(pair); else touching.Remove(pair);
                    string message = now ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                    foreach (MonoBehaviour m in all[i].gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, all[j]);
                    foreach (MonoBehaviour m in all[j].gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, all[i]);
                }
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour m in objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                Send(m, "OnApplicationQuit");
            PlayerPrefs.Save();
            quit = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        public static void Quit() => Engine.Quit();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// Has no isDone, progress or allowSceneActivation, unlike Unity's class; the load it stands
    /// for happens at the end of the frame, just as with LoadScene.
    /// </summary>
    public class AsyncOperation
    {
    }

    public static class SceneManager
    {
        // The swap happens at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
