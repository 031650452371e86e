// Stand-in for the engine: the components the scripts use, with no renderer, sound or physics
// behind them.
using System;
using System.Linq;
using SkiaSharp;

namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main =>
            Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == "MainCamera" && g.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
    }

    public class AudioClip : Object
    {
    }

    // Plays nothing: while playing, timeSamples counts on at 44100 a second.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public int timeSamples;
        public bool isPlaying { get; private set; }
        float loudness = 1;

        public float volume
        {
            get => loudness;
            set => loudness = Mathf.Clamp01(value);
        }

        public void Play() => isPlaying = true;
    }

    public enum ForceMode
    {
        VelocityChange
    }

    // No physics engine: a force changes the velocity and nothing moves the body.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class Animator : Component
    {
        public string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    public class LineRenderer : Component
    {
    }

    public enum TextureFormat
    {
        RGB24
    }

    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }
        Color[] pixels;
        // host side: what is shown, the pixels at the last Apply.
        public Color[] shown;

        public Texture2D(int width, int height)
        {
            (this.width, this.height) = (width, height);
            pixels = new Color[width * height];
            shown = new Color[width * height];
        }

        /// <summary>
        /// The format and mipChain are ignored, so every pixel keeps a full float Color with its
        /// alpha and there are no mipmaps, unlike Unity, where RGB24 stores no alpha and mipChain
        /// adds mip levels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        // Outside the texture the coordinates wrap.
        int At(int x, int y) => ((y % height + height) % height) * width + (x % width + width) % width;

        public void SetPixel(int x, int y, Color color) => pixels[At(x, y)] = color;

        public Color GetPixel(int x, int y) => pixels[At(x, y)];

        public void Apply() => shown = (Color[])pixels.Clone();

        // No renderer: the screen read is blank.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int y = 0; y < source.height; y++)
            {
                for (int x = 0; x < source.width; x++)
                {
                    SetPixel(destX + x, destY + y, new Color(0, 0, 0, 1));
                }
            }
        }

        public byte[] EncodeToPNG()
        {
            using var bitmap = new SKBitmap(width, height, SKColorType.Rgba8888, SKAlphaType.Unpremul);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[At(x, y)];
                    bitmap.SetPixel(x, height - 1 - y, new SKColor(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a)));
                }
            }
            using var data = bitmap.Encode(SKEncodedImageFormat.Png, 100);
            return data.ToArray();
        }

        static byte Byte(float component) => (byte)Math.Round(Mathf.Clamp01(component) * 255);

        /// <summary>
        /// The body is empty, so the pixels stay as they are, unlike Unity, which compresses the
        /// texture's pixel data.
        /// </summary>
        public void Compress(bool highQuality)
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// The rect and pivot are ignored and the name is set to "drawing", unlike Unity, where the
        /// sprite covers only the given rect around that pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = "drawing" };
    }
}

namespace UnityEngine.AI
{
    // No navigation: the destination and the stop are held as the script sets them.
    public class NavMeshAgent : Component
    {
        public Vector3 destination;
        public bool isStopped;
    }
}
