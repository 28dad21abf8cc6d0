// Stand-in for Android (Xamarin's Mono.Android): colours, bitmaps, canvas and fonts. Bitmaps
// are System.Drawing bitmaps, so a decoded file or a compressed PNG is a real image.
using System;
using System.IO;
using SD = System.Drawing;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff); }
        public Color(int argb) { this.argb = argb; }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
        public int ToArgb() => argb;

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        public static Color Transparent => new Color(0, 0, 0, 0);
        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Red => new Color(255, 0, 0);
        public static Color Blue => new Color(0, 0, 255);
        public static Color Yellow => new Color(255, 255, 0);
        public static Color LightGreen => new Color(144, 238, 144);
        public static Color Green => new Color(0, 128, 0);
        public static Color Gray => new Color(128, 128, 128);

        public override string ToString() => "Color [A=" + A + ", R=" + R + ", G=" + G + ", B=" + B + "]";
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => argb;
        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        internal SD.Color ToDrawing() => SD.Color.FromArgb(argb);
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        internal readonly SD.Bitmap Image;

        internal Bitmap(SD.Bitmap image) { Image = image; }

        public int Width => Image.Width;
        public int Height => Image.Height;

        /// <summary>
        /// The config is ignored and every bitmap is 32-bit ARGB; Android honours the requested
        /// config.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(new SD.Bitmap(width, height, SD.Imaging.PixelFormat.Format32bppArgb));

        public int GetPixel(int x, int y) => Image.GetPixel(x, y).ToArgb();

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // The quality is ignored and Webp is saved as JPEG; Android applies the quality to
            // JPEG and WEBP and writes real WEBP.
            Image.Save(stream, format == CompressFormat.Png ? SD.Imaging.ImageFormat.Png : SD.Imaging.ImageFormat.Jpeg);
            return true;
        }

        /// <summary>
        /// Disposing releases nothing here, so the System.Drawing image stays alive; Xamarin's
        /// Dispose lets go of the Java bitmap.
        /// </summary>
        protected override void Dispose(bool disposing) { }

        public sealed class Config : Java.Lang.Object
        {
            Config() { }
            public static readonly Config Argb8888 = new Config();
        }

        public enum CompressFormat { Jpeg = 0, Png = 1, Webp = 2 }
    }

    public static class BitmapFactory
    {
        /// <summary>The decoded image, or null when the file is missing or not an image.</summary>
        public static Bitmap DecodeFile(string pathName)
        {
            try
            {
                if (!File.Exists(pathName)) return null;
                using (var stream = File.OpenRead(pathName)) return DecodeStream(stream);
            }
            catch (Exception) { return null; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            using (var stream = new MemoryStream(data, offset, length)) return DecodeStream(stream);
        }

        public static Bitmap DecodeStream(Stream stream)
        {
            try
            {
                using (var image = SD.Image.FromStream(stream)) return new Bitmap(new SD.Bitmap(image));
            }
            catch (Exception) { return null; }
        }
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; } = Color.Black;
        /// <summary>
        /// The default stroke width is 1, where Android's Paint starts at 0, which means a
        /// hairline.
        /// </summary>
        public float StrokeWidth { get; set; } = 1f;
        public bool AntiAlias { get; set; }
    }

    /// <summary>Draws on a bitmap.</summary>
    public class Canvas : Java.Lang.Object
    {
        readonly SD.Graphics graphics;

        public Canvas(Bitmap bitmap) { graphics = SD.Graphics.FromImage(bitmap.Image); }

        public void DrawColor(Color color) { graphics.Clear(color.ToDrawing()); }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
            // AntiAlias is never read, so lines use the Graphics object's default smoothing,
            // whereas Android honours the paint's flag.
            using (var pen = new SD.Pen(paint.Color.ToDrawing(), paint.StrokeWidth)) graphics.DrawLine(pen, startX, startY, stopX, stopY);
        }

        protected override void Dispose(bool disposing) { graphics.Dispose(); }
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public sealed class Typeface : Java.Lang.Object
    {
        Typeface(string family, TypefaceStyle style) { Family = family; Style = style; }
        public string Family { get; }
        public TypefaceStyle Style { get; }
        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        public static readonly Typeface Default = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface DefaultBold = new Typeface("sans-serif", TypefaceStyle.Bold);
        public static readonly Typeface SansSerif = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface Serif = new Typeface("serif", TypefaceStyle.Normal);
        public static readonly Typeface Monospace = new Typeface("monospace", TypefaceStyle.Normal);

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Family ?? "sans-serif", style);
        public override string ToString() => Family + (Style == TypefaceStyle.Normal ? "" : " " + Style);
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable() { }
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public BitmapDrawable(Stream stream) { Bitmap = BitmapFactory.DecodeStream(stream); }
        public Bitmap Bitmap { get; }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; }
    }
}
