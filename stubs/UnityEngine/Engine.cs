// Stand-in for Unity's player loop (no Unity class of this name): the scene's objects and a frame loop stepped by the host and by tests.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The engine's own frame rate, kept while Application.targetFrameRate is 0 or less.</summary>
        public const int defaultFrameRate = 30;

        /// <summary>The real time one frame takes, at Application.targetFrameRate; game time advances by this times Time.timeScale.</summary>
        public static float frameTime
        {
            get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : defaultFrameRate); }
        }

        static bool _isRunning = true;

        static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<InvokeTimer> _invokes = new List<InvokeTimer>();
        static readonly List<KeyValuePair<Object, double>> _destroys = new List<KeyValuePair<Object, double>>();
        static string _requestedScene;
        static Scene _activeScene = new Scene("");

        /// <summary>False once Application.Quit has been called (until Reset).</summary>
        public static bool isRunning { get { return _isRunning; } }

        #region Frame loop
        /// <summary>One frame: Start for new scripts, Update, coroutines, Invoke timers, LateUpdate,
        /// end-of-frame coroutines, then the pending Destroy calls and a requested scene load.</summary>
        public static void Step()
        {
            // Game time moves by the fixed frameTime on every Step, whereas Unity measures the
            // real time that passed between frames.
            Time.Advance(frameTime);
            Input.NextFrame();

            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                if (!Live(mb) || mb._started) continue;
                mb._started = true;
                System.Collections.IEnumerator routine = Messages.Send(mb, "Start") as System.Collections.IEnumerator;
                if (routine != null && !mb._destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(routine, null);
            }
            // Only Start, Update and LateUpdate are sent each frame. Unity's loop also has a
            // FixedUpdate step and rendering, which this loop does not run.
            RunMessage("Update");

            foreach (Coroutine c in _coroutines.ToArray())
                if (c.IsReady()) c.Resume();

            RunInvokes();
            RunMessage("LateUpdate");

            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (c._done || !c._waitEndOfFrame) continue;
                c._waitEndOfFrame = false;
                c.Resume();
            }

            RunDestroys();
            if (_requestedScene != null) LoadRequestedScene();
            Compact();
        }

        /// <summary>Steps frames until this much game time has passed (unscaled time while timeScale is 0), or the application quits.</summary>
        public static void Run(float seconds)
        {
            double elapsed = 0;
            while (_isRunning && elapsed + 1e-6 < seconds)
            {
                Step();
                elapsed += Time.timeScale > 0f ? Time.deltaTime : Time.unscaledDeltaTime;
            }
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n && _isRunning; i++) Step();
        }

        /// <summary>Destroys every object (running OnDisable/OnDestroy), forgets timers, coroutines, a requested scene
        /// and the sceneLoaded handlers, and sets time back to 0: a fresh engine for the next test.</summary>
        public static void Reset()
        {
            _requestedScene = null;
            foreach (GameObject go in _objects.ToArray())
            {
                if (go._destroyed || go.transform._parent != null) continue;
                try { DestroyNow(go); }
                catch (Exception e) { Debug.LogException(e); }
            }
            _objects.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _invokes.Clear();
            _destroys.Clear();
            _activeScene = new Scene("");
            SceneManager.ClearHandlers();
            Time.Reset();
            Input.Reset();
            Application.targetFrameRate = -1;
            _isRunning = true;
        }

        /// <summary>The key goes down and up in the next frame, as a device key pressed and let go.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.PressKey(key);
        }

        /// <summary>One touch on the screen in the next frame.</summary>
        public static void Touch()
        {
            Input.Touch();
        }

        /// <summary>Sends OnApplicationPause(paused) to the scripts of active objects, as a device does on going to the background and back.</summary>
        public static void SendApplicationPause(bool paused)
        {
            SendToAll("OnApplicationPause", paused);
        }

        /// <summary>Sends OnApplicationFocus(focused) to the scripts of active objects.</summary>
        public static void SendApplicationFocus(bool focused)
        {
            SendToAll("OnApplicationFocus", focused);
        }

        internal static void Quit()
        {
            SendToAll("OnApplicationQuit", null);
            _isRunning = false;
        }

        static void SendToAll(string message, object value)
        {
            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                if (mb._destroyed || !mb._awoken || !mb.gameObject.activeInHierarchy) continue;
                if (value == null) Messages.Send(mb, message);
                else Messages.Send(mb, message, value, true);
            }
        }

        static bool Live(MonoBehaviour mb)
        {
            return !mb._destroyed && mb._awoken && mb._enabled && mb.gameObject.activeInHierarchy;
        }

        static void RunMessage(string message)
        {
            foreach (MonoBehaviour mb in _behaviours.ToArray())
                if (mb._started && Live(mb)) Messages.Send(mb, message);
        }

        static void RunInvokes()
        {
            foreach (InvokeTimer timer in _invokes.ToArray())
            {
                if (timer._cancelled) continue;
                if (Object.IsNull(timer._owner))
                {
                    timer._cancelled = true;
                    continue;
                }
                if (Time.frameCount <= timer._createdFrame || Time._time + 1e-6 < timer._due) continue;
                timer._cancelled = true;
                System.Reflection.MethodInfo m = Messages.FindReceiver(timer._owner.GetType(), timer._methodName, null, false);
                if (m == null || m.GetParameters().Length != 0)
                    Debug.LogError("Trying to Invoke method: " + timer._owner.GetType().Name + "." + timer._methodName + " couldn't be called.");
                else
                    Messages.Invoke(timer._owner, m, null);
            }
        }

        static void Compact()
        {
            _objects.RemoveAll(go => go._destroyed);
            _behaviours.RemoveAll(mb => mb._destroyed);
            _coroutines.RemoveAll(c => c._done);
            _invokes.RemoveAll(t => t._cancelled);
        }
        #endregion

        #region Scene objects
        internal static void Register(GameObject go)
        {
            go._inScene = true;
            _objects.Add(go);
        }

        internal static void AddBehaviour(MonoBehaviour mb)
        {
            _behaviours.Add(mb);
        }

        /// <summary>The live objects of the scene, in creation order (a copy).</summary>
        internal static GameObject[] SceneObjects()
        {
            return _objects.FindAll(go => !go._destroyed).ToArray();
        }

        /// <summary>Brings a tree built outside the scene (a copy made by Instantiate) into it, then wakes it if active.</summary>
        internal static void AddToScene(GameObject root)
        {
            AddTree(root);
            if (root.activeInHierarchy) Activate(root);
        }

        static void AddTree(GameObject go)
        {
            Register(go);
            foreach (Component c in go._components)
                if (c is MonoBehaviour) _behaviours.Add((MonoBehaviour)c);
            foreach (Transform child in go.transform._children) AddTree(child.gameObject);
        }

        /// <summary>Awake the first time the script's object is active, then OnEnable if it is enabled.</summary>
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb._awoken)
            {
                mb._awoken = true;
                Messages.Send(mb, "Awake");
            }
            if (mb._enabled && !mb._enabledState && !mb._destroyed && mb.gameObject.activeInHierarchy)
            {
                mb._enabledState = true;
                Messages.Send(mb, "OnEnable");
            }
        }

        /// <summary>The object has just become active in the hierarchy: wakes its scripts and those of its active children.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null && !mb._destroyed && go.activeInHierarchy) Wake(mb);
            }
            foreach (Transform child in go.transform._children.ToArray())
                if (child.gameObject._activeSelf) Activate(child.gameObject);
        }

        /// <summary>The object has just become inactive in the hierarchy: OnDisable, and its coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb._destroyed) continue;
                StopCoroutinesOf(mb);
                if (mb._enabledState)
                {
                    mb._enabledState = false;
                    Messages.Send(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.transform._children.ToArray())
                if (child.gameObject._activeSelf) Deactivate(child.gameObject);
        }
        #endregion

        #region Destroy
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj._destroyed) return;
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the game object instead.");
                return;
            }
            double due = delay > 0f ? Time._time + delay : double.NegativeInfinity;
            _destroys.Add(new KeyValuePair<Object, double>(obj, due));
        }

        static void RunDestroys()
        {
            for (int round = 0; round < 16; round++)
            {
                List<Object> ready = new List<Object>();
                for (int i = 0; i < _destroys.Count; i++)
                {
                    if (_destroys[i].Value > Time._time + 1e-6) continue;
                    ready.Add(_destroys[i].Key);
                    _destroys.RemoveAt(i--);
                }
                if (ready.Count == 0) return;
                foreach (Object obj in ready) DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj._destroyed) return;
            if (obj is GameObject) DestroyGameObject((GameObject)obj);
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the game object instead.");
            else if (obj is Component) DestroyComponent((Component)obj);
            else obj._destroyed = true;
        }

        static void DestroyGameObject(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>();
            CollectTree(root, tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go._components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb == null || mb._destroyed) continue;
                    StopCoroutinesOf(mb);
                    CancelInvokes(mb, null);
                    if (mb._enabledState)
                    {
                        mb._enabledState = false;
                        Messages.Send(mb, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go._components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && !mb._destroyed && mb._awoken) Messages.Send(mb, "OnDestroy");
                }
            }
            Transform parent = root.transform._parent;
            if (parent != null) parent._children.Remove(root.transform);
            root.transform._parent = null;
            foreach (GameObject go in tree)
            {
                foreach (Component c in go._components) c._destroyed = true;
                go._destroyed = true;
            }
        }

        static void CollectTree(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform._children) CollectTree(child.gameObject, tree);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                StopCoroutinesOf(mb);
                CancelInvokes(mb, null);
                if (mb._enabledState)
                {
                    mb._enabledState = false;
                    Messages.Send(mb, "OnDisable");
                }
                if (mb._awoken) Messages.Send(mb, "OnDestroy");
            }
            if ((object)c.gameObject != null) c.gameObject._components.Remove(c);
            c._destroyed = true;
        }
        #endregion

        #region Coroutines and Invoke
        internal static void AddCoroutine(Coroutine c)
        {
            _coroutines.Add(c);
        }

        internal static Coroutine[] CoroutinesOf(MonoBehaviour mb)
        {
            return _coroutines.FindAll(c => !c._done && ReferenceEquals(c._owner, mb)).ToArray();
        }

        internal static Coroutine[] WaitersOf(Coroutine awaited)
        {
            return _coroutines.FindAll(c => !c._done && ReferenceEquals(c._waitingFor, awaited)).ToArray();
        }

        static void StopCoroutinesOf(MonoBehaviour mb)
        {
            foreach (Coroutine c in CoroutinesOf(mb)) c.Stop();
        }

        internal static void AddInvoke(InvokeTimer timer)
        {
            _invokes.Add(timer);
        }

        internal static void CancelInvokes(MonoBehaviour mb, string methodName)
        {
            foreach (InvokeTimer t in _invokes)
                if (ReferenceEquals(t._owner, mb) && (methodName == null || t._methodName == methodName)) t._cancelled = true;
        }
        #endregion

        #region Scenes
        internal static Scene activeScene { get { return _activeScene; } }

        internal static void RequestScene(string sceneName)
        {
            // Any scene name is accepted here, and a null name becomes "". Unity instead logs an
            // error and loads nothing for a scene that has not been added to the build settings.
            _requestedScene = sceneName ?? "";
        }

        /// <summary>Destroys the roots not kept by DontDestroyOnLoad, makes the scene active and raises sceneLoaded.</summary>
        static void LoadRequestedScene()
        {
            string sceneName = _requestedScene;
            _requestedScene = null;
            foreach (GameObject go in _objects.ToArray())
            {
                if (go._destroyed || go.transform._parent != null || go._dontDestroyOnLoad) continue;
                DestroyNow(go);
            }
            _activeScene = new Scene(sceneName);
            SceneManager.RaiseSceneLoaded(_activeScene, LoadSceneMode.Single);
        }
        #endregion
    }
}
