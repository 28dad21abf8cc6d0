using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace MidaVo.Droid.Helpers
{
    /// <summary>
    /// Loads list and menu icons in the background and keeps them in memory.
    /// </summary>
    public static class ImageLoader
    {
        static readonly Dictionary<string, Drawable> cache = new Dictionary<string, Drawable>();
        static readonly HashSet<string> pending = new HashSet<string>();

        /// <summary>
        /// The image when it is already loaded; otherwise null, and notify hears of it once the
        /// file has been read.
        /// </summary>
        public static Drawable DefaultRequestImage(Uri uri, IImageUpdated notify)
        {
            string key = uri.ToString();
            lock (cache)
            {
                if (cache.TryGetValue(key, out Drawable image)) return image;
                if (!pending.Add(key)) return null;
            }
            Task.Run(() =>
            {
                Bitmap bitmap = BitmapFactory.DecodeFile(uri.LocalPath);
                lock (cache)
                {
                    pending.Remove(key);
                    if (bitmap == null) return;
                    cache[key] = new BitmapDrawable(bitmap);
                }
                notify?.UpdatedImage(uri);
            });
            return null;
        }

        public static void Purge()
        {
            lock (cache)
            {
                cache.Clear();
                pending.Clear();
            }
        }
    }
}
