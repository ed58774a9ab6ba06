// Stand-in for Unity's Texture2D (Unity is not here): keeps its size and pixels; LoadImage reads a PNG's size.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Keeps size and pixels in memory; LoadImage only reads width and height from a PNG header,
    /// leaving GetPixels default colours and rejecting JPG, unlike Unity, which decodes PNG or JPG
    /// pixels; Apply does nothing.
    /// </summary>
    public class Texture2D : Texture
    {
        private Color[] m_Pixels;

        public TextureFormat format;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.ARGB32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
        }

        public Color[] GetPixels()
        {
            int count = Math.Max(0, width) * Math.Max(0, height);
            if (m_Pixels == null || m_Pixels.Length != count)
            {
                m_Pixels = new Color[count];
            }
            return (Color[])m_Pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null)
            {
                throw new ArgumentNullException(nameof(colors));
            }
            if (colors.Length < width * height)
            {
                throw new ArgumentException("Array size must be at least width*height");
            }
            m_Pixels = (Color[])colors.Clone();
        }

        public void Apply()
        {
        }

        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24)
            {
                return false;
            }
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            for (int i = 0; i < signature.Length; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }
            if (data[12] != (byte)'I' || data[13] != (byte)'H' || data[14] != (byte)'D' || data[15] != (byte)'R')
            {
                return false;
            }
            width = ReadBigEndian(data, 16);
            height = ReadBigEndian(data, 20);
            m_Pixels = null;
            return true;
        }

        private static int ReadBigEndian(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }
    }
}
