// Part of a plain stand-in for the Unity engine: the host-only frame loop, lifecycle messages and deferred destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
        /// <summary>
        /// Only these eleven messages are ever delivered. Other Unity messages, such as the
        /// collision callbacks or OnApplicationQuit, are never called here.
        /// </summary>
        static readonly string[] messageNames =
        {
            "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnDisable", "OnDestroy",
            "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit"
        };
        static readonly Dictionary<Type, MethodInfo[]> messageCache = new Dictionary<Type, MethodInfo[]>();
        static readonly List<Behaviour> pass = new List<Behaviour>();
        internal const int Awake = 0, OnEnable = 1, Start = 2, FixedUpdate = 3, Update = 4, LateUpdate = 5,
            OnDisable = 6, OnDestroy = 7, OnTriggerEnter = 8, OnTriggerStay = 9, OnTriggerExit = 10;
        internal static int hold;
        static bool inFrame, loading;
        static string pendingScene;
        static double fixedAccumulator;

        public static bool QuitRequested { get; internal set; }

        public static event Action Resetting;

        public static void Frame(float deltaTime = 1 / 60f)
        {
            inFrame = true;
            try
            {
                Time.Advance(deltaTime);
                RunStarts();
                fixedAccumulator += Time.deltaTime;
                double frameTime = Time.now;
                float frameDelta = Time.deltaTime;
                while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
                {
                    fixedAccumulator -= Time.fixedDeltaTime;
                    Time.fixedNow += Time.fixedDeltaTime;
                    Time.now = Time.fixedNow;
                    Time.deltaTime = Time.fixedDeltaTime;
                    RunStarts();
                    Broadcast(FixedUpdate);
                    Physics.Step(Time.fixedDeltaTime);
                }
                Time.now = frameTime;
                Time.deltaTime = frameDelta;
                RunStarts();
                Broadcast(Update);
                RunCoroutines();
                Broadcast(LateUpdate);
                RunDestroys();
            }
            finally
            {
                inFrame = false;
            }
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
            Input.RollOver();
        }

        public static void Reset()
        {
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            foreach (Coroutine c in coroutines)
            {
                c.done = true;
            }
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            hold = 0;
            inFrame = loading = QuitRequested = false;
            pendingScene = null;
            fixedAccumulator = 0;
            Time.Reset();
            Input.Reset();
            SceneManager.Reset();
            Physics.Reset();
            Screen.Reset();
            Resetting?.Invoke();
        }

        /// <summary>
        /// When called outside a frame, the scene is replaced at once, unlike Unity, which
        /// completes LoadScene on the next frame. When called inside a frame or during another
        /// load, the name waits in pendingScene until that frame or load ends.
        /// </summary>
        internal static void LoadScene(string name)
        {
            if (inFrame || loading)
            {
                pendingScene = name;
                return;
            }
            pendingScene = null;
            loading = true;
            try
            {
                foreach (GameObject go in objects.ToArray())
                {
                    if (go.transform.parentTransform is null && !go.dontDestroy)
                    {
                        DestroyNow(go);
                    }
                }
                SceneManager.activeName = name;
                // While hold is above zero, Refresh does nothing. Components added by the scene's
                // builders therefore get Awake and OnEnable only after the whole scene is built
                // and its fields are set, through the RefreshOwn loop below. In Unity,
                // AddComponent on an active object runs Awake at once.
                hold++;
                try
                {
                    SceneManager.RaiseLoaded(new Scene(name));
                }
                finally
                {
                    hold--;
                }
                foreach (GameObject go in objects.ToArray())
                {
                    RefreshOwn(go);
                }
            }
            finally
            {
                loading = false;
            }
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
        }

        internal static void Refresh(GameObject go)
        {
            if (hold > 0 || !Object.Alive(go))
            {
                return;
            }
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                RefreshOwn(g);
            }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, all);
            }
        }

        static void RefreshOwn(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Refresh(c);
            }
        }

        /// <summary>
        /// Behaviour has no enabled flag here, so Awake, OnEnable and OnDisable follow only the
        /// GameObject's activeInHierarchy. Unity also ties OnEnable and OnDisable to each
        /// behaviour's own enabled switch.
        /// </summary>
        internal static void Refresh(Component c)
        {
            if (hold > 0 || !(c is Behaviour b) || b.destroyed)
            {
                return;
            }
            GameObject go = b.owner;
            if (go.activeInHierarchy && !b.awoken)
            {
                b.awoken = true;
                Send(b, Awake);
            }
            if (!b.isOn && b.awoken && go.activeInHierarchy)
            {
                b.isOn = true;
                Send(b, OnEnable);
            }
            if (b.isOn && !go.activeInHierarchy)
            {
                b.isOn = false;
                Send(b, OnDisable);
                (b as MonoBehaviour)?.StopAllCoroutines();
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            obj.dying |= delay <= 0;
            pendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
        }

        static void RunDestroys()
        {
            foreach (var pair in pendingDestroys.ToArray())
            {
                if (pair.Value <= Time.now + 1e-6)
                {
                    pendingDestroys.Remove(pair);
                    DestroyNow(pair.Key);
                }
            }
        }

        static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj))
            {
                return;
            }
            var doomed = new List<Component>();
            var gos = new List<GameObject>();
            if (obj is GameObject go)
            {
                Collect(go, gos);
                foreach (GameObject g in gos)
                {
                    doomed.AddRange(g.components);
                }
            }
            else if (obj is Component c && !(c is Transform))
            {
                doomed.Add(c);
            }
            else if (!(obj is Component))
            {
                obj.destroyed = true;
                return;
            }
            foreach (Component c in doomed)
            {
                if (c is Behaviour b && b.isOn)
                {
                    b.isOn = false;
                    Send(b, OnDisable);
                }
            }
            foreach (Component c in doomed)
            {
                if (c is Behaviour b && b.awoken)
                {
                    Send(b, OnDestroy);
                }
                (c as MonoBehaviour)?.StopAllCoroutines();
                c.destroyed = true;
                c.owner.components.Remove(c);
                components.Remove(c);
            }
            if (gos.Count > 0)
            {
                gos[0].transform.parentTransform?.children.Remove(gos[0].transform);
                gos[0].transform.parentTransform = null;
            }
            foreach (GameObject g in gos)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
        }

        // Nothing leaves components or coroutines during a pass (destroys wait for the frame's end), so a pass
        // walks a list up to its starting count and what is added meanwhile waits for the next pass.
        static void RunStarts()
        {
            int count = components.Count;
            for (int i = 0; i < count; i++)
            {
                if (components[i] is Behaviour b && b.isOn && !b.started && !b.destroyed && !Dying(b))
                {
                    b.started = true;
                    Send(b, Start);
                }
            }
        }

        static bool Dying(Component c)
        {
            for (Transform t = c.transform; !(t is null); t = t.parentTransform)
            {
                if (t.gameObject.dying)
                {
                    return true;
                }
            }
            return c.dying;
        }

        static void Broadcast(int message)
        {
            // As in Unity, a behaviour enabled during this pass gets the message from the next one.
            pass.Clear();
            foreach (Component c in components)
            {
                if (c is Behaviour on && on.isOn)
                {
                    pass.Add(on);
                }
            }
            foreach (Behaviour b in pass)
            {
                if (b.isOn && b.started && !b.destroyed)
                {
                    Send(b, message);
                }
            }
        }

        static void RunCoroutines()
        {
            coroutines.RemoveAll(c => c.done);
            int count = coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                if (coroutines[i].Ready())
                {
                    coroutines[i].Step();
                }
            }
        }

        internal static void SendToObject(GameObject go, int message, object arg)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            int count = go.components.Count;
            for (int i = 0; i < count; i++)
            {
                if (go.components[i] is Behaviour b && b.awoken && !b.destroyed)
                {
                    Send(b, message, arg);
                }
            }
        }

        static void Send(Behaviour b, int message, object arg = null)
        {
            if (!messageCache.TryGetValue(b.GetType(), out MethodInfo[] methods))
            {
                methods = new MethodInfo[messageNames.Length];
                for (int i = 0; i < methods.Length; i++)
                {
                    methods[i] = FindMethod(b.GetType(), messageNames[i], i >= OnTriggerEnter ? 1 : 0);
                }
                messageCache[b.GetType()] = methods;
            }
            MethodInfo m = methods[message];
            if (m == null)
            {
                return;
            }
            object result;
            try
            {
                result = m.Invoke(b, message >= OnTriggerEnter ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            // Any message that returns an IEnumerator starts a coroutine here, Update included.
            // Unity accepts a coroutine only from some messages, such as Start and the trigger
            // callbacks, and rejects one returned from Update.
            if (result is IEnumerator routine && b is MonoBehaviour mb)
            {
                mb.StartCoroutine(routine);
            }
        }

        static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            for (Type t = type; t != null && t != typeof(Behaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters)
                    {
                        return m;
                    }
                }
            }
            return null;
        }
    }
}
