// Stand-in for the Unity engine's player loop: the host registers the scenes, loads them, runs frames in
// game time and passes clicks and keys on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Time moves exactly one step per tick, so frame 50 reads as 1.0 seconds, whereas Unity's
        /// frame time varies.
        /// </summary>
        public const double step = 0.02;
        public static int frame;
        public static bool quit;
        public static List<GameObject> objects = new List<GameObject>();
        internal static (string name, Action build)[] scenes = new (string, Action)[0];
        internal static int scene = -1;
        internal static int pending = -1;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<int> buttons = new HashSet<int>();
        static List<Coroutine> routines = new List<Coroutine>();

        public static double time
        {
            get { return frame * step; }
        }

        /// <summary>The scenes in build order, each with the code that creates its objects.</summary>
        public static void register(params (string name, Action build)[] list)
        {
            scenes = list;
        }

        public static void load(string name)
        {
            load(Array.FindIndex(scenes, s => s.name == name));
        }

        public static void load(int index)
        {
            foreach (Coroutine routine in routines)
            {
                routine.stopped = true;
            }
            routines.Clear();
            objects = new List<GameObject>();
            scene = index;
            pending = -1;
            quit = false;
            scenes[index].build();
            awake(objects.ToList());
        }

        /// <summary>Takes an object and its children out of the scene, as a prefab.</summary>
        public static void prefab(GameObject original)
        {
            foreach (GameObject part in original.tree())
            {
                objects.Remove(part);
            }
        }

        internal static void awake(IEnumerable<GameObject> created)
        {
            foreach (MonoBehaviour behaviour in created.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.call("Awake");
                }
            }
        }

        static bool live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        public static void tick()
        {
            frame++;
            // Objects activated or created since the last tick get Awake only here, at the start
            // of the next frame, whereas Unity calls Awake as soon as the object becomes active.
            awake(objects.ToList());
            List<MonoBehaviour> behaviours = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && live(behaviour))
                {
                    behaviour.started = true;
                    behaviour.call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && live(behaviour))
                {
                    behaviour.call("Update");
                }
            }
            foreach (Coroutine routine in routines.ToList())
            {
                // A coroutine whose object is inactive just waits and resumes once the object is
                // active again, whereas Unity stops coroutines when their object is deactivated.
                if (!routine.stopped && routine.frame < frame && time >= routine.resumeAt - 1e-6 && routine.owner.gameObject.activeInHierarchy)
                {
                    resume(routine);
                }
            }
            keys.Clear();
            buttons.Clear();
            if (pending >= 0)
            {
                load(pending);
            }
        }

        public static void run(double seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step) && !quit; i++)
            {
                tick();
            }
        }

        /// <summary>Holds a key for a number of frames; it goes down in the first.</summary>
        public static void hold(KeyCode key, int frames = 1)
        {
            keys.Add(key);
            for (int i = 0; i < frames && !quit; i++)
            {
                tick();
            }
        }

        public static void pressMouse(int button)
        {
            buttons.Add(button);
            tick();
        }

        /// <summary>A click: a Toggle flips, and OnMouseDown goes to the behaviours while an enabled Collider is there.</summary>
        public static void click(GameObject target)
        {
            Toggle toggle = target.GetComponent<Toggle>();
            if (toggle != null)
            {
                toggle.isOn = !toggle.isOn;
            }
            Collider collider = target.GetComponent<Collider>();
            if (collider != null && collider.enabled)
            {
                foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                {
                    behaviour.call("OnMouseDown");
                }
            }
        }

        internal static Coroutine start(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Coroutine { owner = owner, body = body };
            routines.Add(routine);
            resume(routine);
            return routine;
        }

        static void resume(Coroutine routine)
        {
            if (!routine.body.MoveNext() || routine.stopped)
            {
                routine.stopped = true;
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : time;
        }

        internal static void stop(MonoBehaviour owner)
        {
            foreach (Coroutine routine in routines.Where(r => r.owner == owner).ToList())
            {
                routine.stopped = true;
                routines.Remove(routine);
            }
        }
    }
}
