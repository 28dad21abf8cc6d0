/*
 * Covers the signature screens SignatureView and SignPadView, the browser screens and the script
 * bridge of their pages. The constructor prepares one document, D/7, with a Doc_[#LANGUAGE#].html
 * preview template and removes earlier signature images. It also resets the static fields both
 * signature screens read, because those persist from test to test. Strokes are drawn through touch
 * commands, and saved images are read back from CapturedSignatures as D_7.png, which is the
 * document id with its slash replaced.
 */
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using MidaVo.Core.Model;
using MidaVo.Droid.Screens.Generic;
using MidaVo.Droid.Screens.Main;
using MidaVo.Droid.Screens.Operation;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>The signature screens, the full-screen browser and its page's script bridge.</summary>
    public class SignatureTests
    {
        static readonly string Signatures = Path.Combine(App.Home, "CapturedSignatures");

        public SignatureTests()
        {
            Session.Load();
            Documents.InvoiceType();
            string templates = Directory.CreateDirectory(Path.Combine(App.Home, "Templates")).FullName;
            // The [#DocNumber#] and [#EntityName#] tags are filled from the document columns of
            // the same names.
            File.WriteAllText(Path.Combine(templates, "Doc_PT.html"), "<h1>[#DocNumber#]</h1><p>[#EntityName#]</p>");
            // PrintPreviewFiles holds a path with [#LANGUAGE#] in it. Only Doc_PT.html exists, so
            // the page can only come from the PT version.
            App.Sql("UPDATE DocumentType SET PrintPreviewFiles = @p0; DELETE FROM Document;" +
                    "INSERT INTO Document (CompanyID, DocumentID, DocTypeId, DocNumber, EntityName, EntityCountryID) VALUES ('C1', 'D/7', 'FT', 'FT 26/7', 'Cliente Um', 'PT')",
                    Path.Combine(templates, "Doc_[#LANGUAGE#].html"));
            if (Directory.Exists(Signatures)) Directory.Delete(Signatures, true);
            SignatureView.documentID = SignPadView.documentID = "D/7";
            SignatureView.documentTypeID = SignPadView.documentTypeID = "FT";
            SignatureView.emailTo = SignPadView.emailTo = "ana@example.com";
            SignatureView.ForceToSendEmail = SignPadView.ForceToSendEmail = false;
            SignatureView.documentTypeAllowSendEmail = SignPadView.documentTypeAllowSendEmail = true;
            SignPadView.BackPageType = typeof(MainView);
            SignPadView.BackPageID = "MAINMENU";
            // Each static is set on both screens, because a value left by one test would carry
            // into the next.
            SignPadView.SignatureName = SignPadView.Observation = "";
        }

        static void Sign(string pad)
        {
            // Down, move and up at three points. SignPadView stores them as index,x.y pairs:
            // 0,10.10|1,60.40|2,120.30.
            App.Host.Run("touch:" + pad + "=down@10,10");
            App.Host.Run("touch:" + pad + "=move@60,40");
            App.Host.Run("touch:" + pad + "=up@120,30");
        }

        static System.Drawing.Bitmap SavedPng()
        {
            byte[] png = File.ReadAllBytes(Path.Combine(Signatures, "D_7.png"));
            // A PNG ends with the IEND chunk, whose type sits in the four bytes before the final
            // four-byte checksum.
            Assert.Equal("IEND", Encoding.ASCII.GetString(png, png.Length - 8, 4));
            return new System.Drawing.Bitmap(new MemoryStream(png));
        }

        /// <summary>
        /// A pixel counts as part of a stroke when its red component is below 100.
        /// </summary>
        static bool HasStroke(System.Drawing.Bitmap image) =>
            Enumerable.Range(0, image.Width).Any(x => Enumerable.Range(0, image.Height).Any(y => image.GetPixel(x, y).R < 100));

        [Fact]
        public void SignatureIsSavedAsAPngAndTheDocumentReset()
        {
            App.Host.Run("start:SignatureView");
            Sign("signaturePad");
            App.Host.Run("click:btnDelSignature");
            // Saving after the pad has been cleared writes no image.
            App.Host.Run("click:ImageButton[2]");
            Assert.False(Directory.Exists(Signatures) && File.Exists(Path.Combine(Signatures, "D_7.png")));

            App.Host.Run("start:SignatureView");
            Sign("signaturePad");
            SharedModel.currentDocument.Observation = "old";
            App.Host.Run("click:ImageButton[2]");

            using (var image = SavedPng())
            {
                Assert.True(image.Width > 100 && image.Height > 20);
                Assert.True(HasStroke(image));
            }
            Assert.IsType<GenericTabView>(App.Host.CurrentActivity);
            // After a save the tab screen opens and the current document's Observation is null,
            // which shows the document was reset.
            Assert.Null(SharedModel.currentDocument.Observation);
        }

        [Fact]
        public void EmailPathGeneratesTheDocumentPageAndSendsIt()
        {
            SignatureView.ForceToSendEmail = true;
            App.Host.Run("start:SignatureView");
            Sign("signaturePad");
            // With ForceToSendEmail set, saving opens the browser screen and writes the filled
            // page to PrintData/Doc_D_7.html. It then loads that page by file URL and sends it as
            // the text of an ActionSend intent.
            App.Host.Run("click:ImageButton[2]");

            Assert.IsType<FrmBrowserView>(App.Host.CurrentActivity);
            string page = Path.Combine(App.Home, "PrintData", "Doc_D_7.html");
            Assert.Equal("<h1>FT 26/7</h1><p>Cliente Um</p>", File.ReadAllText(page));
            var sent = App.Host.SentIntents.Last();
            Assert.Equal(Android.Content.Intent.ActionSend, sent.Action);
            Assert.Equal("<h1>FT 26/7</h1><p>Cliente Um</p>", sent.GetStringExtra(Android.Content.Intent.ExtraText));
            Assert.Matches("^file:///.*/Doc_D_7.html$", ((Android.Webkit.WebView)App.Host.FindView("webView1")).Url);
            Assert.Empty(App.Host.Dialogs);
            SharedModel.currentDocument.Observation = "sent";
            App.Host.Run("back");
            Assert.IsType<GenericTabView>(App.Host.CurrentActivity);
            // Going back from the browser also lands on the tab screen with a reset document.
            Assert.Null(SharedModel.currentDocument.Observation);

            int sentCount = App.Host.SentIntents.Count;
            // For type NC no intent is sent, and the tab screen opens directly.
            SignatureView.documentTypeID = "NC";
            App.Host.Run("start:SignatureView");
            Sign("signaturePad");
            App.Host.Run("click:ImageButton[2]");
            Assert.IsType<GenericTabView>(App.Host.CurrentActivity);
            Assert.Equal(sentCount, App.Host.SentIntents.Count);

            // When email is not allowed for the type, saving goes straight to the tab screen, even
            // though ForceToSendEmail is still true.
            SignatureView.documentTypeAllowSendEmail = false;
            App.Host.Run("start:SignatureView");
            Sign("signaturePad");
            App.Host.Run("click:ImageButton[2]");
            Assert.IsType<GenericTabView>(App.Host.CurrentActivity);
        }

        [Fact]
        public void SignPadNeedsASignatureAndTheNameThenStoresThemWithTheNotes()
        {
            // The bit value makes the signer's name required.
            Session.Parameter("SIGN_DOC_NAME_REQUIRED", "", true);
            App.Host.Run("start:SignPadView");
            Sign("signature");
            App.Host.Run("click:ImageButton[1]");
            // The name is checked before the signature: with a stroke drawn but no name given, the
            // name message appears.
            Assert.Equal("O Nome é obrigatório", ((AlertDialog)App.Host.Dialogs.Single()).Message);
            App.Host.Run("answer:OK");

            App.Host.Run("text:txtSignatureName=Ana Silva");
            App.Host.Run("click:btnClearPad");
            App.Host.Run("click:ImageButton[1]");
            Assert.Equal("A Assinatura é obrigatória", ((AlertDialog)App.Host.Dialogs.Single()).Message);
            App.Host.Run("answer:OK");

            Sign("signature");
            App.Host.Run("text:txtSignatureObs=Entregue");
            // The temporary trigger makes every UPDATE of Document abort, so the save fails. No
            // image file is written in that case, and the trigger is dropped before the retry.
            App.Sql("CREATE TEMP TRIGGER NoSave BEFORE UPDATE ON Document BEGIN SELECT RAISE(ABORT, 'locked'); END");
            App.Host.Run("click:ImageButton[1]");
            App.Sql("DROP TRIGGER NoSave");
            Assert.Equal("Não foi possível guardar assinatura!", ((AlertDialog)App.Host.Dialogs.Single()).Message);
            Assert.False(File.Exists(Path.Combine(Signatures, "D_7.png")));
            App.Host.Run("answer:OK");
            App.Host.Run("click:ImageButton[1]");

            Assert.IsType<MainView>(App.Host.CurrentActivity);
            // The name, the points and the notes are stored on the document row, and the points
            // follow the three touches made by Sign.
            Assert.Equal("Ana Silva|0,10.10|1,60.40|2,120.30|Entregue", string.Join("|", new[] { "SignatureName", "SignaturePoints", "Observation" }.Select(c => App.Scalar("SELECT " + c + " FROM Document WHERE DocumentID = 'D/7'"))));
            using (var image = SavedPng()) Assert.True(HasStroke(image));
        }

        [Fact]
        public void FullScreenPageLoadsFollowsLinksAndGoesBackByTheCurrentView()
        {
            // CurrentView decides where back leads from the browser. DOCUMENT and ENTITY lead to
            // the tab screen, PREVIEWTEMPDOC to the document operation screen, and an empty value
            // to the main screen.
            foreach (var (view, screen) in new[] { ("DOCUMENT", typeof(GenericTabView)), ("PREVIEWTEMPDOC", typeof(DocumentOperationView)), ("ENTITY", typeof(GenericTabView)), ("", typeof(MainView)) })
            {
                FullScreenBrowserView.url = "file:///local/page.html";
                SharedModel.CurrentView = view;
                App.Host.Run("start:FullScreenBrowserView");
                Assert.Equal("file:///local/page.html", ((Android.Webkit.WebView)App.Host.FindView("webView1")).Url);
                Assert.Empty(App.Host.Dialogs);

                // A followed link loads inside the same browser screen.
                App.Host.Run("link:webView1=file:///local/next.html");
                Assert.IsType<FullScreenBrowserView>(App.Host.CurrentActivity);
                Assert.Equal("file:///local/next.html", ((Android.Webkit.WebView)App.Host.FindView("webView1")).Url);

                App.Host.Run("back");
                Assert.IsType(screen, App.Host.CurrentActivity);
            }
        }

        [Fact]
        public void PageScriptsShowToastsAndMessages()
        {
            FullScreenBrowserView.url = "file:///local/page.html";
            App.Host.Run("start:FullScreenBrowserView");
            // RunFunctions takes commands separated by >, each written as NAME|text. INFO_MSG
            // shows a toast, ALERT_MSG shows a dialog, and the unknown name adds neither.
            App.Host.Run("script:webView1=Android.RunFunctions(INFO_MSG|Gravado>ALERT_MSG|Sem stock>UNKNOWN|x)");

            Assert.Equal("Gravado", App.Host.Toasts.Last());
            Assert.Equal("Sem stock", ((AlertDialog)App.Host.Dialogs.Single()).Message);
            App.Host.Run("answer:OK");
            // RunFunction takes one command name, here with a leading #, and its text as separate
            // arguments.
            App.Host.RunScript("webView1", "Android", "RunFunction", "#INFO_MSG", "Pronto");
            Assert.Equal("Pronto", App.Host.Toasts.Last());
        }
    }
}
