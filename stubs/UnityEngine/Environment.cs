// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>The screen: 1920x1080 unless SetResolution changes it.</summary>
    public static class Screen
    {
        private static int s_Width = 1920;
        private static int s_Height = 1080;

        public static int width => s_Width;
        public static int height => s_Height;
        public static bool fullScreen { get; set; } = true;
        public static float dpi { get; set; } = 96f;

        /// <summary>
        /// The refresh rate is always 60 and the size is whatever was last set, not the display's
        /// current mode as in Unity.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = s_Width, height = s_Height, refreshRate = 60 };

        /// <summary>
        /// A fixed list of nine modes, whatever the display; Unity lists the modes the monitor
        /// supports.
        /// </summary>
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1024, height = 768, refreshRate = 60 },
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1280, height = 800, refreshRate = 60 },
            new Resolution { width = 1366, height = 768, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 144 },
            new Resolution { width = 2560, height = 1440, refreshRate = 60 },
            new Resolution { width = 3840, height = 2160, refreshRate = 60 }
        };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Width and height change at once; in Unity the switch takes effect at the end of the
            // frame.
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            // The preferred refresh rate is ignored.
            SetResolution(width, height, fullscreen);
        }

        internal static void Reset()
        {
            s_Width = 1920;
            s_Height = 1080;
            fullScreen = true;
            dpi = 96f;
        }
    }

    /// <summary>Quality levels, stored.</summary>
    public static class QualitySettings
    {
        private static int s_Level = 3;

        /// <summary>
        /// Six fixed level names; Unity takes them from the project's quality settings.
        /// </summary>
        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }

        public static int GetQualityLevel()
        {
            return s_Level;
        }

        public static void SetQualityLevel(int index)
        {
            s_Level = Mathf.Clamp(index, 0, names.Length - 1);
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            // applyExpensiveChanges is ignored.
            SetQualityLevel(index);
        }

        internal static void Reset()
        {
            s_Level = 3;
            vSyncCount = 1;
            antiAliasing = 0;
        }
    }

    /// <summary>Time, advanced by the stand-in's frames (a fixed 1/60 s each).</summary>
    public static class Time
    {
        internal const float FrameLength = 1f / 60f;

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Equal to time and never reset on a scene load, unlike Unity's.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        /// <summary>
        /// Not smoothed: the same value as deltaTime.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            unscaledTime = 0f;
            unscaledDeltaTime = 0f;
            realtimeSinceStartup = 0f;
            fixedDeltaTime = 0.02f;
            fixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    /// <summary>The application: paths, version, and OpenURL recording the addresses asked for.</summary>
    public static class Application
    {
        /// <summary>Every address OpenURL was asked to open since the last StandIn.Reset.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        public static string LastOpenedUrl => OpenedUrls.Count > 0 ? OpenedUrls[OpenedUrls.Count - 1] : null;

        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isFocused => true;
        public static string version { get; set; } = "1.0";
        public static string unityVersion => "stand-in";
        public static string productName { get; set; } = "SeltaVel";
        public static string companyName { get; set; } = "SeltaVel";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static bool quitRequested { get; private set; }

        public static RuntimePlatform platform
        {
            get
            {
                // Always a player platform for the host system, never an editor; any system other
                // than Windows or macOS counts as Linux.
                if (OperatingSystem.IsWindows())
                {
                    return RuntimePlatform.WindowsPlayer;
                }
                if (OperatingSystem.IsMacOS())
                {
                    return RuntimePlatform.OSXPlayer;
                }
                return RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>UNITY_PERSISTENT_DATA_PATH if set, else a folder under the system temp folder (made on first use).</summary>
        public static string persistentDataPath
        {
            get
            {
                // Unlike Unity's per-company, per-product folder, this comes from the environment
                // variable or a shared temp folder, and is created on each read.
                string path = System.Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "SeltaVelStandIn", "persistent");
                }
                Directory.CreateDirectory(path);
                return path.Replace('\\', '/');
            }
        }

        /// <summary>
        /// The folder of the running program, not a Unity Data folder.
        /// </summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\').Replace('\\', '/');
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        public static string temporaryCachePath => Path.GetTempPath().TrimEnd('/', '\\').Replace('\\', '/');

        public static void OpenURL(string url)
        {
            // Nothing opens: the address is only recorded.
            OpenedUrls.Add(url);
        }

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void Quit(int exitCode)
        {
            // The exit code is ignored and the program keeps running; only quitRequested becomes
            // true.
            quitRequested = true;
        }

        internal static void Reset()
        {
            OpenedUrls.Clear();
            quitRequested = false;
            targetFrameRate = -1;
        }
    }

    /// <summary>Writes to the console.</summary>
    public static class Debug
    {
        public static bool isDebugBuild => true;

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void Log(object message, Object context)
        {
            // The context object is ignored.
            Console.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.WriteLine(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                LogError("Assertion failed");
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                LogError(message);
            }
        }
    }

    /// <summary>
    /// There are no asset files: Load makes a placeholder of the asked type named after the path (a filled
    /// ScriptableObject, a 4x4 white texture, a font, a standard skin, an empty game object, a silent clip) and keeps
    /// it, so the same path gives the same object.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            string key = path + "|" + systemTypeInstance.FullName;
            if (s_Cache.TryGetValue(key, out Object cached) && cached)
            {
                return cached;
            }
            // Placeholders stand in for asset files, so a path with no asset still gives an object
            // for the types Make handles, where Unity gives null; other types give null.
            Object made = Make(path, systemTypeInstance);
            if (made != null)
            {
                string name = path;
                int slash = name.LastIndexOf('/');
                if (slash >= 0)
                {
                    name = name.Substring(slash + 1);
                }
                made.name = name;
                s_Cache[key] = made;
            }
            return made;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Always an empty array: no assets are found.
            return new T[0];
        }

        public static void UnloadUnusedAssets()
        {
        }

        private static Object Make(string path, Type type)
        {
            if (type == typeof(GUISkin))
            {
                return GUISkin.CreateStandard();
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                return ScriptableObject.CreateInstance(type);
            }
            if (type.IsAssignableFrom(typeof(Texture2D)))
            {
                Texture2D t = new Texture2D(4, 4);
                t.Fill(Color.white);
                return t;
            }
            if (type == typeof(Font))
            {
                return new Font();
            }
            if (type == typeof(AudioClip))
            {
                return new AudioClip();
            }
            if (type == typeof(Sprite))
            {
                Texture2D t = new Texture2D(4, 4);
                t.Fill(Color.white);
                return Sprite.Create(t, new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
            }
            if (type == typeof(GameObject))
            {
                GameObject g = new GameObject(path);
                g.m_IsPrefab = true;
                Engine.Unregister(g);
                return g;
            }
            return null;
        }

        internal static void Reset()
        {
            s_Cache.Clear();
        }
    }
}
