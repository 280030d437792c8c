// Engine stand-in: assets, components and services the scripts touch. Animator records its bools
// and the state last played, AudioSource what it played; Application.OpenURL and Quit log what was
// asked; PlayerPrefs is kept in memory; Input answers keys the host pressed for one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material instance;
        public Material sharedMaterial;

        /// <summary>As in Unity, the first read makes this renderer its own copy of the shared material.</summary>
        public Material material => instance ??= new Material { name = sharedMaterial?.name + " (Instance)", color = sharedMaterial?.color ?? Color.white };
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
        internal override void Cloned() => bools = new Dictionary<string, bool>(bools);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>Host-only: every clip this source has played, in order.</summary>
        public List<AudioClip> played = new List<AudioClip>();

        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
        internal override void Cloned() => played = new List<AudioClip>();
    }

    public enum SystemLanguage { English, Korean, Portuguese, Russian, Spanish, Thai, Unknown }

    public enum LogType { Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Application.Report(message?.ToString(), "", LogType.Log);
        public static void LogException(Exception exception) => Application.Report(exception.Message, exception.StackTrace, LogType.Exception);
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static int targetFrameRate = -1;

        /// <summary>Follows the current UI culture; the invariant culture counts as English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": case "iv": return SystemLanguage.English;
                    case "es": return SystemLanguage.Spanish;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "ko": return SystemLanguage.Korean;
                    case "th": return SystemLanguage.Thai;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void OpenURL(string url) => Debug.Log("Opened URL " + url);
        public static void Quit() => Debug.Log("Application quit");

        internal static void Report(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode { Space }

    public static class Input
    {
        static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>Host-only: the key goes down during the next frame.</summary>
        public static void PressKey(KeyCode key) => queued.Add(key);

        internal static void BeginFrame()
        {
            down.UnionWith(queued);
            queued.Clear();
        }

        internal static void EndFrame() => down.Clear();
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
    }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

// Namespaces that the scripts only name in using lines; one type each so that they exist.
namespace UnityEngine.EventSystems { public class EventSystem : UnityEngine.MonoBehaviour { } }
namespace UnityEngine.Purchasing { public class Product { } }
