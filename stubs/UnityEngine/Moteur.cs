// Stand-in for Unity's engine services (UnityEngine), not the real engine: log, time, player
// preferences kept in a file, application, screen, input fed by the host, resources read from the
// Resources folder beside the program, textures with real pixels (PNG through StbImageSharp),
// sprites and renderers that draw nothing, an orthographic camera and 2D box colliders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogException(Exception ex) { Console.Error.WriteLine("Exception: " + ex); }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> valeurs = new Dictionary<string, int>();
        static string fichier;

        /// <summary>Keeps the preferences in this file from now on (read now, written on each change).</summary>
        public static void Fichier(string chemin)
        {
            fichier = chemin;
            valeurs.Clear();
            if (chemin != null && File.Exists(chemin))
                foreach (string ligne in File.ReadAllLines(chemin))
                {
                    int i = ligne.LastIndexOf('=');
                    if (i > 0) valeurs[ligne.Substring(0, i)] = int.Parse(ligne.Substring(i + 1), CultureInfo.InvariantCulture);
                }
        }

        public static bool HasKey(string key) { return valeurs.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return valeurs.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value)
        {
            valeurs[key] = value;
            // Rewrites the whole file on every SetInt, unlike Unity, which writes to disk on Save
            // or on quit; only int values can be kept here.
            if (fichier != null) File.WriteAllLines(fichier, valeurs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        /// <summary>
        /// Fixed at English, unlike Unity, which reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static void LoadLevel(int index) { Player.DemandeScene(index); }
        public static void Quit() { Player.quitte = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 screen, unlike Unity, which reports the real display size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        static readonly Queue<Touch[]> aVenir = new Queue<Touch[]>();
        static Touch[] touches = new Touch[0];
        static Vector2 deltaSouris;
        public static Vector3 mousePosition;

        /// <summary>Queues the touches of the coming frames, one array a frame (an empty array: no finger).</summary>
        public static void AjouteFrame(params Touch[] doigts) { aVenir.Enqueue(doigts); }
        public static bool EnAttente { get { return aVenir.Count > 0; } }

        internal static void DebutFrame()
        {
            touches = aVenir.Count > 0 ? aVenir.Dequeue() : new Touch[0];
            deltaSouris = touches.Length > 0 ? touches[0].deltaPosition : Vector2.zero;
            if (touches.Length > 0) mousePosition = touches[0].position;
        }

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButton(int button) { return button == 0 && touches.Length > 0; }
        /// <summary>
        /// Always false, so no key, Escape included, is ever seen pressed, unlike Unity.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static float GetAxis(string axisName)
        {
            if (axisName == "Mouse X") return deltaSouris.x * 0.1f;
            if (axisName == "Mouse Y") return deltaSouris.y * 0.1f;
            return 0f;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string baseChemin = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Any path gives a new empty Sprite, even with no file behind it, unlike Unity, which
            // gives null for a missing asset.
            if (typeof(T) == typeof(Sprite)) return (T)(Object)new Sprite { name = path };
            if (typeof(T) == typeof(Texture2D) && File.Exists(baseChemin + ".png"))
                return (T)(Object)Texture2D.LitPng(File.ReadAllBytes(baseChemin + ".png"), path);
            if (typeof(T) == typeof(TextAsset))
                foreach (string ext in new[] { ".txt", ".csv" })
                    if (File.Exists(baseChemin + ext)) return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(baseChemin + ext) };
            return null;
        }
    }

    public class Texture2D : Object
    {
        Color32[] pixels;
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        internal static Texture2D LitPng(byte[] octets, string nom)
        {
            var image = StbImageSharp.ImageResult.FromMemory(octets, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            var t = new Texture2D(image.Width, image.Height) { name = nom };
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                {
                    int i = ((image.Height - 1 - y) * image.Width + x) * 4;
                    t.pixels[y * image.Width + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                }
            return t;
        }

        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }

        public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
        public void SetPixels32(Color32[] colors) { pixels = (Color32[])colors.Clone(); }
        public void Apply() { }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector2[] uv;
        public int[] triangles;
        public Color[] colors;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main
        {
            // Takes an active Camera that is not destroyed, with no tag check, unlike Unity, which
            // wants a camera tagged MainCamera.
            get { return (Camera)GameObject.tous.Where(g => g.activeInHierarchy).SelectMany(g => g.composants).FirstOrDefault(c => c is Camera && !c.detruit); }
        }
        public int pixelHeight { get { return Screen.height; } }
        float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Uses only the camera's position and ignores its rotation, unlike Unity.
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2f * orthographicSize) + 0.5f, p.z - c.z);
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        internal bool Contient(Vector2 p)
        {
            Vector3 s = transform.lossyScale, c = transform.position;
            Vector2 centre = new Vector2(c.x + offset.x * s.x, c.y + offset.y * s.y);
            return Math.Abs(p.x - centre.x) <= size.x * Math.Abs(s.x) / 2 && Math.Abs(p.y - centre.y) <= size.y * Math.Abs(s.y) / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Ignores direction and distance and hits the first enabled BoxCollider2D whose box
            // holds the origin, unlike Unity, which casts a ray along the direction.
            foreach (GameObject go in GameObject.tous.ToList())
                if (go.activeInHierarchy && go.GetComponent<BoxCollider2D>() is BoxCollider2D b && b.enabled && b.Contient(origin))
                    return new RaycastHit2D { collider = b };
            return new RaycastHit2D();
        }
    }
}
