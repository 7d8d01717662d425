// Stand-in for the Unity engine's player loop: the build list, scene loads, frames, messages,
// coroutines, invokes and the input a player gives. The example and the tests drive it as Unity's
// host would. Not the engine: nothing is drawn and no motion is simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Seconds of one frame at time scale 1.</summary>
        public const float Step = 0.02f;

        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double due; }
        internal class Repeat { public MonoBehaviour owner; public string method; public double due; public float rate; }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        internal static bool building;
        internal static int level = -1, pendingLevel = -1, loadFrame, frame;
        /// <summary>An async load takes this many frames, about 1.2 s, as a real load takes a while.</summary>
        internal const int AsyncLoadFrames = 60;
        internal static double time;
        internal static float deltaTime, timeScale = 1f;

        /// <summary>Set by Application.Quit: the host's run ends.</summary>
        public static bool Quit;
        /// <summary>Exceptions the scripts threw, as Unity logs them and goes on.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<string> Drawn = new List<string>();
        public static string OpenedURL;

        /// <summary>A clean engine: no scenes, no objects, no saved preferences, time at 0.</summary>
        public static void Reset()
        {
            scene.Clear(); destroyQueue.Clear(); routines.Clear(); invokes.Clear(); levels.Clear();
            Errors.Clear(); Drawn.Clear(); PlayerPrefs.DeleteAll(); Input.Clear();
            level = pendingLevel = -1; frame = 0; time = 0; deltaTime = 0; timeScale = 1f;
            Quit = false; OpenedURL = null; building = false; TouchScreenKeyboard.current = null;
            AudioListener.pause = false; AudioListener.volume = 1f; RenderSettings.fog = false;
            Application.platform = RuntimePlatform.WindowsPlayer; QualitySettings.level = 3;
            Screen.width = 1024; Screen.height = 768; Screen.dpi = 96;
        }

        public static void AddLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

        /// <summary>Loads the level at the next frame and runs that frame.</summary>
        public static void Begin(int index) { pendingLevel = index; loadFrame = 0; Frames(1); }

        public static bool Loading { get { return pendingLevel >= 0; } }

        public static IEnumerable<GameObject> Scene { get { return scene; } }
        public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name); }

        /// <summary>Keeps an object the host made outside the scene until it is instantiated.</summary>
        public static void Prefab(GameObject go)
        {
            foreach (GameObject g in Tree(go)) { g.inScene = false; scene.Remove(g); }
        }

        public static void Frames(int count) { for (int i = 0; i < count && !Quit; i++) Frame(); }
        public static void Run(float seconds) { Frames((int)Math.Ceiling(seconds / Step - 1e-4)); }

        /// <summary>A click on the named object: the first active one whose collider is enabled is hit.</summary>
        public static void Click(string name)
        {
            GameObject target = scene.FirstOrDefault(g => g.name == name && g.activeSelf && g.collider != null && g.collider.enabled);
            Input.Press(new Vector3(-1, -1, 0), target == null ? null : target.collider, name);
        }

        /// <summary>A tap at a screen position, origin bottom left.</summary>
        public static void Tap(float x, float y) { Input.Press(new Vector3(x, y, 0), null, null); }

        /// <summary>Typed text ("\b" deletes, "\n" is return); an open on-screen keyboard takes it too.</summary>
        public static void Type(string text)
        {
            if (TouchScreenKeyboard.current != null) TouchScreenKeyboard.current.Take(text);
            Input.inputString = text;
            Frames(1);
        }

        public static void Key(string name) { Input.key = name; Frames(1); }

        /// <summary>The physics' part: another collider enters a trigger.</summary>
        public static void Contact(GameObject trigger, Collider other) { Deliver(trigger, "OnTriggerEnter", other); }

        static void Frame()
        {
            if (pendingLevel >= 0 && frame + 1 >= loadFrame) LoadNow();
            frame++;
            // Every frame lasts exactly Step, 0.02 s, times the time scale. In Unity, deltaTime is
            // the measured length of the real frame and varies.
            deltaTime = Step * timeScale;
            time += deltaTime;
            foreach (MonoBehaviour b in Live())
                if (!b.started && b.awoken && b.enabled && Live(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs once per frame here whenever time moves. Unity runs it zero or more
            // times a frame to keep pace with its fixed timestep.
            if (timeScale > 0) Each("FixedUpdate");
            Each("Update");
            foreach (Repeat r in invokes.ToArray())
            {
                if (r.owner.destroyed || r.owner.owner.destroyed) invokes.Remove(r);
                while (invokes.Contains(r) && Live(r.owner) && time >= r.due)
                {
                    r.due += r.rate;
                    if (r.rate <= 0) invokes.Remove(r);
                    Call(r.owner, r.method);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r)) continue;
                if (!Live(r.owner)) routines.Remove(r);
                else if (frame >= r.frame && time >= r.due) Advance(r);
            }
            Each("LateUpdate");
            Drawn.Clear();
            // OnGUI is called once per frame here. Unity calls it for each GUI event, at least
            // once for layout and once for repaint in every frame.
            Each("OnGUI");
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            Input.Clear();
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && b.enabled && Live(b)) Call(b, method);
        }

        static List<MonoBehaviour> Live()
        {
            return scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.owner.inScene && b.owner.activeSelf; }

        static void LoadNow()
        {
            foreach (GameObject g in scene.ToArray())
            {
                if (g.activeSelf) Disable(g);
                Kill(g);
            }
            scene.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear();
            TouchScreenKeyboard.current = null;
            level = pendingLevel;
            pendingLevel = -1;
            building = true;
            try { levels[level].Value(); }
            finally { building = false; }
            foreach (GameObject g in scene.ToArray())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                    if (!b.awoken && g.activeSelf && g.inScene) Wake(b);
        }

        internal static int LevelIndex(string name) { return levels.FindIndex(l => l.Key == name); }

        internal static void AddToScene(GameObject root, bool wake)
        {
            List<GameObject> added = Tree(root);
            foreach (GameObject g in added) { g.inScene = true; scene.Add(g); }
            if (wake && !building)
                foreach (GameObject g in added)
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                        if (g.activeSelf) Wake(b);
        }

        internal static List<GameObject> Tree(GameObject root)
        {
            var all = new List<GameObject> { root };
            all.AddRange(Descendants(root));
            return all;
        }

        /// <summary>Descendants in hierarchy order, depth first.</summary>
        internal static IEnumerable<GameObject> Descendants(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
            {
                yield return child.gameObject;
                foreach (GameObject g in Descendants(child.gameObject)) yield return g;
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && b.owner.activeSelf) Call(b, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go)
        {
            if (go.activeSelf)
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
            else
                Disable(go);
        }

        static void Disable(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (b.awoken && b.enabled) Call(b, "OnDisable");
            routines.RemoveAll(r => r.owner.owner == go);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            go.inScene = false;
            foreach (Component c in go.components) c.destroyed = true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                foreach (GameObject g in Tree(go))
                {
                    if (g.activeSelf && g.inScene) Disable(g);
                    Kill(g);
                    scene.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.awoken && b.enabled && c.owner.activeSelf) Call(b, "OnDisable");
                c.owner.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo[] found))
                methods[key] = found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
            return found;
        }

        /// <summary>Calls a message with no argument, as Unity calls Awake, Start, Update and the rest.</summary>
        internal static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Methods(b.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m != null) Invoke(b, m, null);
        }

        static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
        {
            object result;
            try { result = m.Invoke(b, args); }
            catch (TargetInvocationException e) { Fail(b, e.InnerException); return; }
            if (result is IEnumerator routine) StartCoroutine(b, routine);
        }

        static void Fail(MonoBehaviour b, Exception e)
        {
            string message = b.GetType().Name + ": " + e.GetType().Name + ": " + e.Message;
            Errors.Add(message);
            Console.Error.WriteLine(message + Environment.NewLine + e.StackTrace);
        }

        /// <summary>
        /// A message by name to every behaviour of an active object that has such a method; numbers
        /// are converted to the parameter's type. Returns how many received it.
        /// </summary>
        internal static int Deliver(GameObject go, string name, object value)
        {
            if (!go.activeSelf || go.destroyed || !go.inScene) return 0;
            int received = 0;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo[] found = Methods(b.GetType(), name);
                MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1))
                    ?? found.FirstOrDefault(x => x.GetParameters().Length == 0);
                if (m == null) continue;
                received++;
                ParameterInfo[] ps = m.GetParameters();
                Invoke(b, m, ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) });
            }
            return received;
        }

        static object Convert(object value, Type type)
        {
            if (type.IsInstanceOfType(value) || !(value is IConvertible) || !type.IsPrimitive) return value;
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static void Report(string name, object value, int received)
        {
            if (received > 0) return;
            string shown = value == null ? "" : " (" + System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) + ")";
            Console.Error.WriteLine("SendMessage " + name + shown + " has no receiver!");
        }

        internal static void StartCoroutine(MonoBehaviour b, IEnumerator body)
        {
            var r = new Routine { owner = b, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Fail(r.owner, e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = frame + 1;
            r.due = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                made.owner = copy;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject k = CloneTree(child.gameObject, map);
                k.transform.parentTransform = copy.transform;
                copy.transform.children.Add(k.transform);
            }
            return copy;
        }

        /// <summary>Copies each component's fields to its clone, pointing references inside the copied tree at the clones.</summary>
        internal static void CopyFields(Dictionary<object, object> map)
        {
            foreach (KeyValuePair<object, object> pair in map.ToArray())
            {
                if (!(pair.Key is Component)) continue;
                // Every instance field not marked NonSerialized is copied, private ones included.
                // Unity's Instantiate copies only the fields it serializes, which leaves out
                // private fields without SerializeField.
                for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
#pragma warning disable SYSLIB0050 // [NonSerialized] marks the engine's own links, which are not copied.
                        if (!f.IsNotSerialized) f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
#pragma warning restore SYSLIB0050
            }
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value != null && map.TryGetValue(value, out object clone)) return clone;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
