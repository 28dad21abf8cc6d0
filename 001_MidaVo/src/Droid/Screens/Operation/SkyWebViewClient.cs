/*
 * Keeps every link followed inside the WebView, and dismisses the loading dialog passed to its
 * constructor each time a page finishes. MyJSInterface is the object page scripts call. It splits
 * text commands on '>' between calls and '|' between name and parameter, then shows the parameter
 * as a short toast or as a message box with an empty title.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Webkit;
using Android.App;
using Android.Widget;

using MidaVo.Droid.Helpers;

using MidaVo.Core;
using MidaVo.Core.Model;
using MidaVo.Droid.Screens.Generic;

namespace MidaVo.Droid.Screens.Operation
{
	public class SkyWebViewClient : WebViewClient
	{
		ProgressDialog loadDialog;

		public SkyWebViewClient(ProgressDialog dialog) 
		{
			loadDialog = dialog;
		}

		public override bool ShouldOverrideUrlLoading(WebView view, String url)
		{
			// Loads the link in this same view and returns true, so the navigation is handled here
			// instead of by another app.
			view.LoadUrl(url);
			return true;
		}

		public override void OnPageFinished(WebView view, String url)
		{
			loadDialog.Dismiss();

			base.OnPageFinished(view, url);
		}
	}

	class MyJSInterface : Java.Lang.Object
	{
		private Context context;

		public MyJSInterface(Context context)
		{
			this.context = context;
		}

		[Android.Webkit.JavascriptInterface]
		[Java.Interop.Export()]
		public void RunFunction(string Function, string FunctionParameters)
		{
			// Only the text before the first '|' selects the action. #INFO_MSG and INFO_MSG both
			// show a short toast, WARNING_MSG and ALERT_MSG both show a message box, and any other
			// name is ignored.
			switch (Function.Split('|')[0])
			{
				case "#INFO_MSG":
					Toast.MakeText(context, FunctionParameters, ToastLength.Short).Show();
					break;
				case "INFO_MSG":
					Toast.MakeText(context, FunctionParameters, ToastLength.Short).Show();
					break;
				case "WARNING_MSG":
					ErrorHandler.MsgBox(context, FunctionParameters, "");
					break;
				case "ALERT_MSG":
					ErrorHandler.MsgBox(context, FunctionParameters, "");
					break;
				default:
					//Código Java não é reconhecido
					break;
			}
		}

		[Android.Webkit.JavascriptInterface]
		[Java.Interop.Export()]
		public void RunFunctions(string Functions)
		{
			// Example: "INFO_MSG|Saved>ALERT_MSG|Check" shows a toast "Saved" and then a box
			// "Check". Only the text between the first and second '|' is passed on, so "X|a|b"
			// passes "a", and a call with no '|' gets an empty parameter.
			if (Functions.Contains(">")) //Multiple function calls
			{
				List<string> listJavaFunctionsCalls = Functions.Split('>').ToList();
				foreach (string javaFunctionCall in listJavaFunctionsCalls)
				{
					if (javaFunctionCall.Contains("|"))
						RunFunction(javaFunctionCall.Split('|')[0], javaFunctionCall.Split('|')[1]);
					else
						RunFunction(javaFunctionCall, "");
				}
			}
			else //Single function call
			{
				if (Functions.Contains("|"))
					RunFunction(Functions.Split('|')[0], Functions.Split('|')[1]);
				else
					RunFunction(Functions, "");
			}
		}
	}
}
