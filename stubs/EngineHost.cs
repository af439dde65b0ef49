// Stand-in for the Unity engine: the host's part. Unity's player loop, scene list and message dispatch,
// reduced to what the game's scripts rely on. Tests and the example drive it with Frame and the messages below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        internal static List<GameObject> unloading;
        internal static string sceneToLoad;
        const double Epsilon = 1e-4;

        internal sealed class InvokeCall
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double next;
            internal float rate;
            internal bool cancelled;
        }

        /// <summary>Empties the scene and puts every engine setting back as at launch, PlayerPrefs included.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.DestroyNow();
            objects.Clear(); behaviours.Clear(); awakeQueue.Clear(); destroyQueue.Clear();
            coroutines.Clear(); invokes.Clear();
            unloading = null; sceneToLoad = null;
            SceneManager.activeScene = new Scene { name = "" };
            SceneManager.loaded.Clear();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            AudioListener.pause = false; AudioListener.volume = 1f;
            Cursor.lockState = CursorLockMode.None; Cursor.visible = true;
            Application.openedUrls.Clear(); Application.quitRequested = false;
            Screen.fullScreen = true; QualitySettings.level = 3; RenderSettings.ambientIntensity = 1f;
            SystemInfo.supportsImageEffects = true; Graphics.lastBlitMaterial = null;
        }

        /// <summary>Runs one frame: pending Awakes, Starts, Update, LateUpdate, due coroutines and invokes,
        /// then the end-of-frame destroys and scene change.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.current += Time.deltaTime;
            Time.unscaled += deltaTime;
            Input.BeginFrame();

            foreach (MonoBehaviour mb in awakeQueue.ToArray())
                if (mb.awakePending && !mb.destroyed && mb.gameObject.activeInHierarchy) { awakeQueue.Remove(mb); mb.DoAwake(); }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.awoken && !mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Send(mb, "Update");
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Send(mb, "LateUpdate");

            // Coroutines resume here, after LateUpdate. Unity resumes coroutines waiting on null
            // or WaitForSeconds after Update and before LateUpdate.
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.stopped && Time.frameCount >= co.resumeFrame && Time.current >= co.resumeTime - Epsilon) Step(co);

            foreach (InvokeCall call in invokes.ToArray())
            {
                while (!call.cancelled && !call.owner.destroyed && Time.current >= call.next - Epsilon)
                {
                    if (call.rate <= 0f) call.cancelled = true;
                    else call.next += call.rate;
                    Send(call.owner, call.method);
                }
            }
            invokes.RemoveAll(i => i.cancelled || i.owner.destroyed);

            foreach (Object o in destroyQueue.ToArray()) o.DestroyNow();
            destroyQueue.Clear();
            if (sceneToLoad != null)
            {
                foreach (GameObject go in unloading) go.DestroyNow();
                SceneManager.activeScene = new Scene { name = sceneToLoad };
                sceneToLoad = null;
                unloading = null;
            }
            behaviours.RemoveAll(mb => mb.destroyed);
            awakeQueue.RemoveAll(mb => mb.destroyed);
            Input.EndFrame();
        }

        /// <summary>Runs frames of the given length until the given time has passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.1f)
        {
            for (double end = Time.unscaled + seconds - Epsilon; Time.unscaled < end; ) Frame(deltaTime);
        }

        /// <summary>A mouse click on the object, as the engine sends it: only to an active object with an enabled collider.</summary>
        public static void Click(GameObject target)
        {
            Collider collider = target.GetComponent<Collider>();
            // No camera or raycast is used here, so an object that is off screen or covered still
            // gets OnMouseDown. In Unity the object must be hit under the mouse.
            if (collider != null && collider.enabled && target.activeInHierarchy) target.SendMessage("OnMouseDown");
        }

        /// <summary>A UI click: only an enabled button on an active object answers.</summary>
        public static void Click(UI.Button button)
        {
            if (button.enabled && button.gameObject.activeInHierarchy) button.onClick.Invoke();
        }

        /// <summary>Scenes loaded so far, in order.</summary>
        public static IReadOnlyList<string> ScenesLoaded => SceneManager.loaded;

        /// <summary>Two colliders meet: OnTriggerEnter when either is a trigger, else OnCollisionEnter, sent to both sides.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
            // No Rigidbody is needed here. Unity sends these messages only when at least one of
            // the two objects has a Rigidbody.
            if (ca.isTrigger || cb.isTrigger)
            {
                a.SendMessage("OnTriggerEnter", cb);
                b.SendMessage("OnTriggerEnter", ca);
            }
            else
            {
                a.SendMessage("OnCollisionEnter", new Collision(b));
                b.SendMessage("OnCollisionEnter", new Collision(a));
            }
        }

        /// <summary>The player quits: OnApplicationQuit goes to every script.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed) Send(mb, "OnApplicationQuit");
        }

        /// <summary>The camera has rendered: OnRenderImage(source, destination) goes to the enabled scripts on its object.</summary>
        public static void RenderImage(Camera camera, RenderTexture source, RenderTexture destination)
        {
            foreach (MonoBehaviour mb in camera.gameObject.components.OfType<MonoBehaviour>().ToArray())
                if (camera.isActiveAndEnabled && mb.started && !mb.destroyed && mb.isActiveAndEnabled) Send(mb, "OnRenderImage", source, destination);
        }

        internal static void LoadScene(string name)
        {
            sceneToLoad = name;
            unloading = objects.Where(o => o.transform.parent == null).ToList();
            SceneManager.loaded.Add(name);
        }

        internal static void Step(Coroutine co)
        {
            bool more = co.routine.MoveNext();
            if (!more || co.stopped)
            {
                co.stopped = true;
                coroutines.Remove(co);
                return;
            }
            co.resumeFrame = Time.frameCount + 1;
            // A yielded Coroutine gets resumeTime 0, so the outer routine resumes in the next
            // frame. Unity waits until the yielded coroutine has finished.
            co.resumeTime = co.routine.Current is WaitForSeconds wait ? Time.current + wait.seconds : 0;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName = null)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner && (methodName == null || c.methodName == methodName)).ToArray())
            {
                co.stopped = true;
                coroutines.Remove(co);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) =>
            invokes.Add(new InvokeCall { owner = owner, method = method, next = Time.current + delay, rate = rate });

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (InvokeCall call in invokes)
                if (call.owner == owner && (method == null || call.method == method)) call.cancelled = true;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Calls a script's message by name, private or inherited; an IEnumerator result runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour target, string name, params object[] args)
        {
            if (!methods.TryGetValue((target.GetType(), name, args.Length), out MethodInfo method))
            {
                for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= args.Length);
                methods[(target.GetType(), name, args.Length)] = method;
            }
            if (method == null) return;
            object result;
            try
            {
                result = method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine) target.StartCoroutine(routine);
        }
    }
}
