/*
 * Captures a handwritten signature for one document, working from static fields the caller fills
 * before starting the activity: the document and type IDs, the e-mail options, and the screen to
 * return to. OnCreate draws a skinned header with a title and back and next buttons over the XML
 * layout, configures the signature pad and prefills the name and observation. Next checks the name
 * and the signature, then stores the points, name and observation on the Document row and writes a
 * PNG of the pad. After that it either builds the document's HTML print page and opens
 * FrmBrowserView, or returns to BackPageType. Screens coordinate through SharedModel.CurrentView
 * and SharedModel.MainViewListID.
 */
using System;
using System.Linq;
using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.IO.IsolatedStorage;

using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Android.Webkit;
using Android.Content;
using Android.Content.PM;
using Android.Util;
using Android.Runtime;
using Android.Text;
using Android.Graphics.Drawables;

using Mono.Data.Sqlite;

using Xamarin.Controls;

using MidaVo.Core;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;

using MidaVo.Droid.Helpers;
using MidaVo.Droid.Screens.Main;
using MidaVo.Droid.Screens.Generic;
using MidaVo.Droid;

namespace MidaVo.Droid.Screens.Operation
{
	[Activity(Label = "MidaVo.SignPadView")]
	public class SignPadView : Activity
	{
		#region Declarations

		/// <summary>
		/// Root layout from the XML. OnCreate moves and resizes it to sit below the header it adds.
		/// </summary>
		LinearLayout MainLayout;

		ImageButton btnNavBack;
		ImageButton btnNavNext;

		TextView txtTitle;
		EditText txtSignatureName;
		EditText txtSignatureObs;

		Xamarin.Controls.SignaturePadView signature;

		/// <summary>
		/// When true, a successful save goes on to SendEmail, but only if
		/// documentTypeAllowSendEmail is also true.
		/// </summary>
		public static bool ForceToSendEmail = false;
		public static string emailTo = string.Empty;
		public static string documentID = string.Empty;
		/// <summary>
		/// Receives the serialized signature points on each save. Being static, it keeps the last
		/// value after the screen closes.
		/// </summary>
		public static string pointsString = string.Empty;
		public static string documentTypeID = string.Empty;
		public static string Observation = string.Empty;
		public static string SignatureName = string.Empty;
		public static bool documentTypeAllowSendEmail = false;
		/// <summary>
		/// Activity type used as the Intent target for every return path. When it is MainView,
		/// BackPageID is copied to SharedModel.MainViewListID first.
		/// </summary>
		public static Type BackPageType;
		public static string BackPageID = string.Empty;

		#endregion

		#region Overrides

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			//Style theme
			if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
			{
				SetTheme(Resource.Style.AppTheme_Light);
			}
			else if (SharedModel.skinEnum == SharedModel.SkinEnum.blackgold)
			{
				SetTheme(Resource.Style.FullScreenTheme_Black);
			}

			//Bloqueia o ecrã enquanto a aplicação está em execução. Forçar aplicação a ficar sempre ligada, ALT+ENTER em Propriedades da Solução --> Build --> Android Options --> Acquire Wake Lock
			if ((SharedModel.GetAppParameter("ANDROID_KEEP_SCREEN_ON").BitValue == true))
			{
				// Keeps the display on only while this window is visible, and only when the
				// ANDROID_KEEP_SCREEN_ON parameter is set.
				Window.SetFlags(Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);
			}

			SetContentView(Resource.Layout.signpad);

			MainLayout = FindViewById<LinearLayout>(Resource.Id.mainLayout);

			// Creation of page header
			DisplayMetrics displayMetrics = Resources.DisplayMetrics;

			TableLayout headerLayout = new TableLayout(this);
			// The header spans the screen width and is 92 units tall, scaled by
			// AndroidHelpers.Zoom. At Zoom 1.5 it is 138 px high.
			Android.Views.ViewGroup.LayoutParams headerLayoutParams = new Android.Views.ViewGroup.LayoutParams(displayMetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));

			headerLayout.SetBackgroundColor(Color.Transparent);
			headerLayout.SetPadding(0, 0, 0, 0);

			// Paints the header background from the skin's NavigationBar.png file.
			using (Bitmap bitMap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/NavigationBar.png"))
			{
				Drawable d = new BitmapDrawable(bitMap);
				headerLayout.SetBackgroundDrawable(d);
				d.Dispose();
				bitMap.Dispose();
			}

			TableRow trHeader = new TableRow(this);
			trHeader.SetBackgroundColor(Color.Transparent);
			trHeader.LayoutParameters = new TableRow.LayoutParams(displayMetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));

			trHeader.LayoutParameters = new TableRow.LayoutParams(displayMetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
			trHeader.SetPadding(0, 0, 0, 0);

			//Create "BACK" / "NEXT" Button
			btnNavBack = new ImageButton(this);
			btnNavBack.SetBackgroundColor(Color.Transparent);
			using (Bitmap bitMapBack = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavBack.png"))
			{
				Drawable dBack = new BitmapDrawable(bitMapBack);
				btnNavBack.SetBackgroundDrawable(dBack);
				dBack.Dispose();
				bitMapBack.Dispose();
			}

			btnNavNext = new ImageButton(this);
			btnNavNext.SetBackgroundColor(Color.Transparent);
			using (Bitmap bitMapNext = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavNext.png"))
			{
				Drawable dNext = new BitmapDrawable(bitMapNext);
				btnNavNext.SetBackgroundDrawable(dNext);
				dNext.Dispose();
				bitMapNext.Dispose();
			}

			//Create page header title
			txtTitle = new TextView(this);
			txtTitle.SetX(4 * AndroidHelpers.Zoom);
			txtTitle.SetY(40 * AndroidHelpers.Zoom);
			txtTitle.Text = GeneralHelpers.translate("assinatura", "", "", "", "", false);
			txtTitle.SetTextSize(ComplexUnitType.Px, 24 * AndroidHelpers.Zoom);
			txtTitle.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.NavLblForeColor));
			txtTitle.SetBackgroundColor(Color.Transparent);
			txtTitle.SetSingleLine();

			//Events back/next buttons
			btnNavBack.SetX(8 * AndroidHelpers.Zoom);
			btnNavBack.SetY(0 * AndroidHelpers.Zoom);
			btnNavNext.SetX(4 * AndroidHelpers.Zoom);
			btnNavNext.SetY(0 * AndroidHelpers.Zoom);

			//Add content
			trHeader.AddView(txtTitle, new TableRow.LayoutParams(displayMetrics.WidthPixels - (int)(204 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
			btnNavNext.Click += new EventHandler(btnNavNext_Click);
			btnNavBack.Click += new EventHandler(btnNavBack_Click);
			trHeader.AddView(btnNavBack, new TableRow.LayoutParams((int)(108 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
			trHeader.AddView(btnNavNext, new TableRow.LayoutParams((int)(92 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));

			//Add rows to page
			headerLayout.AddView(trHeader);
			// AddContentView lays the header over the content set by SetContentView instead of
			// replacing it.
			this.AddContentView(headerLayout, headerLayoutParams);

			//Remove page scrollbar
			MainLayout.SetX(0 * AndroidHelpers.Zoom);
			// Pushes the main layout down by the header height and shrinks it by the same amount,
			// so nothing sits under the header. On a 1920 px screen at Zoom 1.5 the layout starts
			// at 138 and is 1782 px tall.
			MainLayout.SetY(headerLayout.LayoutParameters.Height);
			MainLayout.LayoutParameters = new LinearLayout.LayoutParams(displayMetrics.WidthPixels, displayMetrics.HeightPixels - headerLayout.LayoutParameters.Height);

			headerLayout.Dispose();

			//Find Layout objects by id
			signature = FindViewById<Xamarin.Controls.SignaturePadView>(Resource.Id.signature);
			txtSignatureName = FindViewById<EditText>(Resource.Id.txtSignatureName);
			txtSignatureObs = FindViewById<EditText>(Resource.Id.txtSignatureObs);

			//Signature Settings
			signature.SignaturePromptText = "▶";
			signature.ClearLabelText = GeneralHelpers.translate("apagar", "", "", "", "", false);
			signature.Caption.Text = GeneralHelpers.translate("assinatura", "", "", "", "", false);
			signature.Caption.SetTextColor(Color.Black);
			signature.Caption.SetTextSize(Android.Util.ComplexUnitType.Sp, 16);
			signature.SignaturePrompt.Text = " ";
			signature.SignaturePrompt.SetTextColor(Color.Black);
			signature.SignaturePrompt.SetTypeface(Typeface.SansSerif, TypefaceStyle.Normal);
			signature.SignaturePrompt.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);
			signature.BackgroundColor = Color.Rgb(250, 250, 210);
			signature.StrokeColor = Color.Black;

			// The pad's own clear label is hidden. The separate btnClearPad image clears the pad
			// instead.
			signature.ClearLabel.Visibility = ViewStates.Gone;
			signature.ClearLabel.Text = "";

			var caption = signature.Caption;
			caption.SetPadding(caption.PaddingLeft, 1, caption.PaddingRight, 25);

			var btnClearPad = FindViewById<ImageView>(Resource.Id.btnClearPad);
			AndroidHelpers.SetImageBackgroud(ref btnClearPad, SharedModel.appSkinImagesPath + "/BUTTONS/btnCalDel.png");
			btnClearPad.Click += (object sender, EventArgs e) =>
			{
				signature.Clear();
			};

			// Prefills from the static fields, so reopening the screen shows whatever the caller
			// or a previous visit left there.
			txtSignatureObs.Text = Observation;
			txtSignatureName.Text = SignatureName;
		}

		/// <summary>
		/// Returns true without saving when the pad is blank. Otherwise it stores the points on the
		/// Document row and then writes the PNG. It returns false after showing a message if the
		/// row update or any later step fails. If only the file write fails, the database update
		/// has already been made.
		/// </summary>
		private bool SaveSignatureImage()
		{
			if (!signature.IsBlank)
			{
				try
				{
					Bitmap bitmap = signature.GetImage(true, true);

					#region Save points in document (Text)
					// Reset because the field is static and would otherwise still hold the
					// previous signature.
					pointsString = "";
					int i = 0;
					// Example: points (10.7, 20.2) and (11, 21) become "0,10.20|1,11.21". The int
					// casts drop the fractions.
					foreach (System.Drawing.PointF point in signature.Points)
					{
						// The first point has no leading '|' separator, and later points are
						// joined with '|'. Each point is "index,X.Y" with whole coordinates.
						if (pointsString == "")
							pointsString = pointsString + i.ToString() + "," + ((int)point.X).ToString() + "." + ((int)point.Y).ToString();
						else
							pointsString = pointsString + "|" + i.ToString() + "," + ((int)point.X).ToString() + "." + ((int)point.Y).ToString();
						i++;
					}

					// When the database update fails, nothing more is saved and the screen stays.
					if (!SaveSignaturePoints(pointsString, txtSignatureName.Text, txtSignatureObs.Text))
					{
						ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível guardar assinatura!", "", "", "", "", false));
						return false;
					}
					#endregion

					#region Save to file as jpg|.PNG

					// Creates the CapturedSignatures folder under the app resources path on first
					// use.
					if (!System.IO.Directory.Exists(SharedModel.appResourcesPath + "/CapturedSignatures"))
					{
						System.IO.Directory.CreateDirectory(SharedModel.appResourcesPath + "/CapturedSignatures");
					}

					GeneralHelpers.ClearOldHistoryFiles(SharedModel.appResourcesPath + "/CapturedSignatures", "png", 190, 1000);

					// save to stream - the magic part
					var stream = new System.IO.MemoryStream();
					// PNG compression is lossless, so the quality value of 100 does not change the
					// output.
					bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
					var bitmapData = stream.ToArray();

					// Slashes in the document ID become underscores so they do not create
					// subfolders. "FT 2/15" is saved as "FT 2_15.png", and saving the same
					// document again overwrites that file.
					Java.IO.FileOutputStream _outstream = new Java.IO.FileOutputStream(SharedModel.appResourcesPath + "/CapturedSignatures/" + documentID.Replace("/", "_") + ".png");
					_outstream.Write(bitmapData);
					_outstream.Close();
					_outstream.Dispose();
					#endregion

					return true;
				}
				catch (Exception ex)
				{
					// Any failure in point saving or file writing is logged and shown with the
					// exception text. The method then returns false so the caller stays on this
					// screen.
					GeneralHelpers.SaveToLog(ex.Message, "SaveSignatureImage", true);
					ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível guardar imagem assinatura!", "", "", "", "", false) + System.Environment.NewLine + "Err. Msg: " + ex.Message);
					return false;
				}
			}
			else
			{
				return true;
			}
		}


		/// <summary>
		/// Builds the document's HTML print page and opens FrmBrowserView on it, passing emailTo,
		/// the document ID and an empty entity ID. It returns true only when GenerateHTML succeeds,
		/// and by then this activity is finishing. It returns false when no print template is
		/// found, when generation reports failure, or when an exception occurs.
		/// </summary>
		private bool SendEmail(string recipientsEmail)
		{
			try
			{
				string strDocTypeId = documentTypeID;
				string strDocId = documentID;

				string sourcePrintFile = string.Empty;
				string[] sourcePrintFiles = { strDocTypeId, strDocId };
				// Output goes to PrintData/Doc_<documentID>.html, with slashes in the ID replaced
				// as for the signature image.
				string targetPrintFile = SharedModel.appResourcesPath + "//PrintData//Doc_" + strDocId.Replace("/", "_") + ".html";

				// Get Doc Printable File [B]---------------------------------
				SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT PrintPreviewFiles, EntityCountryID from Document " +
																	" join DocumentType on DocumentType.DocumentTypeId = Document.DocTypeId" +
																	" WHERE Document.DocumentID='" + strDocId.Replace("'", "''") + "'", ref SharedModel.SkyDBDataReader);
				if (SharedModel.SkyDBDataReader.Read())
				{
					try
					{
						//--Buscar por Idioma do Cliente
						string entityCountryId = SharedModel.SkyDBDataReader["EntityCountryID"].ToString();
						// Uses only the first entry of the semicolon-separated PrintPreviewFiles.
						// [#LANGUAGE#] is replaced with the entity's country ID before
						// ReplaceCurrentVars, and backslashes become "//". With
						// "Print\[#LANGUAGE#]\doc.html;x" and country PT, that gives
						// "Print//PT//doc.html" if no current variables are present.
						string sourcePath = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader["PrintPreviewFiles"].ToString().Split(';')[0].Replace("[#LANGUAGE#]", entityCountryId)).Replace(@"\", "//");

						if (System.IO.File.Exists(sourcePath))
						{
							sourcePrintFile = sourcePath; //Existe para o idioma do cliente
						}
						else
						{
							sourcePrintFile = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader["PrintPreviewFiles"].ToString().Split(';')[0]).Replace(@"\", "//"); //Não existe mas usa-se mesmo assim pois vai voltar a ser verificado mais para a frente pelo "GenerateHTML(..)" para gerar com o idioma padrão a aplicação
						}
					}
					catch (Exception)
					{
						SharedModel.SkyDBDataReader.Close();
					}
				}
				else
				{
					//--Buscar por documento de contabilidade
					SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT PrintPreviewFiles, EntityCountryID from DocumentAccounting" +
																		" join DocumentType on DocumentType.DocumentTypeId = DocumentAccounting.DocumentTypeId" +
																		" WHERE DocumentAccounting.DocumentID='" + strDocId.Replace("'", "''") + "'", ref SharedModel.SkyDBDataReader);
					if (SharedModel.SkyDBDataReader.Read())
					{
						try
						{
							//--Buscar por Idioma do Cliente
							string entityCountryId = SharedModel.SkyDBDataReader["EntityCountryID"].ToString();
							string sourcePath = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader["PrintPreviewFiles"].ToString().Split(';')[0].Replace("[#LANGUAGE#]", entityCountryId)).Replace(@"\", "//");

							if (System.IO.File.Exists(sourcePath))
							{
								sourcePrintFile = sourcePath; //Existe para o idioma do cliente
							}
							else
							{
								sourcePrintFile = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader["PrintPreviewFiles"].ToString().Split(';')[0]).Replace(@"\", "//"); ; //Não existe mas usa-se mesmo assim pois vai voltar a ser verificado mais para a frente pelo "GenerateHTML(..)" para gerar com o idioma padrão a aplicação
							}
						}
						catch (Exception)
						{
							SharedModel.SkyDBDataReader.Close();
						}
					}

				}
				// Closes the shared reader on every path before the file is used, since
				// SharedModel.SkyDBDataReader is shared with the rest of the app.
				SharedModel.SkyDBDataReader.Close();

				// Stays empty when neither table has a row for the document, and then the method
				// returns false.
				if (sourcePrintFile != "")
				{
					try
					{
						// Generate HTML output file
						if (GeneralHelpers.GenerateHTML(sourcePrintFile, targetPrintFile, sourcePrintFiles.ToList()))
						{

							// Marks the current view as DOCUMENT before the browser screen opens.
							SharedModel.CurrentView = "DOCUMENT";

							// Set Data
							FrmBrowserView.isPreview = false;
							FrmBrowserView.url = targetPrintFile;
							FrmBrowserView.email = emailTo;
							FrmBrowserView.documentID = strDocId;
							FrmBrowserView.entityID = string.Empty;

							Intent startIntent = new Intent(this, typeof(FrmBrowserView));
							startIntent.AddFlags(ActivityFlags.ClearTop);
							startIntent.AddFlags(ActivityFlags.NewTask);
							this.StartActivity(startIntent);

							// Finishing here means that a true result leaves btnNavNext with
							// nothing more to do.
							this.Finish();

							return true;
						}
					}
					catch (Exception ex)
					{
						GeneralHelpers.SaveToLog(ex.Message, "SendEmail", true);
						ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível enviar o email!", "", "", "", "", false) + System.Environment.NewLine + ex.Message);
					}
				}

				return false;
			}
			catch (Exception ex)
			{
				GeneralHelpers.SaveToLog(ex.Message, "SendEmail", true);
				// The outer error message is posted through RunOnUiThread, while the inner catch
				// shows it directly.
				this.RunOnUiThread(() =>
				{
					ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível enviar o email!", "", "", "", "", false) + System.Environment.NewLine + ex.Message);
				});

				return false;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Updates the Document row matched by the static documentID and documentTypeID, so those
		/// must be set before the call. The time and user ID are recorded with the update. It
		/// returns false on any exception and true otherwise, including when no row matches,
		/// because the affected-row count is not checked.
		/// </summary>
		public static bool SaveSignaturePoints(string _pointsString, string _personName, string _obs)
		{
			try
			{
				SqliteCommand command = new SqliteCommand("UPDATE Document SET Observation=@Observation, SignatureName=@SignatureName, SignaturePoints = @SignaturePoints, UpdateDate=@UpdateDate,UpdateUser=@UpdateUser WHERE DocumentID= @DocumentID and DocTypeID=@DocTypeID", SharedModel.SkyDBConnection);
				command.Parameters.AddWithValue("@Observation", _obs);
				command.Parameters.AddWithValue("@SignatureName", _personName);
				command.Parameters.AddWithValue("@SignaturePoints", _pointsString);
				command.Parameters.AddWithValue("@UpdateDate", GeneralHelpers.FormatDateTimeToString(DateTime.Now));
				command.Parameters.AddWithValue("@UpdateUser", SharedModel.currentUser.UserID);
				command.Parameters.AddWithValue("@DocumentID", documentID);
				command.Parameters.AddWithValue("@DocTypeID", documentTypeID);
				// The command is also kept in SharedModel.SkyDBCommand after it runs.
				SharedModel.SkyDBCommand = command;
				SharedModel.SkyDBCommand.ExecuteNonQuery();
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Shared return path for the hardware back key and the back button. It clears the title
		/// and CurrentView, then starts BackPageType with ClearTop and NewTask and finishes this
		/// activity.
		/// </summary>
		private void BackPressed()
		{
			txtTitle.Text = string.Empty;

			if (BackPageType == typeof(MainView))
			{
				SharedModel.MainViewListID = BackPageID;
			}

			SharedModel.CurrentView = string.Empty;
			Intent startIntent = new Intent(this, BackPageType);
			startIntent.AddFlags(ActivityFlags.ClearTop);
			startIntent.AddFlags(ActivityFlags.NewTask);
			this.StartActivity(startIntent);

			this.Finish();
		}

		public override void OnBackPressed()
		{
			BackPressed();
		}

		private void btnNavBack_Click(object sender, EventArgs e)
		{
			//Back to previous display
			BackPressed();
		}

		/// <summary>
		/// Checks run in order: the name, when the SIGN_DOC_NAME_REQUIRED parameter is on; then a
		/// non-blank pad; then the save. A failed save has already shown its message, so the screen
		/// simply stays open.
		/// </summary>
		private void btnNavNext_Click(object sender, EventArgs e)
		{
			try
			{
				if (txtSignatureName.Text == "" && SharedModel.GetAppParameter("SIGN_DOC_NAME_REQUIRED").BitValue == true)
				{
					ErrorHandler.MsgBox(this, GeneralHelpers.translate("O Nome é obrigatório", "", "", "", "", false), GeneralHelpers.translate("Aviso!", "", "", "", "", false));
					return;
				}
				else
				{
					if (signature.IsBlank)
					{
						ErrorHandler.MsgBox(this, GeneralHelpers.translate("A Assinatura é obrigatória", "", "", "", "", false), GeneralHelpers.translate("Aviso!", "", "", "", "", false));

						return;
					}
					else
					{
						if (SaveSignatureImage())
						{
							txtTitle.Text = string.Empty;

							//Current Screen
							SharedModel.CurrentView = "SIGNATURE";

							if (ForceToSendEmail)
							{
								if (documentTypeAllowSendEmail)
								{
									// When sending succeeds, SendEmail has already opened the
									// browser and finished this screen. Only a failure returns
									// here to the back page.
									bool emailSent = SendEmail(emailTo);

									if (!emailSent)
									{
										//Current Screen
										SharedModel.CurrentView = string.Empty;

										if (BackPageType == typeof(MainView))
										{
											SharedModel.MainViewListID = BackPageID;
										}

										Intent startIntent = new Intent(this, BackPageType);
										startIntent.AddFlags(ActivityFlags.ClearTop);
										startIntent.AddFlags(ActivityFlags.NewTask);
										this.StartActivity(startIntent);

										this.Finish();
									}
								}
								else
								{
									// The signature is already saved at this point. The message
									// only explains why no e-mail step follows before returning.
									ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("O Tipo de Documento não permite enviar Email!", "", "", "", "", false));

									//Current Screen
									SharedModel.CurrentView = string.Empty;

									if (BackPageType == typeof(MainView))
									{
										SharedModel.MainViewListID = BackPageID;
									}

									Intent startIntent = new Intent(this, BackPageType);
									startIntent.AddFlags(ActivityFlags.ClearTop);
									startIntent.AddFlags(ActivityFlags.NewTask);
									this.StartActivity(startIntent);

									this.Finish();
								}
							}
							else
							{
								//Current Screen
								SharedModel.CurrentView = string.Empty;

								if (BackPageType == typeof(MainView))
								{
									SharedModel.MainViewListID = BackPageID;
								}

								Intent startIntent = new Intent(this, BackPageType);
								startIntent.AddFlags(ActivityFlags.ClearTop);
								startIntent.AddFlags(ActivityFlags.NewTask);
								this.StartActivity(startIntent);

								this.Finish();
							}

						}
					}
				}
			}
			catch (Exception ex)
			{
				GeneralHelpers.SaveToLog(ex.Message, "SaveSignature", true);
				ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível guardar assinatura!", "", "", "", "", false) + System.Environment.NewLine + "Err. Msg: " + ex.Message);
			}
		}

		/// <summary>
		/// Called when the screen is destroyed, after it has navigated away. Nothing on this screen
		/// may be used after it.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			DisposeObjects();
		}

		/// <summary>
		/// Runs after base.OnDestroy. It disposes this activity's managed wrapper and suppresses
		/// its finalizer.
		/// </summary>
		private void DisposeObjects()
		{
			#region Dispose locker

			//Dispose object
			this.Dispose(true);
			GC.SuppressFinalize(this);

			#endregion
		}

		#endregion
	}
}
