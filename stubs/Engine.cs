// Plain stand-in for the Unity engine, not Unity's code: what the Unity player does for the game.
// The host (Play) hands it the build settings and runs the frames: one frame runs Start where it
// is due, one fixed step (FixedUpdate, forces added since the last step, rigidbodies moved by
// their velocity), Update, the coroutines, then destruction and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal double until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroying = new List<Object>();
        static bool building;
        static int? sceneToLoad;
        static double fixedTimeLeft;
        internal static double time;
        internal static int frameCount;
        internal static int activeScene;

        /// <summary>
        /// The build settings: each scene's name and the builder that creates its objects.
        /// </summary>
        public static (string name, Action build)[] Scenes { get; private set; }

        public static bool Playing { get; set; }

        /// <summary>
        /// Every object of the loaded scenes, in creation order.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects.ToList();

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        internal static IEnumerable<T> Find<T>() => Active().SelectMany(g => g.components).OfType<T>();

        /// <summary>
        /// Starts play afresh with these scenes and loads the first one.
        /// </summary>
        public static void Start(params (string name, Action build)[] scenes)
        {
            objects.ToList().ForEach(DestroyNow);
            coroutines.Clear();
            destroying.Clear();
            sceneToLoad = null;
            time = fixedTimeLeft = 0;
            Time.timeScale = 1;
            Scenes = scenes;
            Playing = true;
            Load(0);
        }

        public static void Frame()
        {
            // Every frame lasts exactly one fixed step of scaled time, so the fixed loop runs once
            // per frame at time scale 1 and never at 0. In Unity, a frame's length varies and a
            // frame may hold several fixed steps or none.
            float delta = Time.fixedDeltaTime * Time.timeScale;
            frameCount++;
            time += delta;
            Time.deltaTime = delta;
            foreach (MonoBehaviour behaviour in Behaviours(false).Where(b => !b.started && !Doomed(b)))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            for (fixedTimeLeft += delta; fixedTimeLeft > Time.fixedDeltaTime - 1e-6; fixedTimeLeft -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (Rigidbody body in Find<Rigidbody>())
                {
                    body.ApplyForces();
                }
                foreach (MonoBehaviour behaviour in Behaviours(true))
                {
                    Call(behaviour, "FixedUpdate");
                }
                foreach (Rigidbody body in Find<Rigidbody>())
                {
                    // Bodies here are only moved by their velocity, with no collision detection.
                    // Unlike Unity's physics step, this sends no OnCollisionEnter or
                    // OnTriggerEnter, so the host sends them itself.
                    body.transform.position += body.velocity * Time.fixedDeltaTime;
                }
                Time.deltaTime = delta;
            }
            foreach (MonoBehaviour behaviour in Behaviours(true))
            {
                Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.frame < frameCount && time + 1e-6 >= coroutine.until)
                {
                    Step(coroutine);
                }
            }
            EndOfFrame();
        }

        static IEnumerable<MonoBehaviour> Behaviours(bool started) =>
            Find<MonoBehaviour>().Where(b => b.enabled && b.awoken && (b.started || !started)).ToList();

        // A component on its way out gets no Start.
        static bool Doomed(Component component)
        {
            for (Transform transform = component.transform; transform is not null; transform = transform.parent)
            {
                if (destroying.Contains(transform.gameObject)) return true;
            }
            return destroying.Contains(component);
        }

        static void EndOfFrame()
        {
            foreach (Object obj in destroying.ToList())
            {
                if (obj is GameObject gameObject)
                {
                    DestroyNow(gameObject);
                }
                else if (obj is Component component && !component.destroyed)
                {
                    Finish(component);
                    component.gameObject.components.Remove(component);
                }
            }
            destroying.Clear();
            // Coroutines end here only when they finish or their owner is destroyed. Unity also
            // stops a behaviour's coroutines when its GameObject is deactivated, but here one on
            // an inactive object keeps running.
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                objects.Where(g => !g.Root().kept).ToList().ForEach(DestroyNow);
                Load(index);
            }
        }

        static void Load(int index)
        {
            activeScene = index;
            building = true;
            Scenes[index].build();
            building = false;
            objects.ForEach(Wake);
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= Scenes.Length)
            {
                Debug.LogError($"Scene {index} couldn't be loaded because it has not been added to the build settings");
                return;
            }
            sceneToLoad = index;
        }

        internal static void Destroy(Object obj) => destroying.Add(obj);

        static void DestroyNow(GameObject gameObject)
        {
            foreach (GameObject member in gameObject.Family().Reverse().Where(g => !g.destroyed).ToList())
            {
                member.components.ForEach(Finish);
                member.destroyed = true;
                objects.Remove(member);
            }
            gameObject.transform.SetParent(null);
        }

        static void Finish(Component component)
        {
            if (component is MonoBehaviour behaviour && behaviour.awoken)
            {
                Call(behaviour, "OnDestroy");
            }
            component.destroyed = true;
        }

        // Runs Awake on the components of an active object that have not had it yet.
        internal static void Wake(GameObject gameObject)
        {
            if (building || !objects.Contains(gameObject)) return;
            foreach (GameObject member in gameObject.Family().Where(g => g.activeInHierarchy).ToList())
            {
                foreach (MonoBehaviour behaviour in member.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            try
            {
                coroutine.done = !coroutine.routine.MoveNext();
            }
            catch (Exception exception)
            {
                coroutine.done = true;
                Debug.LogError(exception);
            }
            coroutine.frame = frameCount;
            coroutine.until = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        /// <summary>
        /// Calls the method of that name, public or not, with the value where it takes one.
        /// Returns whether the target has such a method.
        /// </summary>
        internal static bool Call(object target, string methodName, object value = null)
        {
            if (target is not MonoBehaviour) return false;
            for (Type type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == methodName)
                    .OrderByDescending(m => m.GetParameters().Length)
                    .FirstOrDefault(m => m.GetParameters().Length == 0 || (m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
                if (method == null) continue;
                try
                {
                    method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
                }
                catch (TargetInvocationException exception)
                {
                    Debug.LogError(exception.InnerException);
                }
                return true;
            }
            return false;
        }
    }
}
