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
        static readonly Dictionary<string, List<IImageUpdated>> pending = new Dictionary<string, List<IImageUpdated>>();

        /// <summary>
        /// The image when it is already loaded; otherwise null, and notify hears of it once the
        /// file has been read, as does every other caller that asked for the same file meanwhile.
        /// </summary>
        public static Drawable DefaultRequestImage(Uri uri, IImageUpdated notify)
        {
            string key = uri.ToString();
            List<IImageUpdated> waiting;
            lock (cache)
            {
                if (cache.TryGetValue(key, out Drawable image)) return image;
                bool loading = pending.TryGetValue(key, out waiting);
                if (!loading) pending[key] = waiting = new List<IImageUpdated>();
                waiting.Add(notify);
                if (loading) return null;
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
                foreach (IImageUpdated waiter in waiting) waiter?.UpdatedImage(uri);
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
