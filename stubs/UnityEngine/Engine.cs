// A plain stand-in for the Unity engine, not the engine itself: no registry serves Unity, and an engine
// is not rebuilt. Own code, written from the game scripts' calls. This file is its host side: it
// loads scenes, runs frames on game time and drives lifecycle methods and coroutines as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static int frame;
        static double time => frame * (double)Time.deltaTime;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public object wait;
            public int frame;
            public double until;
        }

        /// <summary>
        /// The old scene's objects go; build makes the new one's objects and wires their fields, as a
        /// scene file would. Then, as after deserialisation, null public arrays and lists start empty
        /// and every active object gets Awake, then OnEnable.
        /// </summary>
        public static void LoadScene(string name, Action build)
        {
            foreach (GameObject go in objects.ToArray())
            {
                go.SetActive(false);
            }
            objects.Clear();
            Application.loadedLevelName = name;
            build();
            foreach (MonoBehaviour b in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
            {
                foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    Type t = f.FieldType;
                    if (f.GetValue(b) == null && (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                    {
                        f.SetValue(b, t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t));
                    }
                }
            }
            foreach (GameObject go in objects.Where(o => o.activeSelf).ToArray())
            {
                go.Enable();
            }
        }

        /// <summary>One frame of 0.02 s: FixedUpdate, Start, Update, then the waiting coroutines.</summary>
        public static void Frame()
        {
            frame++;
            Send("FixedUpdate");
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Send("Update");
            Resume(false);
            Resume(true);
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            // Checked as each is reached, since an earlier script may hide a later object.
            return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray().Where(b => b.gameObject.activeSelf);
        }

        static void Send(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                Call(b, method);
            }
        }

        /// <summary>Lifecycle methods and coroutines are found by name, private ones included.</summary>
        internal static object Call(MonoBehaviour b, string method, object arg = null)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        /// <summary>A coroutine runs up to its first yield when it is started.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, string name, object arg)
        {
            Coroutine c = new Coroutine { owner = owner, name = name, steps = (IEnumerator)Call(owner, name, arg) };
            coroutines.Add(c);
            Step(c);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                bool ready = c.wait is WaitForEndOfFrame ? endOfFrame
                    : !endOfFrame && (c.wait is WaitForSeconds ? time >= c.until - 1e-4 : c.frame < frame);
                if (ready && coroutines.Contains(c))
                {
                    Step(c);
                }
            }
        }

        static void Step(Coroutine c)
        {
            if (!c.steps.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.wait = c.steps.Current;
            c.frame = frame;
            if (c.wait is WaitForSeconds w)
            {
                c.until = time + w.seconds;
            }
        }
    }
}
