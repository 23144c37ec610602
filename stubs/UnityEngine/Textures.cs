// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    /// <summary>Base of textures: size and sampling settings.</summary>
    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width
        {
            get { return m_Width; }
            set { throw new NotSupportedException("Texture.width can not be set here."); }
        }

        public virtual int height
        {
            get { return m_Height; }
            set { throw new NotSupportedException("Texture.height can not be set here."); }
        }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
        public int anisoLevel { get; set; } = 1;
    }

    /// <summary>A texture with a real pixel array (row 0 at the bottom, as Unity's).</summary>
    public class Texture2D : Texture
    {
        private Color[] m_Pixels;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// mipChain is ignored and no mip levels are kept, whereas Unity builds a mip chain for the
        /// texture when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            if (width <= 0 || height <= 0)
            {
                throw new ArgumentException("Texture dimensions must be positive.");
            }
            m_Width = width;
            m_Height = height;
            format = textureFormat;
            m_Pixels = new Color[width * height];
            Engine.RegisterObject(this);
        }

        public TextureFormat format { get; private set; }

        /// <summary>Counts Apply calls (the stand-in keeps no separate GPU copy).</summary>
        public int appliedCount { get; private set; }

        private int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Clamp)
            {
                x = Mathf.Clamp(x, 0, m_Width - 1);
                y = Mathf.Clamp(y, 0, m_Height - 1);
            }
            else
            {
                x = ((x % m_Width) + m_Width) % m_Width;
                y = ((y % m_Height) + m_Height) % m_Height;
            }
            return y * m_Width + x;
        }

        public void SetPixel(int x, int y, Color color)
        {
            // Coordinates outside the texture are silently dropped here; Unity's SetPixel instead
            // clamps or repeats them according to wrapMode.
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height)
            {
                return;
            }
            m_Pixels[y * m_Width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return m_Pixels[Index(x, y)];
        }

        public Color GetPixelBilinear(float u, float v)
        {
            // Picks the single nearest pixel without blending, unlike Unity, which interpolates
            // between neighbouring pixels; for example u = 0.5 on a width of 4 simply reads column
            // 2.
            return GetPixel((int)Math.Floor(u * m_Width), (int)Math.Floor(v * m_Height));
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != m_Pixels.Length)
            {
                throw new ArgumentException("Array size must be at least width*height");
            }
            Array.Copy(colors, m_Pixels, m_Pixels.Length);
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
            {
                for (int i = 0; i < blockWidth; i++)
                {
                    SetPixel(x + i, y + j, colors[j * blockWidth + i]);
                }
            }
        }

        public Color[] GetPixels()
        {
            return (Color[])m_Pixels.Clone();
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length != m_Pixels.Length)
            {
                throw new ArgumentException("Array size must be at least width*height");
            }
            for (int i = 0; i < colors.Length; i++)
            {
                m_Pixels[i] = colors[i];
            }
        }

        public Color32[] GetPixels32()
        {
            Color32[] result = new Color32[m_Pixels.Length];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = m_Pixels[i];
            }
            return result;
        }

        public void Apply()
        {
            appliedCount++;
        }

        public void Apply(bool updateMipmaps)
        {
            Apply();
        }

        /// <summary>
        /// makeNoLongerReadable is ignored, so the pixels stay readable; in Unity, passing true
        /// frees the CPU copy and later pixel reads fail.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
        {
            Apply();
        }

        public bool Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
            return true;
        }

        internal void Fill(Color color)
        {
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                m_Pixels[i] = color;
            }
        }

        /// <summary>A real PNG (8-bit RGBA, zlib-compressed), top row first as PNG wants.</summary>
        public byte[] EncodeToPNG()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                byte[] header = new byte[13];
                WriteBigEndian(header, 0, (uint)m_Width);
                WriteBigEndian(header, 4, (uint)m_Height);
                header[8] = 8;
                header[9] = 6;
                WriteChunk(ms, "IHDR", header);
                byte[] raw = new byte[(m_Width * 4 + 1) * m_Height];
                int p = 0;
                for (int row = m_Height - 1; row >= 0; row--)
                {
                    raw[p++] = 0;
                    for (int x = 0; x < m_Width; x++)
                    {
                        Color32 c = m_Pixels[row * m_Width + x];
                        raw[p++] = c.r;
                        raw[p++] = c.g;
                        raw[p++] = c.b;
                        raw[p++] = c.a;
                    }
                }
                byte[] compressed;
                using (MemoryStream zs = new MemoryStream())
                {
                    using (ZLibStream z = new ZLibStream(zs, CompressionLevel.Optimal, true))
                    {
                        z.Write(raw, 0, raw.Length);
                    }
                    compressed = zs.ToArray();
                }
                WriteChunk(ms, "IDAT", compressed);
                WriteChunk(ms, "IEND", new byte[0]);
                return ms.ToArray();
            }
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4];
            WriteBigEndian(len, 0, (uint)data.Length);
            s.Write(len, 0, 4);
            byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(typeBytes, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = Crc(typeBytes, 0xFFFFFFFFu);
            crc = Crc(data, crc) ^ 0xFFFFFFFFu;
            byte[] crcBytes = new byte[4];
            WriteBigEndian(crcBytes, 0, crc);
            s.Write(crcBytes, 0, 4);
        }

        private static uint Crc(byte[] data, uint crc)
        {
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
            }
            return crc;
        }

        public static Texture2D whiteTexture
        {
            get
            {
                // Each read builds and registers a new 4x4 texture, while Unity returns one shared
                // built-in texture every time.
                Texture2D t = new Texture2D(4, 4);
                t.Fill(Color.white);
                t.name = "UnityWhite";
                return t;
            }
        }

        public static Texture2D blackTexture
        {
            get
            {
                Texture2D t = new Texture2D(4, 4);
                t.Fill(Color.black);
                t.name = "UnityBlack";
                return t;
            }
        }
    }

    /// <summary>A 3D texture (only its size here).</summary>
    public sealed class Texture3D : Texture
    {
        public Texture3D(int width, int height, int depth, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
        }

        public int depth { get; private set; }
    }

    /// <summary>A sprite: a rectangle of a texture.</summary>
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot argument is ignored here, whereas Unity stores it on the sprite.
            Sprite s = new Sprite();
            s.texture = texture;
            s.rect = rect;
            return s;
        }
    }
}
