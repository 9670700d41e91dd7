// Stand-in for the Unity engine, which cannot run here: the part of the host that calls the scripts.
// Frames of 1/60 s of game time, messages by name, coroutines, contacts, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float frameLength = 1f / 60f;
        public static string sceneName;
        public static double time;
        public static double realtime;
        public static bool quitRequested;

        // Input for the coming frame, set by the start.
        public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool mouseDown;
        public static bool mouseUp;
        public static Vector3 mousePosition;

        internal static List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static string sceneToLoad;
        static bool building;
        static int frameCount;
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public bool realtime;
            public int frame;
        }

        public static void RegisterScene(string name, Action build)
        {
            sceneBuilders[name] = build;
        }

        // Drops every object, kept or not, and every timer: a new game.
        public static void Reset()
        {
            foreach (GameObject gameObject in objects)
            {
                Object.Destroy(gameObject);
            }
            objects = new List<GameObject>();
            routines = new List<Routine>();
            contacts = new Dictionary<(Collider2D, Collider2D), bool>();
            sceneToLoad = null;
            quitRequested = false;
            time = realtime = 0;
            Time.timeScale = 1f;
        }

        public static IEnumerable<GameObject> ActiveObjects()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.destroyed && gameObject.activeInHierarchy)
                {
                    yield return gameObject;
                }
            }
        }

        // Takes a prefab out of the scene: it gets no messages and Find does not see it.
        public static void KeepOutOfScene(GameObject prefab)
        {
            objects.Remove(prefab);
            prefab.awoken = true;
            foreach (Transform child in prefab.transform.children)
            {
                KeepOutOfScene(child.gameObject);
            }
        }

        internal static void RequestScene(string name)
        {
            sceneToLoad = name;
        }

        // Destroys all that DontDestroyOnLoad did not keep and builds the named scene.
        public static void LoadScene(string name)
        {
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.transform.parent == null && !gameObject.keptOnLoad)
                {
                    Object.Destroy(gameObject);
                }
            }
            objects.RemoveAll(gameObject => gameObject.destroyed);
            sceneName = name;
            Console.WriteLine("scene: " + name);
            building = true;
            // A name that was never registered throws a KeyNotFoundException here, unlike Unity,
            // which logs an error and loads nothing.
            sceneBuilders[name]();
            building = false;
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.transform.parent == null)
                {
                    Awaken(gameObject);
                }
            }
        }

        internal static void Awaken(GameObject gameObject)
        {
            if (building || gameObject.destroyed || !gameObject.activeInHierarchy)
            {
                return;
            }
            if (!gameObject.awoken)
            {
                gameObject.awoken = true;
                foreach (Component component in gameObject.components.ToArray())
                {
                    Send(component, "Awake");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        /// <summary>
        /// Each frame sends only Start, Update and the contact messages; unlike Unity's player
        /// loop, this host never calls FixedUpdate, LateUpdate, OnEnable, OnDisable or OnDestroy.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            time += frameLength * Time.timeScale;
            realtime += frameLength;
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject gameObject in ActiveObjects())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && behaviour.enabled)
                    {
                        if (!behaviour.started)
                        {
                            behaviour.started = true;
                            Send(behaviour, "Start");
                        }
                        running.Add(behaviour);
                    }
                }
            }
            UpdateContacts();
            foreach (MonoBehaviour behaviour in running)
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                bool due = routine.realtime ? realtime >= routine.until - 1e-6 : time >= routine.until - 1e-6;
                if (routine.frame < frameCount && due)
                {
                    Step(routine);
                }
            }
            foreach (GameObject gameObject in ActiveObjects())
            {
                foreach (Animator animator in gameObject.components.FindAll(component => component is Animator))
                {
                    animator.Step();
                }
            }
            objects.RemoveAll(gameObject => gameObject.destroyed);
            routines.RemoveAll(routine => routine.owner == null);
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        // A stopped routine loses its owner, so it never steps again and is dropped at the frame's end.
        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Routine routine in routines)
            {
                if (routine.owner == owner)
                {
                    routine.owner = null;
                }
            }
        }

        static void Step(Routine routine)
        {
            if (routine.owner == null || !routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frameCount;
            routine.realtime = routine.body.Current is WaitForSecondsRealtime;
            routine.until = routine.body.Current switch
            {
                WaitForSeconds wait => time + wait.seconds,
                WaitForSecondsRealtime wait => realtime + wait.seconds,
                _ => 0
            };
        }

        // Every pair of enabled colliders on active objects whose boxes overlap is in contact.
        static void UpdateContacts()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject gameObject in ActiveObjects())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is Collider2D collider && collider.enabled)
                    {
                        colliders.Add(collider);
                    }
                }
            }
            Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Overlapping boxes alone start a contact here, unlike Unity, which sends
                    // these 2D contact messages only when at least one of the two colliders has a
                    // Rigidbody2D.
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        touching[(colliders[i], colliders[j])] = colliders[i].isTrigger || colliders[j].isTrigger;
                    }
                }
            }
            foreach (var pair in contacts)
            {
                if (!touching.TryGetValue(pair.Key, out bool trigger) || trigger != pair.Value)
                {
                    Touch(pair.Key, pair.Value, "Exit");
                }
            }
            foreach (var pair in touching)
            {
                bool known = contacts.TryGetValue(pair.Key, out bool trigger) && trigger == pair.Value;
                Touch(pair.Key, pair.Value, known ? "Stay" : "Enter");
            }
            contacts = touching;
        }

        static void Touch((Collider2D, Collider2D) pair, bool trigger, string phase)
        {
            Tell(pair.Item1, pair.Item2, trigger, phase);
            Tell(pair.Item2, pair.Item1, trigger, phase);
        }

        static void Tell(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            foreach (Component component in self.gameObject.components.ToArray())
            {
                if (trigger)
                {
                    Send(component, "OnTrigger" + phase + "2D", other);
                }
                else
                {
                    Send(component, "OnCollision" + phase + "2D", new Collision2D { gameObject = other.gameObject });
                }
            }
        }

        // Calls a script's message by name, private or public; an error is printed, as the engine logs it.
        internal static void Send(Component component, string message, object argument = null)
        {
            if (!(component is MonoBehaviour) || component.destroyed)
            {
                return;
            }
            Type type = component.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, message)] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { argument });
            }
            catch (TargetInvocationException error)
            {
                Console.WriteLine("error: " + type.Name + "." + message + ": " + error.InnerException.Message);
            }
        }

        // Copies a hierarchy with every field; references into it point at the copies.
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, null, copies);
            copy.name = original.name + "(Clone)";
            foreach (var pair in copies)
            {
                if (pair.Key is Component)
                {
                    for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
                    {
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                            {
                                object value = field.GetValue(pair.Key);
                                if (value is Object inside && copies.TryGetValue(inside, out Object mapped))
                                {
                                    value = mapped;
                                }
                                field.SetValue(pair.Value, value);
                            }
                        }
                    }
                }
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    Component added = (Component)Activator.CreateInstance(component.GetType());
                    copy.Attach(added);
                    copies[component] = added;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, copies);
            }
            return copy;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            // Every frame here lasts exactly 1/60 s of game time, so deltaTime changes only with
            // timeScale, unlike Unity, where it is the measured length of the last frame.
            get { return EngineHost.frameLength * timeScale; }
        }
    }

    public enum KeyCode
    {
        None, A, D, E, S, W, Escape, Alpha1, Alpha2, Alpha3, Alpha4
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return EngineHost.mousePosition; }
        }

        public static bool GetKey(KeyCode key)
        {
            return EngineHost.keysHeld.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.keysDown.Contains(key);
        }

        // Names as the engine spells them: "e", "1", "escape".
        public static bool GetKeyDown(string name)
        {
            return GetKeyDown(KeyFromName(name));
        }

        public static KeyCode KeyFromName(string name)
        {
            if (name.Length == 1 && char.IsDigit(name[0]))
            {
                name = "Alpha" + name;
            }
            return Enum.TryParse(name, true, out KeyCode key) ? key : KeyCode.None;
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0, the left one, is ever seen here, unlike Unity, which also reports the
            // right and middle buttons as 1 and 2.
            return button == 0 && EngineHost.mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && EngineHost.mouseUp;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("warning: " + message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only the flag is set and nothing stops here, unlike a built Unity player, which
            // closes.
            EngineHost.quitRequested = true;
        }
    }

    public enum CursorLockMode
    {
        None, Locked, Confined
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState = CursorLockMode.None;
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    // The display: 1280x720 and 1920x1080, showing 1920x1080.
    public static class Screen
    {
        public static bool fullScreen = true;
        public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };

        public static Resolution[] resolutions
        {
            // A fixed pair is returned here, unlike Unity, where the list comes from the modes the
            // monitor supports.
            get { return new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped here, unlike Unity's attribute, which keeps them in its min and
        /// max fields; neither one clamps the field's value.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            EngineHost.RequestScene(sceneName);
        }
    }
}
