// Stand-in for Unity's runtime services: logging, application, screen, device, resources, textures,
// downloads (WWW), scene components and script attributes. It is not Unity: a plain replacement with the
// members this project calls. The Android classes stand for a device and only log each call.
using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Write(LogType.Log, message);

        public static void LogWarning(object message) => Application.Write(LogType.Warning, message);

        public static void LogError(object message) => Application.Write(LogType.Error, message);

        public static void LogException(Exception exception) => Application.Write(LogType.Exception, exception);
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Every log line, as the engine reports it to listeners.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Here this is a fixed folder under the user's local application data. Unity builds the
        /// path per platform from the company and product names.
        /// </summary>
        public static string persistentDataPath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityGameMain");

        /// <summary>
        /// Only logs the address; Unity opens it with the system's default handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        /// <summary>
        /// Only logs, and the program keeps running; Unity closes the player outside the Editor.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");

        internal static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            Console.WriteLine($"[{type}] {text}");
            logMessageReceived?.Invoke(text, Environment.StackTrace, type);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 720;

        /// <summary>
        /// The fullscreen argument is ignored, and the new size applies at once.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SystemInfo
    {
        static string s_DeviceId;

        /// <summary>An id that stays the same for this machine and user.</summary>
        public static string deviceUniqueIdentifier =>
            s_DeviceId ??= Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }

    public static class GUIUtility
    {
        /// <summary>The system clipboard; here it is held in memory.</summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class Resources
    {
        /// <summary>Loads Resources/path.* from the program's folder; only text assets are served.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(folder))
            {
                return null;
            }
            string[] files = Directory.GetFiles(folder, Path.GetFileName(path) + ".*");
            return files.Length == 0 ? null : new TextAsset(File.ReadAllBytes(files[0])) as T;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            return new AsyncOperation();
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
        {
        }

        internal TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }

        public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; }

        public int height { get; }

        /// <summary>Reads the size from a PNG or JPEG header; null when the bytes are no such image.</summary>
        internal static Texture2D FromImage(byte[] data)
        {
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                return new Texture2D(BigEndian(data, 16, 4), BigEndian(data, 20, 4));
            }
            for (int i = 2; data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length;)
            {
                byte marker = data[i + 1];
                if (marker >= 0xC0 && marker <= 0xC3)
                {
                    return new Texture2D(BigEndian(data, i + 7, 2), BigEndian(data, i + 5, 2));
                }
                i += 2 + BigEndian(data, i + 2, 2);
            }
            return null;
        }

        static int BigEndian(byte[] data, int offset, int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++)
            {
                value = (value << 8) | data[offset + i];
            }
            return value;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }
    }

    /// <summary>Downloads a file:// or http:// address in the background; a coroutine may wait on it.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();
        readonly Task<byte[]> m_Download;

        public WWW(string url)
        {
            this.url = url;
            m_Download = url.StartsWith("file://")
                ? Task.Run(() => File.ReadAllBytes(url.Substring("file://".Length)))
                : s_Client.GetByteArrayAsync(url);
        }

        public string url { get; }

        public bool isDone => m_Download.IsCompleted;

        public override bool keepWaiting => !isDone;

        public string error => !isDone ? null : m_Download.IsCompletedSuccessfully ? null : m_Download.Exception.InnerException.Message;

        public byte[] bytes => isDone && error == null ? m_Download.Result : new byte[0];

        public Texture2D texture => Texture2D.FromImage(bytes);

        /// <summary>
        /// Does nothing, so the download keeps running; Unity's Dispose aborts it.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The part of the screen the camera draws to, in 0..1 screen units.</summary>
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
    }

    public class AndroidJavaObject
    {
        internal readonly string m_ClassName;

        public AndroidJavaObject(string className)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log($"AndroidJavaObject {m_ClassName}.{methodName}({string.Join(", ", args)})");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log($"AndroidJavaClass {m_ClassName}.{fieldName}");
            // Any T other than AndroidJavaObject or one of its bases throws InvalidCastException
            // here, whereas Unity reads the value of the Java field.
            return (T)(object)new AndroidJavaObject(m_ClassName + "." + fieldName);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type;

        public RequireComponent(Type requiredComponent)
        {
            m_Type = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
