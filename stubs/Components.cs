// Stand-in for the Unity engine: audio, animation, rendering, physics, camera and the global settings.
// Not Unity: plain components that keep the state the game's scripts set, so a test can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, spatialBlend;
        public bool loop, ignoreListenerPause;
        bool playing;
        double oneShotsEnd;
        /// <summary>Every clip this source has started, in order (stand-in state for tests).</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        /// <summary>Also true while a one-shot still sounds, for its clip's length.</summary>
        public bool isPlaying => playing || Time.unscaled < oneShotsEnd;
        public void Play() { playing = true; played.Add(clip); }
        public void PlayOneShot(AudioClip oneShot)
        {
            played.Add(oneShot);
            if (oneShot != null) oneShotsEnd = Math.Max(oneShotsEnd, Time.unscaled + oneShot.length);
        }
        /// <summary>Cuts the one-shots too.</summary>
        public void Stop() { playing = false; oneShotsEnd = 0; }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        /// <summary>Clip length in seconds; a test sets it as the imported clip would.</summary>
        public float length = 1f;
    }

    /// <summary>Legacy animation with named states, made on first use.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name makes and stores a new state in this stub, where Unity's indexer
                // returns null.
                if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState { name = name };
                return state;
            }
        }

        public bool IsPlaying(string name) => playing == name;
        /// <summary>
        /// Always returns true and plays even a name with no clip, unlike Unity, which returns
        /// false when no such clip exists.
        /// </summary>
        public bool Play(string name) { playing = this[name].name; return true; }
        public void CrossFade(string name) => Play(name);
        public void Stop() => playing = null;
        public void Stop(string name) { if (playing == name) playing = null; }
    }

    public class Texture : Object { }
    public class RenderTexture : Texture { }
    public class Sprite : Object { }

    public class Shader : Object
    {
        public bool isSupported = true;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Shader shader;
        public Texture mainTexture;

        public Material(Shader shader) { this.shader = shader; }
        public Material() { }

        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out Vector4 v) ? v : default;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : default;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A plain field in this stub, while Unity's getter gives this renderer its own copy of the
        /// shared material.
        /// </summary>
        public Material material;
        public Material[] materials = new Material[0];
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class CharacterController : Collider { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public Vector3 velocity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>Nearest enabled collider of an active object along the ray, each collider a box of its object's
        /// position and scale; a box the ray starts in is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (GameObject go in EngineHost.objects)
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled || !go.activeInHierarchy) continue;
                Vector3 center = go.transform.position, half = go.transform.lossyScale / 2;
                double near = double.NegativeInfinity, far = double.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    double o = Axis(ray.origin, axis), d = Axis(ray.direction, axis);
                    double lo = Axis(center, axis) - Math.Abs(Axis(half, axis)), hi = Axis(center, axis) + Math.Abs(Axis(half, axis));
                    if (Math.Abs(d) < 1e-9) { if (o < lo || o > hi) { near = double.PositiveInfinity; break; } continue; }
                    double t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near >= 0 && near <= far && near <= best)
                {
                    best = (float)near;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        static double Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;

        /// <summary>The enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return c;
                }
                return null;
            }
        }

        /// <summary>The cursor is locked at the centre of the view, so the ray runs along the camera's forward.</summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }

    public static class LayerMask
    {
        /// <summary>
        /// Only "Default" and "Passive" are known here, while Unity looks the name up in the
        /// project's layer settings.
        /// </summary>
        public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : layerName == "Passive" ? 8 : -1;
    }

    public static class Input
    {
        static readonly HashSet<string> keysNext = new HashSet<string>(), keys = new HashSet<string>();
        static readonly HashSet<int> buttonsNext = new HashSet<int>(), buttons = new HashSet<int>();

        /// <summary>Host side: the key goes down in the next frame.</summary>
        public static void PressKey(string name) => keysNext.Add(name);
        /// <summary>Host side: the mouse button goes down in the next frame.</summary>
        public static void PressMouseButton(int button) => buttonsNext.Add(button);

        public static bool GetKeyDown(string name) => keys.Contains(name);
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button);
        /// <summary>
        /// Always the screen centre in this stub, unlike Unity, which reports the real cursor
        /// position in pixels.
        /// </summary>
        public static Vector3 mousePosition => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

        internal static void BeginFrame()
        {
            keys.UnionWith(keysNext); keysNext.Clear();
            buttons.UnionWith(buttonsNext); buttonsNext.Clear();
        }

        internal static void EndFrame() { keys.Clear(); buttons.Clear(); }
        internal static void Reset() { EndFrame(); keysNext.Clear(); buttonsNext.Clear(); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, while Unity writes the values to disk so they outlast a run.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class QualitySettings
    {
        internal static int level = 3;
        public static int GetQualityLevel() => level;
        /// <summary>
        /// This stub clamps to levels 0 to 5, while Unity clamps to the quality levels defined in
        /// the project.
        /// </summary>
        public static void IncreaseLevel(bool applyExpensiveChanges) => level = Math.Min(level + 1, 5);
        public static void DecreaseLevel(bool applyExpensiveChanges) => level = Math.Max(level - 1, 0);
    }

    public static class RenderSettings
    {
        public static float ambientIntensity = 1f;
    }

    public static class Application
    {
        /// <summary>Stand-in state: the addresses opened and whether Quit was called.</summary>
        public static readonly List<string> openedUrls = new List<string>();
        public static bool quitRequested;

        /// <summary>
        /// Only records the address in this stub, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => openedUrls.Add(url);
        public static void Quit() => quitRequested = true;
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects = true;
    }

    public static class Graphics
    {
        /// <summary>Stand-in state: the material of the last blit.</summary>
        public static Material lastBlitMaterial;

        /// <summary>
        /// Renders nothing: the stub only records the material, while Unity draws the source into
        /// the destination through it.
        /// </summary>
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) => lastBlitMaterial = mat;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored in this stub, while in Unity the attribute makes the editor add that
        /// component alongside the script.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public sealed class ExecuteInEditMode : Attribute { }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        /// <summary>
        /// Setting a destination moves nothing in this stub, unlike Unity, where the agent paths
        /// toward it on the NavMesh.
        /// </summary>
        public Vector3 destination;
        public float speed = 3.5f, acceleration = 8f;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }

        /// <summary>A copy made by Instantiate gets its own event with the same listeners, not the original's.</summary>
        internal UnityEvent CopyForClone()
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            copy.listeners.AddRange(listeners);
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene activeScene;
        internal static readonly List<string> loaded = new List<string>();

        /// <summary>The named scene becomes the active one at the end of the frame, and the old scene's objects go.</summary>
        public static void LoadScene(string sceneName) => EngineHost.LoadScene(sceneName);
        public static Scene GetActiveScene() => activeScene;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        string value = "";
        public int fontSize = 14;
        public Color color = Color.white;
        /// <summary>Null is stored as the empty string.</summary>
        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        float current;
        /// <summary>Fires when value changes, as the Inspector's On Value Changed list does.</summary>
        public UnityEvent onValueChanged = new UnityEvent();

        public float value
        {
            get => current;
            // No clamping in this stub, while Unity's Slider keeps the value within its min and
            // max, 0 to 1 by default.
            set { if (current == value) return; current = value; onValueChanged.Invoke(); }
        }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>Standard Assets' first-person walker; the game only switches it on and off.</summary>
    public class FirstPersonController : UnityEngine.MonoBehaviour { }
}

namespace Gaia
{
    /// <summary>Stand-in for the Gaia asset's resource type; src only names it.</summary>
    public class ResourceProtoDNA { }
}

namespace Gaia.FullSerializer
{
    /// <summary>Stand-in for the Gaia serializer's data node; src only names it.</summary>
    public sealed class fsData { }
}
