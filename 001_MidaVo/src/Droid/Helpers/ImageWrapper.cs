using System;
using Android.App;
using Android.Widget;

namespace MidaVo.Droid.Helpers
{
    /// <summary>
    /// Puts a loaded image into its view, unless the view has been reused for another image.
    /// </summary>
    public class ImageWrapper : IImageUpdated
    {
        readonly ImageView imageView;
        readonly Activity context;

        public ImageWrapper(ImageView imageView, Activity context)
        {
            this.imageView = imageView;
            this.context = context;
        }

        public void UpdatedImage(Uri uri)
        {
            if (imageView.Tag?.ToString() != uri.ToString()) return;
            context.RunOnUiThread(() => imageView.SetImageDrawable(ImageLoader.DefaultRequestImage(uri, null)));
        }
    }
}
