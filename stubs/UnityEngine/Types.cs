// Stand-in for the Unity engine (UnityEngine): values, assets, application, camera, sound and
// textures, written from what the game's scripts call. Setters that Unity lacks are the host's side.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BigGustave;

namespace UnityEngine
{
    #region Values
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    /// <summary>
    /// A rotation, kept as the Euler angles it was made from.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// Only the three angles given are kept, and eulerAngles reads them back as given. Unity
        /// instead builds a real rotation and reports eulerAngles normalised to 0–360, so -90
        /// passed in here reads back as -90, where Unity gives 270.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int from min to max, max excluded.
        /// </summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>
    /// The frame clock; EngineHost.Frame advances it.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
    #endregion

    #region Application
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        private static string dataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PersistentData")).FullName;

        public static string loadedLevelName { get; private set; } = "";

        public static bool isPlaying { get; set; } = true;

        public static RuntimePlatform platform { get; set; }

        public static string persistentDataPath
        {
            get { return dataPath; }
            set { dataPath = Directory.CreateDirectory(value).FullName; }
        }

        /// <summary>
        /// The objects of the level left go, but those kept by DontDestroyOnLoad.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach (GameObject g in EngineHost.scene.ToArray())
            {
                if (g.transform.parent == null && !g.keep)
                {
                    EngineHost.DestroyNow(g);
                }
            }
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }
    #endregion

    #region Assets
    /// <summary>
    /// Loads the assets under the Resources folder found above the program: a .prefab lists the
    /// components of the root, and "child/Component" those of a named child; a .wav is a sound;
    /// any other file is a TextAsset.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        private static readonly string root = FindRoot(new DirectoryInfo(AppContext.BaseDirectory));

        private static string FindRoot(DirectoryInfo dir)
        {
            string path = Path.Combine(dir.FullName, "Resources");
            return Directory.Exists(path) ? path : FindRoot(dir.Parent);
        }

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset))
            {
                return asset;
            }
            string dir = Path.Combine(root, Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }
            string name = Path.GetFileNameWithoutExtension(file);
            if (file.EndsWith(".wav"))
            {
                asset = new AudioClip { name = name };
            }
            else if (file.EndsWith(".prefab"))
            {
                GameObject prefab = new GameObject(name, false);
                foreach (string line in File.ReadAllLines(file).Where(l => l.Trim() != ""))
                {
                    string[] part = line.Trim().Split('/');
                    GameObject target = prefab;
                    if (part.Length > 1)
                    {
                        target = prefab.transform.FindChild(part[0])?.gameObject ?? new GameObject(part[0], false);
                        target.transform.parent = prefab.transform;
                    }
                    target.AddComponent(AppDomain.CurrentDomain.GetAssemblies()
                        .Select(a => a.GetType(part[part.Length - 1])).First(t => t != null));
                }
                asset = prefab;
            }
            else
            {
                asset = new TextAsset(File.ReadAllText(file));
            }
            return loaded[path] = asset;
        }

        public static void UnloadUnusedAssets()
        {
            loaded.Clear();
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public class Animation : Component
    {
        /// <summary>
        /// No clip plays in the stand-in, so there is nothing to stop.
        /// </summary>
        public void Stop() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// This only sets isPlaying and plays no sound; volume and loop are stored but never read.
        /// Unlike Unity, isPlaying stays true forever, even after a clip that does not loop would
        /// have ended.
        /// </summary>
        public void Play() { isPlaying = true; }
    }
    #endregion

    #region Textures
    public enum TextureFormat { RGBA32 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }

        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        private readonly Color[,] pixels;

        /// <summary>
        /// The format and mipmap arguments are ignored here, unlike Unity, which uses them to
        /// choose the texture's pixel layout and whether it builds mip levels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            pixels = new Color[width, height];
            this.width = width;
            this.height = height;
        }

        public void SetPixel(int x, int y, Color color) { pixels[x, y] = color; }

        /// <summary>
        /// Nothing to upload: the stand-in has no graphics card.
        /// </summary>
        public void Apply() { }

        /// <summary>
        /// Real PNG bytes; y runs up from the bottom row, as in Unity.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            PngBuilder png = PngBuilder.Create(width, height, true);
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color c = pixels[x, y];
                    png.SetPixel(new Pixel(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a), false), x, height - 1 - y);
                }
            }
            return png.Save();
        }

        private static byte Byte(float value) { return (byte)Math.Round(Math.Clamp(value, 0, 1) * 255); }
    }

    /// <summary>
    /// A camera device; the host gives each its facing and the frame of pixels it sees, [x, y].
    /// </summary>
    public struct WebCamDevice
    {
        public WebCamDevice(string name, bool isFrontFacing, Color[,] frame)
        {
            this.name = name;
            this.isFrontFacing = isFrontFacing;
            this.frame = frame;
        }

        public string name { get; }

        public bool isFrontFacing { get; }

        internal Color[,] frame { get; }
    }

    public class WebCamTexture : Texture
    {
        private readonly Color[,] frame;

        /// <summary>
        /// The host's list of devices.
        /// </summary>
        public static WebCamDevice[] devices { get; set; } = new WebCamDevice[0];

        public WebCamTexture(string deviceName)
        {
            frame = devices.First(d => d.name == deviceName).frame;
            width = frame.GetLength(0);
            height = frame.GetLength(1);
        }

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Pause() { isPlaying = false; }

        public void Stop() { isPlaying = false; }

        public Color GetPixel(int x, int y) { return frame[x, y]; }
    }
    #endregion
}
