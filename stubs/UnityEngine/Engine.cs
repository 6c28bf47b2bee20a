// Stand-in for Unity's player loop (no Unity class of this name): the scene's objects and a frame loop stepped by the host and by tests.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The real time one frame takes; game time advances by this each frame.</summary>
        public const float frameTime = 1f / 30f;

        static bool _isRunning = true;

        static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<Object> _destroys = new List<Object>();
        static string _requestedScene;
        static Scene _activeScene = new Scene("");

        /// <summary>False once Application.Quit has been called (until Reset).</summary>
        public static bool isRunning { get { return _isRunning; } }

        #region Frame loop
        /// <summary>One frame: Start for new scripts, Update, coroutines, then the pending Destroy calls and a requested scene load.</summary>
        public static void Step()
        {
            Time.Advance(frameTime);

            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                if (!Live(mb) || mb._started) continue;
                mb._started = true;
                Messages.Send(mb, "Start");
            }
            RunMessage("Update");

            foreach (Coroutine c in _coroutines.ToArray())
                if (c.IsReady()) c.Resume();

            RunDestroys();
            if (_requestedScene != null) LoadRequestedScene();
            Compact();
        }

        /// <summary>Steps frames until this much game time has passed, or the application quits.</summary>
        public static void Run(float seconds)
        {
            double elapsed = 0;
            while (_isRunning && elapsed + 1e-6 < seconds)
            {
                Step();
                elapsed += Time.deltaTime;
            }
        }

        /// <summary>Destroys every object (running OnDestroy), forgets coroutines, a requested scene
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
            _destroys.Clear();
            _activeScene = new Scene("");
            SceneManager.ClearHandlers();
            Time.Reset();
            _isRunning = true;
        }

        internal static void Quit()
        {
            _isRunning = false;
        }

        static bool Live(MonoBehaviour mb)
        {
            return !mb._destroyed && mb._awoken && mb.gameObject.activeInHierarchy;
        }

        static void RunMessage(string message)
        {
            foreach (MonoBehaviour mb in _behaviours.ToArray())
                if (mb._started && Live(mb)) Messages.Send(mb, message);
        }

        static void Compact()
        {
            _objects.RemoveAll(go => go._destroyed);
            _behaviours.RemoveAll(mb => mb._destroyed);
            _coroutines.RemoveAll(c => c._done);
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

        /// <summary>Awake the first time the script's object is active.</summary>
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb._awoken)
            {
                mb._awoken = true;
                Messages.Send(mb, "Awake");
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

        /// <summary>The object has just become inactive in the hierarchy: its coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb._destroyed) continue;
                StopCoroutinesOf(mb);
            }
            foreach (Transform child in go.transform._children.ToArray())
                if (child.gameObject._activeSelf) Deactivate(child.gameObject);
        }
        #endregion

        #region Destroy
        internal static void ScheduleDestroy(Object obj)
        {
            if (obj._destroyed) return;
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the game object instead.");
                return;
            }
            _destroys.Add(obj);
        }

        static void RunDestroys()
        {
            for (int round = 0; round < 16; round++)
            {
                if (_destroys.Count == 0) return;
                Object[] ready = _destroys.ToArray();
                _destroys.Clear();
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
                if (mb._awoken) Messages.Send(mb, "OnDestroy");
            }
            if ((object)c.gameObject != null) c.gameObject._components.Remove(c);
            c._destroyed = true;
        }
        #endregion

        #region Coroutines
        internal static void AddCoroutine(Coroutine c)
        {
            _coroutines.Add(c);
        }

        internal static Coroutine[] CoroutinesOf(MonoBehaviour mb)
        {
            return _coroutines.FindAll(c => !c._done && ReferenceEquals(c._owner, mb)).ToArray();
        }

        static void StopCoroutinesOf(MonoBehaviour mb)
        {
            foreach (Coroutine c in CoroutinesOf(mb)) c.Stop();
        }
        #endregion

        #region Scenes
        internal static Scene activeScene { get { return _activeScene; } }

        internal static void RequestScene(string sceneName)
        {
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
