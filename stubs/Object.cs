// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
// Not Unity; only the members the game's scripts call, with the engine behaviour they rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    public class Object
    {
        internal bool destroyed;
        string objectName;
        public HideFlags hideFlags;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame; null or an already destroyed object is ignored.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) EngineHost.destroyQueue.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj) obj.DestroyNow();
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, t => { t.position = position; t.rotation = rotation; });
        }

        /// <summary>Copies the object with its components and children; references inside the copied hierarchy
        /// point at the copies. The copy's Awake and OnEnable run here, its Start in the next frame.</summary>
        static T Clone<T>(T original, Action<Transform> place) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, null, map);
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform))
                    RemapFields(c, map);
            place?.Invoke(copy.transform);
            if (copy.activeInHierarchy) copy.WakeHierarchy();
            return (T)map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name, source.transform.GetType());
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.active = source.active;
            Transform t = copy.transform;
            if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            if (parent == null) { t.position = source.transform.position; t.rotation = source.transform.rotation; }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                // MemberwiseClone copies every field, private and unserialized ones included.
                // Unity's Instantiate copies only serialized data and gives the copy's other
                // fields their initial values.
                var cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                cc.destroyed = false;
                if (cc is MonoBehaviour mb) mb.ResetEngineState();
                copy.components.Add(cc);
                if (cc is MonoBehaviour) EngineHost.behaviours.Add((MonoBehaviour)cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children.ToArray())
                CopyHierarchy(child.gameObject, t, map);
            return copy;
        }

        static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var f in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is Events.UnityEvent ev) f.SetValue(c, ev.CopyForClone());
                    else if (v is IList list && v.GetType().IsGenericType && !f.FieldType.IsArray)
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        string objectTag = "Untagged";

        public Transform transform { get; private set; }
        public int layer;
        public string tag { get => objectTag; set => objectTag = value; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, typeof(Transform)) { }

        internal GameObject(string name, Type transformType)
        {
            this.name = name;
            transform = (Transform)Activator.CreateInstance(transformType);
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        /// <summary>As the Inspector adds a script: its Awake runs at the start of the next frame (or when the
        /// object is first activated), so fields can be wired first.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(Transform).IsAssignableFrom(typeof(T)))
            {
                var old = transform;
                transform = new T() as Transform;
                transform.gameObject = this;
                transform.TakeOver(old);
                components[0] = transform;
                return transform as T;
            }
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                // Serialized public lists and arrays are never null, as the Inspector leaves them.
                foreach (var f in typeof(T).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
                    if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                        f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
                mb.awakePending = true;
                EngineHost.behaviours.Add(mb);
                EngineHost.awakeQueue.Add(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, found, includeInactive);
            return found.FirstOrDefault();
        }

        /// <summary>This object's and its active children's components, depth first.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found, bool includeInactive = false)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T t && !c.destroyed) found.Add(t);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, found, includeInactive);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (before == activeInHierarchy) return;
            if (value) WakeHierarchy();
            else SleepHierarchy();
        }

        /// <summary>Awake and OnEnable for the scripts that just became active, this object first.</summary>
        internal void WakeHierarchy()
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.destroyed || !activeInHierarchy) continue;
                if (!mb.awoken) { if (!mb.awakePending) mb.DoAwake(); }
                else if (mb.enabled) EngineHost.Send(mb, "OnEnable");
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active) child.gameObject.WakeHierarchy();
        }

        internal void SleepHierarchy()
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                EngineHost.StopCoroutines(mb);
                if (mb.awoken && mb.enabled) EngineHost.Send(mb, "OnDisable");
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active) child.gameObject.SleepHierarchy();
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) SleepHierarchy();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            EngineHost.objects.Remove(this);
        }

        /// <summary>
        /// Any tag string is accepted, and an unused one gives null. Unity throws for a tag that is
        /// not defined in its tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag) => EngineHost.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            EngineHost.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        /// <summary>Calls the named method on every script of this active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script defines is skipped silently here. Unity's default
            // SendMessage options log an error when nothing receives the message.
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                if (value == null) EngineHost.Send(mb, methodName);
                else EngineHost.Send(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is MonoBehaviour mb)
            {
                EngineHost.StopCoroutines(mb);
                if (mb.awoken && mb.enabled && gameObject.activeInHierarchy) EngineHost.Send(mb, "OnDisable");
            }
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        /// <summary>A disabled script gets no Start, Update or LateUpdate; its invokes and coroutines go on.</summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    EngineHost.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, awakePending, started;

        internal void ResetEngineState()
        {
            awoken = awakePending = started = false;
        }

        internal void DoAwake()
        {
            awoken = true;
            awakePending = false;
            EngineHost.Send(this, "Awake");
            if (enabled && !destroyed && gameObject.activeInHierarchy) EngineHost.Send(this, "OnEnable");
        }

        /// <summary>Runs the routine at once up to its first yield; it then resumes in the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // On an inactive object this returns null and nothing runs. Unity also logs an error
            // in that case.
            if (!gameObject.activeInHierarchy) return null;
            var co = new Coroutine { routine = routine, owner = this };
            EngineHost.coroutines.Add(co);
            EngineHost.Step(co);
            return co;
        }

        /// <summary>Starts the named method's routine; only this form can be stopped by name.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            Coroutine co = StartCoroutine(routine);
            if (co != null) co.methodName = methodName;
            return co;
        }

        public void StopCoroutine(string methodName) => EngineHost.StopCoroutines(this, methodName);

        public void StopAllCoroutines() => EngineHost.StopCoroutines(this);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineHost.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke() => EngineHost.CancelInvokes(this, null);

        public void CancelInvoke(string methodName) => EngineHost.CancelInvokes(this, methodName);
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string methodName;
        internal bool stopped;
        internal int resumeFrame;
        internal double resumeTime;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
