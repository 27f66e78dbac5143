// Stand-in for UnityEngine rendering (Unity engine): Renderer, SpriteRenderer, Sprite, textures, Material, Camera
// (orthographic), GL (quads filled into the current target), GUI, SortingLayer, TextAsset. Values are held; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        float w = 100, h = 100, px = 50, py = 50, ppu = 100;

        // A blank placeholder (as Resources hands out) is 100 x 100 pixels at 100 pixels a unit, pivot in the centre.
        internal Sprite() { }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { w = rect.width, h = rect.height, px = pivot.x * rect.width, py = pivot.y * rect.height, ppu = pixelsPerUnit };

        internal Vector2 pixelSize => new Vector2(w, h) * (100f / ppu);
        public Bounds bounds => new Bounds(new Vector3(w / 2 - px, h / 2 - py) / ppu, new Vector3(w, h) / ppu);
    }

    public class Texture : Object
    {
        internal int w, h;
        internal Color[] px;

        internal Texture(int width, int height) { w = width; h = height; px = new Color[w * h]; }
        public int width => w;
        public int height => h;
        internal Color Get(int x, int y) => x >= 0 && x < w && y >= 0 && y < h ? px[y * w + x] : default;
        internal void Fill(int x0, int y0, int x1, int y1, Color c)
        {
            for (int y = Math.Max(y0, 0); y < Math.Min(y1, h); y++)
                for (int x = Math.Max(x0, 0); x < Math.Min(x1, w); x++) px[y * w + x] = c;
        }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height) { }
        public Color GetPixel(int x, int y) => Get(x, y);
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var src = GL.Target;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    if (destX + x < w && destY + y < h) px[(destY + y) * w + destX + x] = src.Get((int)source.x + x, (int)source.y + y);
        }
        /// <summary>
        /// Apply and Compress do nothing in this stub, whereas in Unity Apply uploads the changed
        /// pixels to the GPU and Compress converts the texture to a compressed format.
        /// </summary>
        public void Apply(bool updateMipmaps = true) { }
        public void Compress(bool highQuality) { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Texture mainTexture;
        /// <summary>
        /// passCount is fixed at 1 and only pass 0 succeeds in this stub, whereas Unity counts and
        /// sets the passes of the material's shader.
        /// </summary>
        public int passCount => 1;
        public bool SetPass(int pass) => pass == 0;
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    // Immediate-mode drawing as the scratch-off game uses it: vertices are in LoadOrtho's 0..1 space of the current target
    // (RenderTexture.active, else the screen), and each quad fills its pixels with the current colour.
    public static class GL
    {
        public const int QUADS = 7;
        static Texture screen;
        static readonly List<Vector2> quad = new List<Vector2>();
        static Color color = UnityEngine.Color.white;

        internal static Texture Target
        {
            get
            {
                if (RenderTexture.active != null) return RenderTexture.active;
                if (screen == null || screen.w != Screen.width || screen.h != Screen.height) screen = new Texture(Screen.width, Screen.height);
                return screen;
            }
        }
        /// <summary>
        /// PushMatrix, PopMatrix, LoadOrtho and TexCoord2 do nothing in this stub, so vertices are
        /// always read in 0..1 of the target and no texture is sampled. In Unity these calls set
        /// the matrices and texture coordinates used in drawing.
        /// </summary>
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) => quad.Clear();
        public static void End() => quad.Clear();
        public static void Color(Color c) => color = c;
        public static void TexCoord2(float x, float y) { }
        public static void Vertex3(float x, float y, float z)
        {
            quad.Add(new Vector2(x, y));
            if (quad.Count < 4) return;
            var t = Target;
            Func<float, int> px = v => Mathf.RoundToInt(v * t.w), py = v => Mathf.RoundToInt(v * t.h);
            t.Fill(px(quad.Min(v => v.x)), py(quad.Min(v => v.y)), px(quad.Max(v => v.x)), py(quad.Max(v => v.y)), color);
            quad.Clear();
        }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
            if (clearColor) Target.Fill(0, 0, int.MaxValue, int.MaxValue, backgroundColor);
        }
    }

    public static class GUI
    {
        public static Color color = UnityEngine.Color.white;
        public static int depth;
        public static void Label(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public struct SortingLayer
    {
        static readonly List<string> names = new List<string> { "Default" };

        public static int NameToID(string name)
        {
            int i = names.IndexOf(name);
            if (i < 0) { names.Add(name); i = names.Count - 1; }
            return i;
        }
        internal static string IDToName(int id) => id >= 0 && id < names.Count ? names[id] : "Default";
    }

    public class Renderer : Component
    {
        [NonSerialized] Material mat;
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";

        public int sortingLayerID { get => SortingLayer.NameToID(sortingLayerName); set => sortingLayerName = SortingLayer.IDToName(value); }
        public Material material { get => mat ??= new Material(); set => mat = value; }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return base.bounds;
                var b = sprite.bounds;
                var c = new[] { b.min, new Vector3(b.min.x, b.max.y), new Vector3(b.max.x, b.min.y), b.max }.Select(transform.TransformPoint).ToArray();
                var lo = new Vector3(c.Min(p => p.x), c.Min(p => p.y), c.Min(p => p.z));
                var hi = new Vector3(c.Max(p => p.x), c.Max(p => p.y), c.Max(p => p.z));
                return new Bounds((lo + hi) / 2, hi - lo);
            }
        }
    }

    // An orthographic camera: the screen (Screen.width x Screen.height pixels) shows 2 x orthographicSize world units
    // upright around the camera's position. Each frame it "renders": OnPostRender runs on its enabled scripts with
    // RenderTexture.active set to targetTexture.
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public RenderTexture targetTexture;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        public int pixelWidth => targetTexture != null ? targetTexture.w : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.h : Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;
        float UnitsPerPixel => 2 * orthographicSize / pixelHeight;

        /// <summary>
        /// This stub ignores the camera's rotation and scale and is always orthographic, unlike
        /// Unity's Camera, which can be perspective and maps points through its full transform.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (p.y - pixelHeight / 2f) * UnitsPerPixel, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (p.y - c.y) / UnitsPerPixel + pixelHeight / 2f, p.z - c.z);
        }
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));

        protected internal override void EngineUpdate()
        {
            var before = RenderTexture.active;
            RenderTexture.active = targetTexture;
            foreach (var mb in GetComponents<MonoBehaviour>().Where(Engine.IsLive)) Engine.Message(mb, "OnPostRender");
            RenderTexture.active = before;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}
