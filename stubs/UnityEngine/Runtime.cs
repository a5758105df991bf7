// Stand-in for Unity's runtime services: Time, Input (set by the host for the next frame), Screen,
// QualitySettings, Application, SceneManager, PlayerPrefs (in memory and in a file the host names),
// Debug, LayerMask and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scaledDelta, timeScaleField = 1;
        internal static bool inFixedStep;
        public static float time { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : scaledDelta;
        public static float timeScale { get => timeScaleField; set => timeScaleField = Math.Max(0, value); }
        internal static void BeginFrame(float dt) { unscaledDeltaTime = dt; scaledDelta = dt * timeScaleField; time += scaledDelta; frameCount++; }
        internal static void Reset() { time = 0; scaledDelta = 0; timeScaleField = 1; frameCount = 0; fixedDeltaTime = 0.02f; inFixedStep = false; }
    }

    /// <summary>
    /// Only a few keys are defined here, numbered from zero, unlike Unity's KeyCode, whose values
    /// follow character codes (Space is 32).
    /// </summary>
    public enum KeyCode { None, Escape, Space, Return, Mouse0, Mouse1, W, A, S, D }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }

        // Stand-in only: what the host presses, holds and releases for the next frame.
        public static void Press(string button) { if (held.Add(button)) down.Add(button); }
        public static void Release(string button) { if (held.Remove(button)) up.Add(button); }
        public static void Click(string button) { Press(button); pendingRelease.Add(button); }
        public static void SetAxis(string axis, float value) => axes[axis] = value;
        static readonly List<string> pendingRelease = new List<string>();

        /// <summary>
        /// A button name the host never pressed gives false in this stub, unlike Unity, which
        /// throws for a button that is not set up in the input manager.
        /// </summary>
        public static bool GetButtonDown(string b) => down.Contains(b);
        public static bool GetButton(string b) => held.Contains(b);
        public static bool GetButtonUp(string b) => up.Contains(b);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k.ToString());
        public static bool GetKey(KeyCode k) => held.Contains(k.ToString());
        public static bool GetMouseButtonDown(int i) => down.Contains("Mouse" + i);
        /// <summary>
        /// The value the host sets comes back at once and an unknown axis gives 0, unlike Unity,
        /// which smooths keyboard axes over frames and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string a) => axes.TryGetValue(a, out var v) ? v : 0;

        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            foreach (var b in pendingRelease) held.Remove(b);
            pendingRelease.Clear();
        }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); pendingRelease.Clear(); mousePosition = Vector3.zero; }
    }

    public struct Resolution
    {
        public int width, height;
        public override string ToString() => width + " x " + height;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static Resolution[] resolutions { get; set; } = { new Resolution { width = 1920, height = 1080 } };
        /// <summary>
        /// The new size applies at once and the fullscreen flag is ignored, unlike Unity, which
        /// switches when the current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
        internal static void Reset() { width = 1920; height = 1080; resolutions = new[] { new Resolution { width = 1920, height = 1080 } }; }
    }

    public static class QualitySettings
    {
        static int level;
        public static string[] names => new[] { "Low", "Medium", "High", "Very High", "Ultra", "Fantastic" };
        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
        /// <summary>
        /// applyExpensiveChanges is ignored, and the level names are fixed here instead of coming
        /// from the project's settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
        public static int GetQualityLevel() => level;
        internal static void Reset() => level = 0;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        /// <summary>Stand-in only: set by Quit, read by the host.</summary>
        public static bool QuitRequested { get; private set; }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isPlaying => true;
        /// <summary>
        /// Quit only sets a flag for the host, unlike a Unity player, which closes the application.
        /// </summary>
        public static void Quit() => QuitRequested = true;
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index) => EngineHost.RequestScene(index);
        internal static void Reset() { QuitRequested = false; platform = RuntimePlatform.LinuxPlayer; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>Stand-in only: the file the values are kept in; null keeps them in memory.</summary>
        public static string FilePath { get; set; }

        /// <summary>
        /// Every Set writes the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Write(); }
        public static void SetFloat(string key, float value) { values[key] = value; Write(); }
        public static void SetString(string key, string value) { values[key] = value ?? ""; Write(); }
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() { values.Clear(); Write(); }
        public static void Save() => Write();

        /// <summary>Stand-in only: forgets what is in memory and reads the file again, as a restart does.</summary>
        public static void Reload()
        {
            values.Clear();
            if (FilePath == null || !File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]);
                values[key] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                            : p[0] == "f" ? BitConverter.Int32BitsToSingle(int.Parse(p[2], CultureInfo.InvariantCulture))
                            : (object)Unescape(p[2]);
            }
        }

        static void Write()
        {
            if (FilePath == null) return;
            File.WriteAllLines(FilePath, values.Select(kv =>
                kv.Value is int i ? "i\t" + Escape(kv.Key) + "\t" + i.ToString(CultureInfo.InvariantCulture)
                : kv.Value is float f ? "f\t" + Escape(kv.Key) + "\t" + BitConverter.SingleToInt32Bits(f).ToString(CultureInfo.InvariantCulture)
                : "s\t" + Escape(kv.Key) + "\t" + Escape((string)kv.Value)));
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
        internal static void Reset() { values.Clear(); FilePath = null; }
    }

    public interface ILogger { bool logEnabled { get; set; } }

    public static class Debug
    {
        class Logger : ILogger { public bool logEnabled { get; set; } = true; }
        static readonly Logger log = new Logger();
        /// <summary>Stand-in only: what was logged while logging was on.</summary>
        public static readonly List<string> Messages = new List<string>();
        [Obsolete("Use Debug.unityLogger")]
        public static ILogger logger => log;
        public static ILogger unityLogger => log;
        public static void Log(object message) => Write(message);
        public static void LogError(object message) => Write(message);
        static void Write(object message)
        {
            if (!log.logEnabled) return;
            string s = message?.ToString() ?? "Null";
            if (Messages.Count > 5000) Messages.RemoveRange(0, 2500);
            Messages.Add(s);
        }
        internal static void Reset() { log.logEnabled = true; Messages.Clear(); }
    }

    public struct LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// <summary>
        /// An unknown name is added as a new layer here, unlike Unity, which returns -1. GetMask
        /// therefore sets a bit for names Unity would skip.
        /// </summary>
        public static int NameToLayer(string name)
        {
            int i = layers.IndexOf(name);
            if (i < 0) { layers.Add(name); i = layers.Count - 1; }
            return i;
        }
        public static int GetMask(params string[] names) => names.Aggregate(0, (m, n) => m | (1 << NameToLayer(n)));
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }

    public class ScriptableObject : Object { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int buildIndex) => EngineHost.RequestScene(buildIndex);
    }
}
