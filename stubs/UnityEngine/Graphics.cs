// A plain stand-in for the Unity engine, not the engine itself: textures, sprites, colours, gradients
// and inspector attributes. Own code. There is no renderer, so a texture's pixels are blank; its PNG
// is encoded by the StbImageWriteSharp package.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { RGB24, ARGB32 }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat = TextureFormat.ARGB32, bool mipChain = true)
        {
            this.width = width;
            this.height = height;
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(new byte[width * height * 4], width, height, ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }
    }

    public class Sprite : Object
    {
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

        public static Color white => new Color(1, 1, 1);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];

        /// <summary>Blends the two keys around time; before the first key or after the last, that key's colour.</summary>
        public Color Evaluate(float time)
        {
            int i = Array.FindIndex(colorKeys, k => k.time >= time);
            if (i <= 0)
            {
                return colorKeys[i < 0 ? colorKeys.Length - 1 : 0].color;
            }
            GradientColorKey from = colorKeys[i - 1], to = colorKeys[i];
            float t = (time - from.time) / (to.time - from.time);
            return new Color(from.color.r + (to.color.r - from.color.r) * t, from.color.g + (to.color.g - from.color.g) * t,
                from.color.b + (to.color.b - from.color.b) * t, from.color.a + (to.color.a - from.color.a) * t);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
