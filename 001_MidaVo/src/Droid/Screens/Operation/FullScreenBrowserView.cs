/*
 * Shows one web page full screen, loading the address held in the static url with JavaScript on
 * and form data saved. A progress dialog opens before loading and is handed to SkyWebViewClient,
 * which dismisses it when a page finishes, while MyJSInterface lets page scripts show toasts or
 * message boxes. The back key picks the next activity from SharedModel.CurrentView, finishes this
 * one, disposes the WebView and runs the shared garbage collection.
 */
using System;

using Android.App;
using Android.OS;
using Android.Webkit;

using MidaVo.Droid.Helpers;

using MidaVo.Core.Model;

namespace MidaVo.Droid.Screens.Operation
{
	using Core = global::MidaVo.Core;

	[Activity(Label = "MidaVo.FullScreenBrowser")]
	public class FullScreenBrowserView : Activity
	{
		WebView webView;

		ProgressDialog progressDialog;

		/// <summary>
		/// Address loaded in OnCreate. It is static, so the caller assigns it before starting the
		/// activity, and it keeps that value for later openings.
		/// </summary>
		public static string url = string.Empty;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// The theme is applied before SetContentView so the inflated layout uses it. Any other
			// skin keeps the activity's default theme.
			if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
				SetTheme(Resource.Style.AppTheme_Light);
			else if (SharedModel.skinEnum == SharedModel.SkinEnum.blackgold)
				SetTheme(Resource.Style.FullScreenTheme_Black);

			this.RequestedOrientation = AndroidHelpers.GetScreenOrentation(this);

			SetContentView(Resource.Layout.fullscreenbrowser);

			webView = FindViewById<WebView>(Resource.Id.webView1);

			progressDialog = new ProgressDialog(this);
			progressDialog.SetTitle(Core.Helpers.GeneralHelpers.translate("Carregar página web", "", "", "", "", false));
			progressDialog.SetMessage(Core.Helpers.GeneralHelpers.translate("A carregar a página web. Aguarde...", "", "", "", "", false));
			progressDialog.Show();

			webView.Settings.JavaScriptEnabled = true;
			webView.Settings.LoadWithOverviewMode = false;
			webView.Settings.SaveFormData = true;
			// Page scripts reach MyJSInterface through the global object named Android.
			webView.AddJavascriptInterface(new MyJSInterface(this), "Android");

			webView.LoadUrl(url);

			//Eventos (OverrideUrlLoading Page Intercepted and OnPageFinished to dismiss loadDialog) 
			webView.SetWebViewClient(new SkyWebViewClient(progressDialog));
		}

		/// <summary>
		/// Replaces the default back behaviour. DOCUMENT clears the marker, starts a fresh document
		/// and line for the current type and entity, and opens the tab view. PREVIEWTEMPDOC leaves
		/// the marker as it is and reopens the document operation screen. ENTITY clears the marker
		/// and opens the tab view. Any other value clears MainView.FunctionParameters and opens the
		/// main view.
		/// </summary>
		public override void OnBackPressed()
		{
			if (SharedModel.CurrentView.Equals("DOCUMENT"))
			{
				SharedModel.CurrentView = string.Empty;

				SharedModel.currentDocument = new DocumentModel(SharedModel.currentDocumentType, SharedModel.currentEntity);
				SharedModel.currentDocumentLine = new DocumentLineModel();

				webView.ClearCache(false);
				webView.DestroyDrawingCache();
				base.StartActivity(typeof(Generic.GenericTabView));
				Finish();
			}
			else if (SharedModel.CurrentView.Equals("PREVIEWTEMPDOC"))
			{
				webView.ClearCache(false);
				webView.DestroyDrawingCache();
				base.StartActivity(typeof(DocumentOperationView));
				Finish();
			}
			else if (SharedModel.CurrentView.Equals("ENTITY"))
			{
				SharedModel.CurrentView = string.Empty;

				webView.ClearCache(false);
				webView.DestroyDrawingCache();
				base.StartActivity(typeof(Generic.GenericTabView));
				Finish();
			}
			else
			{
				Main.MainView.FunctionParameters = string.Empty;

				webView.ClearCache(false);
				webView.DestroyDrawingCache();
				base.StartActivity(typeof(Main.MainView));
				Finish();
			}

			//Dispose object
			webView.Dispose();

			//Execute a limpeza do Garbage Collector
			SharedModel.GC_Collect();
		}
	}
}
