/*
 * An Android screen that captures a customer signature for a document and then either opens an
 * HTML rendering of that document or returns to the generic tab list. Static fields carry the
 * document identity and the email options into the activity, and they must hold values before the
 * next button is pressed. OnCreate applies the skin theme and orientation, overlays a navigation
 * bar and styles the signature pad. The next button saves the pad as a PNG and then picks a route.
 * Routes that end at the list reset the shared document state first.
 */
using System;
using System.IO;
using System.Linq;
using System.Data.Common;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Text;
using Android.Content.Res;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using SignaturePad;
using MidaVo.Core.Model;
using MidaVo.Core.Helpers;
using MidaVo.Core.Core.Helpers;
using MidaVo.Droid.Helpers;

namespace MidaVo.Droid.Screens.Operation
{
	[Activity (Label = "MidaVo.SignatureView")]			
	public class SignatureView : Activity
	{
		/// <summary>
		/// When true, the next button takes the email route; when false it goes straight back to
		/// the list.
		/// </summary>
		public static bool ForceToSendEmail = false;
		/// <summary>
		/// Handed to FrmBrowserView.email when the HTML screen is opened.
		/// </summary>
		public static string emailTo = string.Empty;

		/// <summary>
		/// Keys the SQL lookup, the PNG name and the HTML output name, with "/" replaced by "_";
		/// for example "FT A/15" gives "FT A_15.png".
		/// </summary>
		public static string documentID = string.Empty;
		public static string documentTypeID = string.Empty;
		/// <summary>
		/// Checked only when ForceToSendEmail is true; if it is false, an error is shown and the
		/// list is opened instead.
		/// </summary>
		public static bool documentTypeAllowSendEmail = false;


		/// <summary>
		/// Content table from the DocumentConfirm layout, moved down below the navigation bar in
		/// OnCreate.
		/// </summary>
		TableLayout operationLayout;
		ImageButton btnNavBack;
		ImageButton btnNavNext;
		TextView txtTitle;

		SignaturePadView signature;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			// The theme is set before SetContentView so the inflated views use it; skins other
			// than these two keep the activity's default theme.
			if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
			{
				this.SetTheme(Resource.Style.MyStyleBlueTheme);
			}
			else if (SharedModel.skinEnum == SharedModel.SkinEnum.tiffany)
			{
				this.SetTheme(Resource.Style.MyStyleWoodTheme);
			}
			
			// Any value other than the three listed, including an empty one, falls back to sensor
			// orientation.
			string androidScreenOrientation = SharedModel.GetAppParameter("ANDROID_SCREEN_ORIENTATION").StringValue;
			
			switch (androidScreenOrientation) {
				case "SENSOR":
					this.RequestedOrientation = ScreenOrientation.Sensor;
					break;
				case "PORTRAIT":
					this.RequestedOrientation = ScreenOrientation.Portrait;
					break;
				case "LANDSCAPE":
					this.RequestedOrientation = ScreenOrientation.Landscape;
					break;
				default:
					this.RequestedOrientation = ScreenOrientation.Sensor;
					break;
			}
			
			this.SetContentView(Resource.Layout.DocumentConfirm);
			
			operationLayout = FindViewById<TableLayout>(Resource.Id.tableLayout1);
			
			DisplayMetrics ScreenResolution = Resources.DisplayMetrics;
			
			TableLayout tableLayout = new TableLayout(this);
			// The bar is 92 units high, scaled by Zoom; with Zoom 1.5 it is 138 px.
			var tableLayoutParams = new ViewGroup.LayoutParams (ScreenResolution.WidthPixels, (int)(AndroidHelpers.Zoom * 92));
			tableLayout.SetBackgroundColor(Android.Graphics.Color.Transparent);
			tableLayout.SetPadding(0, 0, 0, 0);

			// Each skin image is decoded from the skin images folder by file name.
			using (Bitmap bmap1 = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/NavigationBar.png")) {
				Drawable bgImage = new BitmapDrawable(bmap1);
				tableLayout.SetBackgroundDrawable(bgImage);
				bgImage.Dispose();
				bmap1.Dispose();
			}
			
			TableRow tableMainRow = new TableRow(this);
			tableMainRow.SetBackgroundColor(Android.Graphics.Color.Transparent);
			tableMainRow.LayoutParameters = new TableRow.LayoutParams(ScreenResolution.WidthPixels, (int)(AndroidHelpers.Zoom * 92)); 
			tableMainRow.LayoutParameters = new TableRow.LayoutParams(ScreenResolution.WidthPixels, (int)(AndroidHelpers.Zoom * 92));
			tableMainRow.SetPadding(0, 0, 0, 0);
			
			btnNavBack = new ImageButton(this);
			btnNavBack.SetBackgroundColor(Android.Graphics.Color.Transparent);
			using (Bitmap bmap1 = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavBack.png")) {
				Drawable bgImage = new BitmapDrawable(bmap1);
				btnNavBack.SetBackgroundDrawable(bgImage);
				bgImage.Dispose();
				bmap1.Dispose();
			}
			
			btnNavNext = new ImageButton(this);
			btnNavNext.SetBackgroundColor(Android.Graphics.Color.Transparent);
			using (Bitmap bmap1 = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavNext.png")) {
				Drawable bgImage = new BitmapDrawable(bmap1);
				btnNavNext.SetBackgroundDrawable(bgImage);
				bgImage.Dispose();
				bmap1.Dispose();
			}

			
			txtTitle = new TextView(this);
			// The title's x and y offsets are scaled by the same Zoom as the bar.
			txtTitle.SetX (4 * AndroidHelpers.Zoom);
			txtTitle.SetY(40 * AndroidHelpers.Zoom);
			txtTitle.Text = GeneralHelpers.translate ("assinatura cliente", "", "", "", "", false);
			txtTitle.SetTextSize (ComplexUnitType.Px, 24 * AndroidHelpers.Zoom);
			txtTitle.SetTextColor (AndroidHelpers.ConvertStringToColor (SharedModel.skin.NavLblForeColor));
			txtTitle.SetBackgroundColor (Android.Graphics.Color.Transparent);
			txtTitle.SetSingleLine (true);
			
			btnNavBack.SetX (8 * AndroidHelpers.Zoom);
			btnNavBack.SetY (0 * AndroidHelpers.Zoom);
			
			btnNavNext.SetX (4 * AndroidHelpers.Zoom);
			btnNavNext.SetY (0 * AndroidHelpers.Zoom);
			
			
			// The title width leaves room for the buttons: 204 = 108 + 92 + 4. On a 1080 px screen
			// with Zoom 1, the title gets 876 px.
			tableMainRow.AddView(txtTitle, new TableRow.LayoutParams((int)(ScreenResolution.WidthPixels - (204 * AndroidHelpers.Zoom)), (int)(AndroidHelpers.Zoom * 92)));
			// Only the next button gets a handler. With OnBackPressed left empty, next is the only
			// way off this screen.
			btnNavNext.Click += btnNavNext_Click;
			tableMainRow.AddView(btnNavBack, new TableRow.LayoutParams( (int)(AndroidHelpers.Zoom * 108),(int)(AndroidHelpers.Zoom * 92)));
			tableMainRow.AddView(btnNavNext, new TableRow.LayoutParams( (int)(AndroidHelpers.Zoom * 92),(int)(AndroidHelpers.Zoom * 92)));
			
			
			tableLayout.AddView(tableMainRow);
			// AddContentView lays the bar over the content from SetContentView. The content table
			// is then shifted down by the bar height and sized to the rest of the screen, for
			// example 1920 - 92 = 1828 px.
			AddContentView(tableLayout, tableLayoutParams);		
			operationLayout.SetX(0);
			operationLayout.SetY(tableLayout.LayoutParameters.Height);
			operationLayout.LayoutParameters = new TableLayout.LayoutParams (ScreenResolution.WidthPixels, ScreenResolution.HeightPixels - tableLayout.LayoutParameters.Height);
			tableLayout.Dispose();

			signature = FindViewById<SignaturePadView> (Resource.Id.signaturePad);
			signature.Caption.Text = GeneralHelpers.translate ("assinatura cliente", "", "", "", "", false);
			signature.Caption.SetTextColor (Color.Black);
			signature.Caption.SetTextSize (Android.Util.ComplexUnitType.Sp, 16.0f);
			// A single space leaves the prompt line visually empty.
			signature.SignaturePrompt.Text = " ";
			signature.SignaturePrompt.SetTextColor (Color.Black);
			signature.SignaturePrompt.SetTypeface (Typeface.SansSerif, TypefaceStyle.Normal);
			signature.SignaturePrompt.SetTextSize (Android.Util.ComplexUnitType.Sp, 18.0f);
			signature.BackgroundColor = Color.Rgb (251, 251, 251);
			signature.StrokeColor = Color.Black;

			// The pad's own clear label is hidden; btnDelSignature below clears the pad instead.
			signature.ClearLabel.Visibility = ViewStates.Gone;
			signature.ClearLabel.Text = "";
			
			var localLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			localLayoutParams.AddRule(LayoutRules.CenterInParent);
			// These margins are raw pixels and are not scaled by Zoom.
			localLayoutParams.SetMargins(20, 20, 20, 20);
			signature.BackgroundImageView.LayoutParameters = localLayoutParams;
			
			var caption = signature.Caption;
			caption.SetPadding(caption.PaddingLeft, 1, caption.PaddingRight, 25);
			
			ImageButton btnDelSignature = FindViewById<ImageButton> (Resource.Id.btnDelSignature);
			btnDelSignature.SetBackgroundColor (Color.Transparent);
			using (Bitmap bmap1 = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/BUTTONS/btnCalDel.png")){
				btnDelSignature.SetImageBitmap (bmap1);
				bmap1.Dispose();
			}
			// Clearing empties the pad, so a later save sees IsBlank and writes nothing.
			btnDelSignature.Click += (object sender, EventArgs e) => {
				signature.Clear();
			};
		}
		
		/// <summary>
		/// Writes the signature as CapturedSignatures/&lt;documentID&gt;.png, replacing any earlier
		/// file for the same document. A blank pad writes nothing.
		/// </summary>
		private void SaveSignatureImage()
		{
			if (!signature.IsBlank) {
				Bitmap signatureImage = signature.GetImage (true, true);
				// The folder is created the first time it is needed, before old files are pruned
				// and the new one is written.
				if (!Directory.Exists (SharedModel.appResourcesPath + "/CapturedSignatures")) {
					Directory.CreateDirectory (SharedModel.appResourcesPath + "/CapturedSignatures");
				}
				
				GeneralHelpers.ClearOldHistoryFiles(SharedModel.appResourcesPath + "/CapturedSignatures", "png", 190, 1000);
				
				MemoryStream stream = new MemoryStream();   
				// PNG is lossless, so the quality value 100 has no effect on the result.
				signatureImage.Compress (Bitmap.CompressFormat.Png, 100, stream);   
				byte[] bitmapData = stream.ToArray ();	
				
				Java.IO.FileOutputStream fileOutPutStream = new Java.IO.FileOutputStream (SharedModel.appResourcesPath + "/CapturedSignatures/" + documentID.Replace ("/", "_") + ".png");
				fileOutPutStream.Write (bitmapData);
				fileOutPutStream.Close();
				fileOutPutStream.Dispose();
			}
		}
		
		/// <summary>
		/// Returns true only when the HTML was generated and FrmBrowserView was started; in that
		/// case this activity finishes. The Document table is searched first, then
		/// DocumentAccounting if no row is found.
		/// </summary>
		private bool SendEmail(string recipientsEmail)
		{
			try
			{
				string docTypeID = documentTypeID;
				string docID = documentID;
				
				// Stays empty if no row is found or the template lookup fails. An empty template
				// skips generation, and the method returns false.
				string templateForActiveEntity = "";
				string[] ids = new string [] {docTypeID, docID};
				
				// The HTML output file is PrintData/Doc_<documentID>.html.
				string outHTMLFile = SharedModel.appResourcesPath + "//PrintData//Doc_" + docID.Replace("/","_") + ".html";
				
				// Apostrophes in the ID are doubled so that it stays inside the quoted SQL
				// literal. The reader is kept in the shared SkyDBDataReader.
				SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT PrintPreviewFiles, EntityCountryID from Document " +
				                                                     " join DocumentType on DocumentType.DocumentTypeId = Document.DocTypeId" +
				                                                     " WHERE Document.DocumentID='" + docID.Replace("'", "''") + "'", ref SharedModel.SkyDBDataReader);
				if (SharedModel.SkyDBDataReader.Read())
				{
					try
					{
						string countryID = SharedModel.SkyDBDataReader["EntityCountryID"].ToString(); 
						// Only the first ";"-separated entry of PrintPreviewFiles is used.
						// [#LANGUAGE#] becomes the entity's country ID, for example
						// "tpl_[#LANGUAGE#].html" with PT gives "tpl_PT.html". If that file does
						// not exist, the path is rebuilt without the language substitution.
						templateForActiveEntity = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader["PrintPreviewFiles"].ToString().Split(';')[0].Replace("[#LANGUAGE#]", countryID)).Replace("\\","//");
						
						if (!File.Exists(templateForActiveEntity))
						{
							templateForActiveEntity = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader["PrintPreviewFiles"].ToString().Split(';')[0]).Replace("\\","//");
						}
					}
					catch(Exception)
					{
						// A failure while reading the row closes the reader. The template then
						// keeps whatever value was assigned before the failure.
						SharedModel.SkyDBDataReader.Close();
					}
				}
				else
				{
					SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT PrintPreviewFiles, EntityCountryID from DocumentAccounting " +
					                                                     " join DocumentType on DocumentType.DocumentTypeId = DocumentAccounting.DocumentTypeId" +
					                                                     " WHERE DocumentAccounting.DocumentID='" + docID.Replace("'", "''") + "'", ref SharedModel.SkyDBDataReader);
					if (SharedModel.SkyDBDataReader.Read())
					{
						try
						{
							string countryID = SharedModel.SkyDBDataReader["EntityCountryID"].ToString(); 
							templateForActiveEntity = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader["PrintPreviewFiles"].ToString().Split(';')[0].Replace("[#LANGUAGE#]", countryID)).Replace("\\","//");
							
							if (!File.Exists(templateForActiveEntity))
							{
								templateForActiveEntity = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader["PrintPreviewFiles"].ToString().Split(';')[0]).Replace("\\","//");
							}
						}
						catch(Exception)
						{
							SharedModel.SkyDBDataReader.Close();
						}
					}
				}
				
				// The reader is closed on every route before the HTML is generated.
				SharedModel.SkyDBDataReader.Close();
				if (templateForActiveEntity != "")
				{
					try
					{
						// The IDs passed to GenerateHTML are, in order, the document type and the
						// document ID.
						if (GeneralHelpers.GenerateHTML(templateForActiveEntity, outHTMLFile, ids.ToList()))
						{
							SharedModel.CurrentView = "DOCUMENT";
							
							// Static fields of FrmBrowserView carry the output file, the email
							// address and the document ID into that screen.
							FrmBrowserView.isPreview = false;
							FrmBrowserView.url = outHTMLFile;
							FrmBrowserView.email = emailTo;
							FrmBrowserView.documentID = docID;
							FrmBrowserView.entityID = string.Empty;
							
							Intent FrmBrowserViewActivity = new Intent(this, typeof(FrmBrowserView));
							
							// ClearTop and NewTask start the browser screen on a cleared stack,
							// and Finish then closes this one.
							FrmBrowserViewActivity.AddFlags (ActivityFlags.ClearTop);
							FrmBrowserViewActivity.AddFlags (ActivityFlags.NewTask);
							
							this.StartActivity(FrmBrowserViewActivity);
							Finish();
							return true;
						}
					}
					catch(Exception Ex)
					{
						// A generation failure is logged and reported, and the method falls
						// through to return false.
						GeneralHelpers.SaveToLog(Ex.Message, "SendEmail", true);
						ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível enviar o email!", "", "", "", "", false));
					}
				}
				
				return false;
			}
			catch {
				// A failure anywhere else shows the message on the UI thread and returns false.
				RunOnUiThread(()=>{
				              	ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível enviar o email!", "", "", "", "", false));
				              });
				
				return false;
			}
		}
		
		/// <summary>
		/// The signature is saved before any branch, so it is written whichever route follows.
		/// CurrentView is "SIGNATURE" here; a successful SendEmail changes it to "DOCUMENT", and
		/// the list routes clear it.
		/// </summary>
		private void btnNavNext_Click(object sender, EventArgs e)
		{
			SaveSignatureImage();

			this.txtTitle.Text = string.Empty;
			SharedModel.CurrentView = "SIGNATURE";
			if(SignatureView.ForceToSendEmail)
			{
				if(SignatureView.documentTypeAllowSendEmail)
				{
					// A successful send skips DisposeObjects, so the shared document state stays
					// in place while FrmBrowserView runs.
					if (!SendEmail(SignatureView.emailTo))
					{
						DisposeObjects();
						SharedModel.CurrentView = string.Empty;
						
						Intent documentListView = new Intent(this, typeof(Screens.Generic.GenericTabView));
                        documentListView.AddFlags(ActivityFlags.ClearTop);
                        documentListView.AddFlags(ActivityFlags.NewTask);
                        this.StartActivity(documentListView);
					}
				}
				else
				{
					// The user is told email is not allowed and is sent back to the list without
					// an attempt.
					ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("O Tipo de Documento não permite enviar Email!", "", "", "", "", false));
					
					DisposeObjects();
					SharedModel.CurrentView = string.Empty;
					
					Intent documentListView = new Intent(this, typeof(Screens.Generic.GenericTabView));
                    documentListView.AddFlags(ActivityFlags.ClearTop);
                    documentListView.AddFlags(ActivityFlags.NewTask);
                    this.StartActivity(documentListView);
				}
			}
			else
			{
				DisposeObjects();
				SharedModel.CurrentView = string.Empty;
				Intent documentListView = new Intent(this, typeof(Screens.Generic.GenericTabView));
                documentListView.AddFlags(ActivityFlags.ClearTop);
                documentListView.AddFlags(ActivityFlags.NewTask);
                this.StartActivity(documentListView);
			}
		}
		
		public override void OnBackPressed ()
		{
		}
		
		/// <summary>
		/// Resets the shared document, line, article and type. The new document is built from the
		/// current type and entity before the type is reset; swapping the order would hand it an
		/// empty type.
		/// </summary>
		private void DisposeObjects ()
		{
			SharedModel.currentDocument = new DocumentModel (SharedModel.currentDocumentType, SharedModel.currentEntity);
			SharedModel.currentDocumentLine = new DocumentLineModel ();
			SharedModel.currentArticle = new ArticleModel ();
			SharedModel.currentDocumentType = new DocumentTypeModel ();
		}
		
		/// <summary>
		/// The screen is let go only once it is destroyed, after it has started the next one.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			// base.OnDestroy runs before the managed wrapper is disposed.
			this.Dispose (true);
			GC.SuppressFinalize(this);
		}
	}
}
