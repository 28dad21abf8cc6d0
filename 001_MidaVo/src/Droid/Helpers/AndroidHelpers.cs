using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using MidaVo.Core.Model;

namespace MidaVo.Droid.Helpers
{
    /// <summary>
    /// Android UI helpers shared by the screens.
    /// </summary>
    public static class AndroidHelpers
    {
        public enum PrintErrorEnum { DeviceNotFound, DeviceNotConnected, PrintError }

        /// <summary>
        /// Scale of the screens' design pixels (a 92 pixel navigation bar is 92 * Zoom high).
        /// </summary>
        public static float Zoom = 1f;

        /// <summary>
        /// The screen density bucket; it names the skin image folder.
        /// </summary>
        public static string DrawableResolution = "xhdpi";

        /// <summary>
        /// A skin or form colour written "R;G;B" (or "A;R;G;B") in decimal.
        /// </summary>
        public static Color ConvertStringToColor(string color)
        {
            string[] parts = color.Split(';');
            if (parts.Length == 4)
                return new Color(int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]), int.Parse(parts[0]));
            return new Color(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
        }

        /// <summary>
        /// The orientation the parameter ANDROID_SCREEN_ORIENTATION asks for; any other value
        /// follows the sensor.
        /// </summary>
        public static ScreenOrientation GetScreenOrentation(Activity activity)
        {
            switch (SharedModel.GetAppParameter("ANDROID_SCREEN_ORIENTATION").StringValue)
            {
                case "PORTRAIT":
                    return ScreenOrientation.Portrait;
                case "LANDSCAPE":
                    return ScreenOrientation.Landscape;
                default:
                    return ScreenOrientation.Sensor;
            }
        }

        /// <summary>
        /// Shows the picture file in the view on a transparent background.
        /// </summary>
        public static void SetImageBackgroud(ref ImageView view, string pngPath)
        {
            view.SetBackgroundColor(Color.Transparent);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(pngPath))
            {
                view.SetImageBitmap(bitmap);
            }
        }
    }
}
