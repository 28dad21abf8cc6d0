using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using MidaVo.Core.Helpers;

namespace MidaVo.Droid.Screens.Operation
{
    /// <summary>
    /// Shows a generated document page in the app's browser screen (loading dialog, links, the
    /// page's script bridge and Back by SharedModel.CurrentView); with an e-mail address it hands
    /// the page to Android's send intent for that address. The caller sets the statics before
    /// starting it; url is the page's local file.
    /// </summary>
    [Activity(Label = "MidaVo.FrmBrowser")]
    public class FrmBrowserView : FullScreenBrowserView
    {
        public static bool isPreview;
        public static new string url = string.Empty;
        public static string email = string.Empty;
        public static string documentID = string.Empty;
        public static string entityID = string.Empty;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            FullScreenBrowserView.url = "file://" + url;
            base.OnCreate(savedInstanceState);

            if (!isPreview && !string.IsNullOrEmpty(email))
            {
                Intent send = new Intent(Intent.ActionSend);
                send.SetType("text/html");
                send.PutExtra(Intent.ExtraEmail, new[] { email });
                send.PutExtra(Intent.ExtraSubject, documentID);
                send.PutExtra(Intent.ExtraText, File.ReadAllText(url));
                StartActivity(Intent.CreateChooser(send, GeneralHelpers.translate("Enviar email")));
            }
        }
    }
}
