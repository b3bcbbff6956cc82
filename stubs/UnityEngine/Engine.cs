// Stand-in for the engine (not the engine itself): the frame loop, scenes, Instantiate and Destroy,
// input and time, written from the calls that src/ makes; Engine is what the host calls.
// See ../../../shared/engine.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        private static string pendingScene;
        private static float now;

        /// <summary>The active objects of the current scene, in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static string SceneName { get; private set; }

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Destroys the current scene's objects, builds the named scene, then runs Awake.</summary>
        public static void Load(string name)
        {
            foreach (GameObject o in objects.ToList())
            {
                DestroyNow(o);
            }
            objects.Clear();
            destroys.Clear();
            SceneName = name;
            scenes[name]();
            Awake(objects.ToList());
        }

        /// <summary>Takes the object and its children out of the scene: a prefab to instantiate.</summary>
        public static GameObject Prefab(GameObject obj)
        {
            var all = obj.GetComponentsInChildren<Transform>().Select(t => t.gameObject).ToList();
            objects.RemoveAll(all.Contains);
            return obj;
        }

        public static void Frame()
        {
            now += Time.deltaTime;
            foreach (AudioSource audio in Components<AudioSource>(objects))
            {
                audio.Advance(Time.deltaTime);
            }
            List<MonoBehaviour> behaviours = Behaviours.ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                if (b)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Each(behaviours, "Update");
            GUI.labels.Clear();
            Each(behaviours, "OnGUI");
            foreach (var (obj, _) in destroys.Where(d => d.at <= now + 1e-4f).ToList())
            {
                destroys.RemoveAll(d => d.obj == obj);
                DestroyNow(obj);
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        /// <summary>Calls a life-cycle method (Awake, OnApplicationFocus, …) on every behaviour that has it.</summary>
        public static void Each(IEnumerable<MonoBehaviour> behaviours, string method, params object[] args)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (b)
                {
                    Call(b, method, args);
                }
            }
        }

        public static IEnumerable<MonoBehaviour> Behaviours => Components<MonoBehaviour>(objects);

        private static IEnumerable<T> Components<T>(IEnumerable<GameObject> of) => of.SelectMany(o => o.components).OfType<T>();

        private static void Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                try
                {
                    m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        private static void Awake(IEnumerable<GameObject> created) =>
            Each(Components<MonoBehaviour>(created), "Awake");

        internal static void LoadLevel(string name) => pendingScene = name;

        internal static void Destroy(Object obj, float t)
        {
            if (!obj)
            {
                return;
            }
            int i = destroys.FindIndex(d => ReferenceEquals(d.obj, obj));
            if (i < 0)
            {
                destroys.Add((obj, now + t));
            }
            else if (now + t < destroys[i].at)
            {
                destroys[i] = (obj, now + t);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                Each(go.GetComponentsInChildren<MonoBehaviour>(), "OnDestroy");
                foreach (Transform t in go.GetComponentsInChildren<Transform>())
                {
                    objects.Remove(t.gameObject);
                    t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                }
                go.transform.SetParent(null, false);
            }
            obj.destroyed = true;
        }

        /// <summary>Copies the object and its children into the scene; references inside the copy point into it.</summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            foreach (var (from, to) in map.Where(p => p.Key is Component and not Transform))
            {
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                    }
                }
            }
            Awake(copy.GetComponentsInChildren<Transform>().Select(t => t.gameObject));
            return copy;
        }

        private static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Where(c => c is not Transform))
            {
                map[c] = copy.AddComponent(c.GetType());
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object inCopy) ? inCopy : o;
                case Array a when a.Rank == 1:
                    var b = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++)
                    {
                        b.SetValue(CopyValue(a.GetValue(i), map), i);
                    }
                    return b;
                case ICloneable c when value is not string:
                    return c.Clone();
                default:
                    return value;
            }
        }
    }

    public static class Application
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.LoadLevel(name);
    }

    public static class Time
    {
        /// <summary>
        /// This stub fixes it at one sixtieth of a second, unlike Unity, where it is the measured
        /// duration of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these key names exist in this stub, so any other name fails to parse. Their numbers
        /// also differ from Unity's, where Space is 32 and A is 97.
        /// </summary>
        None,
        Space,
        A,
        S,
        B,
        Delete,
    }

    public static class Input
    {
        private static bool down, held, up;
        private static KeyCode key;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>The host's call: the input of the frames to come, until it is set again.</summary>
        public static void Set(Vector3 mouse = default, bool down = false, bool held = false, bool up = false, KeyCode key = KeyCode.None)
        {
            mousePosition = mouse;
            (Input.down, Input.held, Input.up, Input.key) = (down, held, up, key);
        }

        /// <summary>
        /// Only button 0 answers in this stub, whereas Unity also reports buttons 1 and 2. Here
        /// down and up stay true on every frame until the host sets input again, while Unity
        /// reports them only on the frame of the change.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        /// <summary>
        /// This stays true on each frame until the next Set, not only on the frame the key went
        /// down as in Unity.
        /// </summary>
        public static bool GetKeyDown(KeyCode code) => code != KeyCode.None && code == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// The body is empty in this stub, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            (this.x, this.y, this.width, this.height) = (x, y, width, height);
        }
    }

    public static class GUI
    {
        /// <summary>This frame's labels, for the host's show.</summary>
        public static readonly List<string> labels = new List<string>();

        /// <summary>
        /// This stub records only the text and ignores the rectangle, while Unity draws the label
        /// on screen.
        /// </summary>
        public static void Label(Rect position, string text) => labels.Add(text);
    }
}
