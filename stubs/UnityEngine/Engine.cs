// Stand-in for the Unity engine: the frame loop, scenes, timers, coroutines and physics contacts.
// Engine's public members are not Unity's: they let host/ and the tests play the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal sealed class Timer
    {
        internal MonoBehaviour owner;
        internal string method;
        internal float due, repeat;
    }

    public static class Engine
    {
        // One frame of game time at timeScale 1.
        public const float frameTime = 0.02f;
        // The scene builders by name; a builder creates the scene's objects in Start order.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool QuitCalled { get; set; }

        internal static string sceneName = "";
        internal static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        private static string pendingScene;
        private static int pendingFrames;
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Replaces the scene now: every object of the old scene goes, with its timers.
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: no scene of that name");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                Remove(go);
            }
            destroyQueue.Clear();
            pendingScene = null;
            sceneName = name;
            build();
        }

        internal static void LoadLater(string name, int frames)
        {
            pendingScene = name;
            pendingFrames = frames;
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / frameTime); frames > 0 && !QuitCalled; frames--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            // deltaTime is always one fixed step times timeScale, while Unity measures the real
            // time between frames.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            frame++;
            StartNew();
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs once in each frame with timeScale above zero, while Unity runs
                // it once per fixed time step, which at another timeScale can be none or several
                // times in a frame.
                Broadcast("FixedUpdate");
            }
            Broadcast("Update");
            RunTimers();
            // A coroutine goes on the frame after it started.
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame < frame && coroutine.owner.gameObject.activeInHierarchy)
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            Broadcast("LateUpdate");
            down.Clear();
            foreach (Object obj in destroyQueue.ToArray())
            {
                if (obj is GameObject go)
                {
                    Remove(go);
                }
            }
            destroyQueue.Clear();
            if (pendingScene != null && pendingFrames-- == 0)
            {
                Load(pendingScene);
            }
        }

        // The physics contact of two objects begins or ends: a trigger message when either
        // collider is a trigger, else a collision message, to both objects.
        public static void Touch(GameObject a, GameObject b) => Contact(a, b, "Enter");
        public static void Leave(GameObject a, GameObject b) => Contact(a, b, "Exit");

        public static void Press(KeyCode key)
        {
            Hold(key);
            Frame();
            Release(key);
        }

        public static void Hold(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key) => held.Remove(key);

        // The screen: each active object with its components' state and its behaviours' public
        // simple fields.
        public static string Show()
        {
            StringBuilder screen = new StringBuilder();
            if (RenderSettings.skybox != null)
            {
                screen.AppendLine("skybox " + RenderSettings.skybox);
            }
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                string turned = go.transform.rotation.ToString();
                screen.AppendLine((go.tag == "Untagged" ? go.name : go.name + " [" + go.tag + "]") + " at " + go.transform.position
                    + (turned == "(0, 0, 0)" ? "" : " turned " + turned) + (go.transform.parent == null ? "" : " in " + go.transform.parent.gameObject.name));
                foreach (Component component in go.components)
                {
                    if (component is Transform)
                    {
                        continue;
                    }
                    screen.Append("  ").Append(component.ToString());
                    if (component is MonoBehaviour)
                    {
                        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        {
                            Type type = field.FieldType;
                            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3) || type == typeof(Color))
                            {
                                screen.Append(' ').Append(field.Name).Append('=').Append(field.GetValue(component));
                            }
                        }
                    }
                    screen.AppendLine();
                }
            }
            return screen.ToString();
        }

        private static void Contact(GameObject a, GameObject b, string phase)
        {
            Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
            // Messages go out whatever Rigidbody the objects have, while Unity sends trigger and
            // collision messages only when at least one of the two has a Rigidbody.
            if (!colliderA || !colliderB || !colliderA.enabled || !colliderB.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
            {
                return;
            }
            if (colliderA.isTrigger || colliderB.isTrigger)
            {
                Send(a, "OnTrigger" + phase, colliderB);
                Send(b, "OnTrigger" + phase, colliderA);
            }
            else
            {
                Send(a, "OnCollision" + phase, new Collision(b));
                Send(b, "OnCollision" + phase, new Collision(a));
            }
        }

        // Disabled behaviours get contact messages too.
        private static void Send(GameObject go, string message, object argument)
        {
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed)
                {
                    Call(behaviour, message, argument);
                }
            }
        }

        private static IEnumerable<MonoBehaviour> Live() =>
            behaviours.ToArray().Where(b => !b.destroyed && b.gameObject.activeInHierarchy);

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.started && behaviour.enabled)
                {
                    Call(behaviour, message, null);
                }
            }
        }

        // Awake once the object is active, then Start before the first Update while enabled,
        // in the order the components were added.
        private static void StartNew()
        {
            bool started;
            do
            {
                foreach (MonoBehaviour behaviour in Live())
                {
                    // Awake waits for the start of the next Frame, while Unity calls it as soon as
                    // the component is added to an active object or the object is instantiated.
                    if (!behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake", null);
                    }
                }
                started = false;
                foreach (MonoBehaviour behaviour in Live())
                {
                    if (!behaviour.started && behaviour.enabled)
                    {
                        behaviour.started = started = true;
                        if (Call(behaviour, "Start", null) is IEnumerator routine)
                        {
                            behaviour.StartCoroutine(routine);
                        }
                    }
                }
            } while (started);
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float delay, float repeat) =>
            timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay, repeat = repeat });

        // Invoke timers run on scaled time, also while their behaviour is disabled.
        private static void RunTimers()
        {
            while (true)
            {
                Timer next = null;
                foreach (Timer timer in timers)
                {
                    if (timer.due <= Time.time && (next == null || timer.due < next.due))
                    {
                        next = timer;
                    }
                }
                if (next == null)
                {
                    return;
                }
                if (next.repeat > 0)
                {
                    next.due += next.repeat;
                }
                else
                {
                    timers.Remove(next);
                }
                Call(next.owner, next.method, null);
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            if (coroutine.done || (coroutine.waitingFor != null && !coroutine.waitingFor.done))
            {
                return;
            }
            try
            {
                if (coroutine.routine.MoveNext())
                {
                    coroutine.waitingFor = coroutine.routine.Current as Coroutine;
                }
                else
                {
                    coroutine.done = true;
                }
            }
            catch (Exception e)
            {
                coroutine.done = true;
                Report(e);
            }
        }

        // Messages are found by name, private or public. An exception is printed and the game
        // goes on, as in Unity.
        private static object Call(MonoBehaviour behaviour, string name, object argument)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                messages[(type, name)] = method;
            }
            try
            {
                return method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        private static void Report(Exception e) => Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);

        // Copies the object with its components and children; references inside the copy are
        // pointed at the copy's own objects.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, parent, copies);
            foreach (Object obj in copies.Values)
            {
                for (Type t = obj.GetType(); obj is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only MonoBehaviour fields that hold an Object directly are pointed at
                        // the copies, while Unity's Instantiate also remaps references kept in
                        // arrays and lists.
                        if (field.GetValue(obj) is Object value && copies.TryGetValue(value, out Object mapped))
                        {
                            field.SetValue(obj, mapped);
                        }
                    }
                }
            }
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    Component copied = component.Copy();
                    if (copied is MonoBehaviour behaviour)
                    {
                        behaviour.awoken = behaviour.started = false;
                    }
                    copy.Attach(copied);
                    copies[component] = copied;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        // Destroy takes the object, its children and their timers and coroutines.
        private static void Remove(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            if (go.transform.parent != null)
            {
                go.transform.parent = null;
            }
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component component in go.components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour)
                {
                    behaviours.Remove(behaviour);
                    timers.RemoveAll(t => t.owner == behaviour);
                    coroutines.RemoveAll(c => c.owner == behaviour);
                }
            }
        }
    }
}
