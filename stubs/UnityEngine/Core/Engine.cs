// Stand-in for Unity's player loop and scene loader (Unity is not here): the host and the tests drive frames, scenes and prefabs through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Simulates Unity's per-frame object lifecycle on static lists of live GameObjects, components
    /// and coroutines. Build holds back Awake and OnEnable until the outermost builder returns.
    /// Each Frame then advances a fixed clock and runs Start, Update, coroutines, due delayed
    /// destroys and end-of-frame coroutines. After that it performs the queued destroys and scene
    /// loads, then drops destroyed objects from the lists. A scene load destroys every root that is
    /// neither a prefab asset nor marked DontDestroyOnLoad, then runs the registered builder. Clone
    /// rebuilds a whole GameObject tree and remaps references that point into the copied tree onto
    /// their copies.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// The frame length is fixed at a thirtieth of a second, unlike Unity, where frame length
        /// follows the real clock and varies from frame to frame.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        private const BindingFlags DeclaredInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Only these six messages are ever looked up and sent. LateUpdate, FixedUpdate and Unity's
        /// other callbacks are never called by this stub, whereas Unity sends them.
        /// </summary>
        private sealed class Messages
        {
            public MethodInfo Awake;
            public MethodInfo OnEnable;
            public MethodInfo Start;
            public MethodInfo Update;
            public MethodInfo OnDisable;
            public MethodInfo OnDestroy;
        }

        private sealed class DelayedDestroy
        {
            public Object Target;
            public double Time;
        }

        internal static double s_Time;
        internal static int s_FrameCount;

        private static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        private static readonly List<Component> s_Components = new List<Component>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<Object> s_PendingDestroy = new List<Object>();
        private static readonly List<DelayedDestroy> s_DelayedDestroy = new List<DelayedDestroy>();
        private static readonly Dictionary<Type, Messages> s_Messages = new Dictionary<Type, Messages>();
        private static readonly Dictionary<Type, FieldInfo[]> s_CopyFields = new Dictionary<Type, FieldInfo[]>();
        private static readonly List<string> s_SceneNames = new List<string>();
        private static readonly Dictionary<string, Action> s_SceneBuilders = new Dictionary<string, Action>();
        private static int s_BuildDepth;
        private static bool s_InEndOfFrame;
        private static string s_PendingScene;
        private static string s_AsyncScene;
        private static AsyncOperation s_AsyncOperation;
        private static string s_ActiveScene = "";

        public static bool QuitRequested { get; private set; }

        public static int ExceptionCount { get; private set; }

        public static string ActiveSceneName
        {
            get { return s_ActiveScene; }
        }

        public static int ActiveSceneIndex
        {
            get { return s_SceneNames.IndexOf(s_ActiveScene); }
        }

        public static GameObject[] Roots
        {
            get
            {
                List<GameObject> roots = new List<GameObject>();
                foreach (GameObject go in s_GameObjects)
                {
                    if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_IsAsset)
                    {
                        roots.Add(go);
                    }
                }
                return roots.ToArray();
            }
        }

        public static void RegisterScene(string name, Action builder)
        {
            if (!s_SceneBuilders.ContainsKey(name))
            {
                s_SceneNames.Add(name);
            }
            s_SceneBuilders[name] = builder;
        }

        public static void SetPaths(string streamingAssetsPath, string persistentDataPath)
        {
            Application.s_StreamingAssetsPath = streamingAssetsPath;
            Application.s_PersistentDataPath = persistentDataPath;
        }

        public static void PressKey(KeyCode key)
        {
            Input.s_Pressed.Add(key);
        }

        public static void Build(Action builder)
        {
            s_BuildDepth++;
            try
            {
                builder();
            }
            finally
            {
                s_BuildDepth--;
                if (s_BuildDepth == 0)
                {
                    AwakePending();
                }
            }
        }

        public static void MakePrefab(GameObject root)
        {
            Transform t = root.m_Transform;
            if (t.m_Parent != null)
            {
                t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
            root.m_IsAsset = true;
            List<GameObject> all = new List<GameObject>();
            CollectAll(root, all);
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is MonoBehaviour)
                    {
                        StopAllCoroutines((MonoBehaviour)c);
                    }
                }
            }
        }

        public static void Frame()
        {
            s_FrameCount++;
            // Time comes from the frame count alone, so after 3 frames it is exactly 0.1 s,
            // however long the host took. Unity's time follows the real clock.
            s_Time = s_FrameCount / 30.0;
            Input.s_Down.Clear();
            Input.s_Down.UnionWith(Input.s_Pressed);
            Input.s_Pressed.Clear();

            RunStarts();
            RunUpdates();
            RunCoroutines(false);

            for (int i = 0; i < s_DelayedDestroy.Count; i++)
            {
                if (s_DelayedDestroy[i].Time <= s_Time + 1e-6)
                {
                    s_PendingDestroy.Add(s_DelayedDestroy[i].Target);
                    s_DelayedDestroy.RemoveAt(i);
                    i--;
                }
            }

            s_InEndOfFrame = true;
            RunCoroutines(true);
            s_InEndOfFrame = false;

            ProcessPendingDestroys();
            ProcessSceneLoads();
            Compact();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 30.0);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
            }
        }

        public static void Reset()
        {
            s_PendingScene = null;
            s_AsyncScene = null;
            s_AsyncOperation = null;
            s_BuildDepth = 0;
            for (int pass = 0; pass < 3; pass++)
            {
                foreach (GameObject go in s_GameObjects.ToArray())
                {
                    if (!go.m_Destroyed && go.m_Transform.m_Parent == null)
                    {
                        DestroyGameObject(go);
                    }
                }
            }
            foreach (GameObject go in s_GameObjects)
            {
                go.m_Destroyed = true;
            }
            foreach (Component c in s_Components)
            {
                c.m_Destroyed = true;
            }
            s_GameObjects.Clear();
            s_Components.Clear();
            s_Coroutines.Clear();
            s_PendingDestroy.Clear();
            s_DelayedDestroy.Clear();
            Input.s_Pressed.Clear();
            Input.s_Down.Clear();
            s_Time = 0;
            s_FrameCount = 0;
            s_ActiveScene = "";
            QuitRequested = false;
            ExceptionCount = 0;
        }

        internal static void RequestQuit()
        {
            QuitRequested = true;
        }

        internal static string SceneNameAt(int index)
        {
            return index >= 0 && index < s_SceneNames.Count ? s_SceneNames[index] : "#" + index;
        }

        internal static void RequestLoad(string name)
        {
            if (name == null || !s_SceneBuilders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
                return;
            }
            s_PendingScene = name;
        }

        internal static AsyncOperation RequestLoadAsync(string name)
        {
            if (name == null || !s_SceneBuilders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
                return null;
            }
            s_AsyncScene = name;
            s_AsyncOperation = new AsyncOperation();
            return s_AsyncOperation;
        }

        private static void ProcessSceneLoads()
        {
            if (s_PendingScene != null)
            {
                string name = s_PendingScene;
                s_PendingScene = null;
                LoadSceneNow(name);
            }
            if (s_AsyncOperation != null)
            {
                AsyncOperation operation = s_AsyncOperation;
                // An async load reaches 0.9 at the first end of frame after the request. If
                // activation is allowed, the scene loads at the next one, whatever its size. In
                // Unity, loading runs in the background for as long as the scene needs.
                if (operation.m_Progress < 0.9f)
                {
                    operation.m_Progress = 0.9f;
                }
                else if (operation.allowSceneActivation)
                {
                    string name = s_AsyncScene;
                    s_AsyncOperation = null;
                    s_AsyncScene = null;
                    LoadSceneNow(name);
                    operation.Complete();
                }
            }
        }

        private static void LoadSceneNow(string name)
        {
            Action builder;
            if (name == null || !s_SceneBuilders.TryGetValue(name, out builder))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
                return;
            }
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_IsAsset && !go.m_DontDestroyOnLoad)
                {
                    DestroyGameObject(go);
                }
            }
            ProcessPendingDestroys();
            Compact();
            s_ActiveScene = name;
            Build(builder);
        }

        internal static void RegisterGameObject(GameObject go)
        {
            s_GameObjects.Add(go);
        }

        internal static Component CreateComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                throw new ArgumentException("AddComponent asking for invalid type " + type);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            s_Components.Add(c);
            return c;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go.m_Destroyed)
            {
                throw new InvalidOperationException("AddComponent on a destroyed GameObject");
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return ReplaceTransform(go, type);
            }
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // Only the first type named by each RequireComponent attribute is added here.
                // Unity adds every type the attribute names, up to three.
                Type r = required.m_Type0;
                if (r != null && !r.IsAbstract && go.GetComponent(r) == null)
                {
                    AddComponent(go, r);
                }
            }
            Component c = CreateComponent(go, type);
            if (go.activeInHierarchy && !IsAsset(go))
            {
                Activate(c);
            }
            return c;
        }

        private static Transform ReplaceTransform(GameObject go, Type type)
        {
            Transform old = go.m_Transform;
            if (old.GetType() == type)
            {
                return old;
            }
            Transform t = (Transform)CreateComponent(go, type);
            go.m_Components.Remove(t);
            go.m_Components[go.m_Components.IndexOf(old)] = t;
            t.CopyFrom(old);
            t.m_Parent = old.m_Parent;
            if (old.m_Parent != null)
            {
                List<Transform> siblings = old.m_Parent.m_Children;
                siblings[siblings.IndexOf(old)] = t;
            }
            foreach (Transform child in old.m_Children)
            {
                child.m_Parent = t;
                t.m_Children.Add(child);
            }
            old.m_Children.Clear();
            old.m_Parent = null;
            old.m_Destroyed = true;
            go.m_Transform = t;
            return t;
        }

        internal static GameObject FindGameObject(string name)
        {
            if (name == null)
            {
                return null;
            }
            GameObject[] roots = Roots;
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                string rest = slash < 0 ? "" : path.Substring(slash + 1);
                foreach (GameObject root in roots)
                {
                    if (root.name != first || !root.m_ActiveSelf)
                    {
                        continue;
                    }
                    Transform t = rest.Length == 0 ? root.m_Transform : root.m_Transform.Find(rest);
                    if (t != null && t.m_GameObject.activeInHierarchy)
                    {
                        return t.m_GameObject;
                    }
                }
                return null;
            }
            foreach (GameObject root in roots)
            {
                GameObject found = FindActiveByName(root, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActiveByName(GameObject go, string name)
        {
            if (!go.m_ActiveSelf)
            {
                return null;
            }
            if (go.name == name)
            {
                return go;
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindActiveByName(child.m_GameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal static List<Object> FindLive(Type type)
        {
            List<Object> result = new List<Object>();
            if (type == typeof(GameObject))
            {
                foreach (GameObject go in s_GameObjects)
                {
                    if (!go.m_Destroyed && go.activeInHierarchy && !IsAsset(go))
                    {
                        result.Add(go);
                    }
                }
                return result;
            }
            foreach (Component c in s_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c) && c.m_GameObject.activeInHierarchy && !IsAsset(c.m_GameObject))
                {
                    result.Add(c);
                }
            }
            return result;
        }

        internal static bool IsAsset(GameObject go)
        {
            return go.m_Transform.root.m_GameObject.m_IsAsset;
        }

        private static void CollectAll(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
            {
                CollectAll(child.m_GameObject, list);
            }
        }

        private static void CollectActiveSelf(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_ActiveSelf)
                {
                    CollectActiveSelf(child.m_GameObject, list);
                }
            }
        }

        private static Messages MessagesOf(Type type)
        {
            Messages m;
            if (!s_Messages.TryGetValue(type, out m))
            {
                m = new Messages
                {
                    Awake = FindMessage(type, "Awake"),
                    OnEnable = FindMessage(type, "OnEnable"),
                    Start = FindMessage(type, "Start"),
                    Update = FindMessage(type, "Update"),
                    OnDisable = FindMessage(type, "OnDisable"),
                    OnDestroy = FindMessage(type, "OnDestroy")
                };
                s_Messages[type] = m;
            }
            return m;
        }

        private static MethodInfo FindMessage(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(name, DeclaredInstance, null, Type.EmptyTypes, null);
                if (method != null && !method.IsAbstract)
                {
                    return method;
                }
            }
            return null;
        }

        private static object Send(Component c, MethodInfo method)
        {
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                // A throwing message is counted and printed to standard error, and the frame goes
                // on. Unity logs the exception to its console instead.
                ReportException(e);
                return null;
            }
        }

        private static void ReportException(Exception e)
        {
            ExceptionCount++;
            Console.Error.WriteLine("Exception: " + e);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_Destroyed || go.m_ActiveSelf == value)
            {
                return;
            }
            bool was = go.activeInHierarchy;
            go.m_ActiveSelf = value;
            bool now = go.activeInHierarchy;
            if (was != now)
            {
                ActivationChanged(go, now);
            }
        }

        internal static void ActivationChanged(GameObject go, bool now)
        {
            if (IsAsset(go))
            {
                return;
            }
            List<GameObject> list = new List<GameObject>();
            CollectActiveSelf(go, list);
            foreach (GameObject g in list)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (now)
                    {
                        if (g.activeInHierarchy)
                        {
                            Activate(c);
                        }
                    }
                    else
                    {
                        Deactivate(c);
                    }
                }
            }
        }

        private static void Activate(Component c)
        {
            if (c.m_Destroyed)
            {
                return;
            }
            Messages m = MessagesOf(c.GetType());
            if (!c.m_Awoken)
            {
                if (s_BuildDepth > 0)
                {
                    return;
                }
                c.m_Awoken = true;
                Send(c, m.Awake);
            }
            if (!c.m_EnabledNotified && !c.m_Destroyed && c.IsEnabledForMessages && c.m_GameObject.activeInHierarchy)
            {
                c.m_EnabledNotified = true;
                Send(c, m.OnEnable);
            }
        }

        private static void Deactivate(Component c)
        {
            if (c.m_EnabledNotified)
            {
                c.m_EnabledNotified = false;
                Send(c, MessagesOf(c.GetType()).OnDisable);
            }
            if (c is MonoBehaviour)
            {
                StopAllCoroutines((MonoBehaviour)c);
            }
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            if (b.m_Destroyed || !b.m_Awoken || b.m_GameObject == null)
            {
                return;
            }
            if (b.m_Enabled)
            {
                if (!b.m_EnabledNotified && b.m_GameObject.activeInHierarchy && !IsAsset(b.m_GameObject))
                {
                    b.m_EnabledNotified = true;
                    Send(b, MessagesOf(b.GetType()).OnEnable);
                }
            }
            else if (b.m_EnabledNotified)
            {
                b.m_EnabledNotified = false;
                Send(b, MessagesOf(b.GetType()).OnDisable);
            }
        }

        private static void AwakePending()
        {
            foreach (Component c in s_Components.ToArray())
            {
                if (c.m_Awoken || c.m_Destroyed)
                {
                    continue;
                }
                if (c.m_GameObject.activeInHierarchy && !IsAsset(c.m_GameObject))
                {
                    Activate(c);
                }
            }
        }

        private static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (Component c in s_Components.ToArray())
                {
                    if (c.m_Started || !c.m_Awoken || c.m_Destroyed || !c.IsEnabledForMessages)
                    {
                        continue;
                    }
                    if (!c.m_GameObject.activeInHierarchy || IsAsset(c.m_GameObject))
                    {
                        continue;
                    }
                    c.m_Started = true;
                    any = true;
                    IEnumerator routine = Send(c, MessagesOf(c.GetType()).Start) as IEnumerator;
                    if (routine != null && c is MonoBehaviour)
                    {
                        StartCoroutine((MonoBehaviour)c, routine);
                    }
                }
            }
        }

        private static void RunUpdates()
        {
            foreach (Component c in s_Components.ToArray())
            {
                if (!c.m_Started || c.m_Destroyed || !c.IsEnabledForMessages)
                {
                    continue;
                }
                MethodInfo update = MessagesOf(c.GetType()).Update;
                if (update == null || !c.m_GameObject.activeInHierarchy || IsAsset(c.m_GameObject))
                {
                    continue;
                }
                Send(c, update);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null");
                return null;
            }
            if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy || IsAsset(owner.m_GameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (co.m_Owner == owner && ReferenceEquals(co.m_Routine, routine))
                {
                    co.m_Done = true;
                }
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (ReferenceEquals(co.m_Owner, owner))
                {
                    co.m_Done = true;
                }
            }
        }

        private static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0)
                {
                    co.m_Done = true;
                    return;
                }
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    ReportException(e);
                    co.m_Done = true;
                    return;
                }
                if (co.m_Done)
                {
                    return;
                }
                if (!moved)
                {
                    co.m_Stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    co.m_Stack.Push(nested);
                    continue;
                }
                co.m_Wait = yielded;
                co.m_ReadyFrame = s_FrameCount + 1;
                if (yielded is WaitForSeconds)
                {
                    co.m_ResumeTime = s_Time + ((WaitForSeconds)yielded).m_Seconds;
                }
                else if (yielded is WaitForEndOfFrame)
                {
                    co.m_ReadyFrame = s_InEndOfFrame ? s_FrameCount + 1 : s_FrameCount;
                }
                else if (yielded is Coroutine || yielded is AsyncOperation)
                {
                    co.m_ReadyFrame = s_FrameCount;
                }
                return;
            }
        }

        private static bool IsReady(Coroutine co)
        {
            if (s_FrameCount < co.m_ReadyFrame)
            {
                return false;
            }
            object wait = co.m_Wait;
            if (wait is WaitForSeconds)
            {
                return s_Time + 1e-6 >= co.m_ResumeTime;
            }
            if (wait is Coroutine)
            {
                return ((Coroutine)wait).m_Done;
            }
            if (wait is AsyncOperation)
            {
                return ((AsyncOperation)wait).isDone;
            }
            return true;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done)
                {
                    continue;
                }
                if (co.m_Owner.m_Destroyed)
                {
                    co.m_Done = true;
                    continue;
                }
                if ((co.m_Wait is WaitForEndOfFrame) != endOfFrame || !IsReady(co))
                {
                    continue;
                }
                Step(co);
            }
            s_Coroutines.RemoveAll(co => co.m_Done);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            GameObject go = obj as GameObject;
            if (go == null && obj is Component)
            {
                go = ((Component)obj).m_GameObject;
            }
            if (go != null && IsAsset(go))
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss: " + obj.name);
                return;
            }
            if (t > 0f)
            {
                s_DelayedDestroy.Add(new DelayedDestroy { Target = obj, Time = s_Time + t });
            }
            else
            {
                s_PendingDestroy.Add(obj);
            }
        }

        private static void ProcessPendingDestroys()
        {
            while (s_PendingDestroy.Count > 0)
            {
                Object[] batch = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            if (obj is GameObject)
            {
                DestroyGameObject((GameObject)obj);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead.");
            }
            else if (obj is Component)
            {
                DestroyComponent((Component)obj);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroyed)
            {
                return;
            }
            List<GameObject> all = new List<GameObject>();
            CollectAll(go, all);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    Deactivate(c);
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c.m_Awoken && !c.m_Destroyed)
                    {
                        Send(c, MessagesOf(c.GetType()).OnDestroy);
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                }
                g.m_Destroyed = true;
            }
            Transform t = go.m_Transform;
            if (t.m_Parent != null)
            {
                t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
        }

        private static void DestroyComponent(Component c)
        {
            Deactivate(c);
            if (c.m_Awoken)
            {
                Send(c, MessagesOf(c.GetType()).OnDestroy);
            }
            c.m_Destroyed = true;
            c.m_GameObject.m_Components.Remove(c);
        }

        private static void Compact()
        {
            s_GameObjects.RemoveAll(go => go.m_Destroyed);
            s_Components.RemoveAll(c => c.m_Destroyed);
        }

        internal static Object Clone(Object original, Transform parent, bool setPosition, Vector3 position)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            Component sourceComponent = original as Component;
            GameObject sourceRoot = sourceComponent != null ? sourceComponent.m_GameObject : original as GameObject;
            if (sourceRoot == null)
            {
                Object copy = original.ShallowCopy();
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(sourceRoot, map, pairs, true);
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            root.name = sourceRoot.name + "(Clone)";
            if (parent != null)
            {
                root.m_Transform.SetParent(parent, false);
            }
            if (setPosition)
            {
                root.m_Transform.position = position;
            }
            if (sourceRoot.m_ActiveSelf)
            {
                SetActive(root, true);
            }
            return sourceComponent != null ? (Object)map[sourceComponent] : root;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, bool isRoot)
        {
            GameObject copy = new GameObject(source.name);
            copy.m_ActiveSelf = !isRoot && source.m_ActiveSelf;
            Transform sourceTransform = source.m_Transform;
            if (sourceTransform.GetType() != typeof(Transform))
            {
                ReplaceTransform(copy, sourceTransform.GetType());
            }
            copy.m_Transform.CopyFrom(sourceTransform);
            map[source] = copy;
            map[sourceTransform] = copy.m_Transform;
            foreach (Component c in source.m_Components)
            {
                if (ReferenceEquals(c, sourceTransform) || c.m_Destroyed)
                {
                    continue;
                }
                Component n = CreateComponent(copy, c.GetType());
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in sourceTransform.m_Children)
            {
                GameObject childCopy = CloneTree(child.m_GameObject, map, pairs, false);
                childCopy.m_Transform.m_Parent = copy.m_Transform;
                copy.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return copy;
        }

        private static bool IsCoreType(Type t)
        {
            return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(GameObject);
        }

        private static FieldInfo[] CopyFieldsOf(Type type)
        {
            FieldInfo[] fields;
            if (!s_CopyFields.TryGetValue(type, out fields))
            {
                List<FieldInfo> list = new List<FieldInfo>();
                // Every declared instance field below the core types is copied, private and
                // non-serialized ones included; only delegate-typed fields are skipped. Unity's
                // Instantiate copies only serialized fields, so non-serialized fields start at
                // their defaults in a Unity clone.
                for (Type t = type; t != null && !IsCoreType(t); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(DeclaredInstance))
                    {
                        if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
                        {
                            list.Add(f);
                        }
                    }
                }
                fields = list.ToArray();
                s_CopyFields[type] = fields;
            }
            return fields;
        }

        private static void CopyFields(Object source, Object target, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in CopyFieldsOf(source.GetType()))
            {
                f.SetValue(target, Remap(f.GetValue(source), map));
            }
            Behaviour sourceBehaviour = source as Behaviour;
            if (sourceBehaviour != null)
            {
                ((Behaviour)target).m_Enabled = sourceBehaviour.m_Enabled;
            }
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null)
            {
                return null;
            }
            object mapped;
            if (value is Object)
            {
                return map.TryGetValue(value, out mapped) ? mapped : value;
            }
            if (value is Events.UnityEventBase)
            {
                return ((Events.UnityEventBase)value).Copy();
            }
            Array array = value as Array;
            if (array != null)
            {
                Type element = array.GetType().GetElementType();
                if (array.Rank != 1 || element.IsValueType || element == typeof(string))
                {
                    return array.Clone();
                }
                Array copy = Array.CreateInstance(element, array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(Remap(item, map));
                }
                return list;
            }
            if (type.IsClass && type.IsSerializable && !(value is Delegate) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
            {
                object copy = s_MemberwiseClone.Invoke(value, null);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(DeclaredInstance))
                    {
                        f.SetValue(copy, Remap(f.GetValue(value), map));
                    }
                }
                return copy;
            }
            return value;
        }

        private static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
    }
}
