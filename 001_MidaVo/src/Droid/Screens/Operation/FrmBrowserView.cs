using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using MidaVo.Core.Helpers;

namespace MidaVo.Droid.Screens.Operation
{
    /// <summary>
    /// Shows a generated document page; with an e-mail address it hands the page to Android's
    /// send intent for that address. The caller sets the statics before starting it.
    /// </summary>
    [Activity(Label = "MidaVo.FrmBrowser")]
    public class FrmBrowserView : Activity
    {
        public static bool isPreview;
        public static string url = string.Empty;
        public static string email = string.Empty;
        public static string documentID = string.Empty;
        public static string entityID = string.Empty;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.fullscreenbrowser);

            WebView webView = FindViewById<WebView>(Resource.Id.webView1);
            webView.Settings.JavaScriptEnabled = true;
            webView.LoadUrl(url);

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
