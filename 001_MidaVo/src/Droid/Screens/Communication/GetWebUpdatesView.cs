/*
 * Android screen that checks a web update folder for update packages and for a newer app build,
 * and installs the packages. Tapping the sync button shows a progress dialog and starts a worker
 * thread. That thread walks a fixed chain of levels: user folder, company folder, STANDARD folder,
 * then an app-build step that checks user, company and STANDARD again. At each level a list file
 * is downloaded into BackupData and compared with the versions held in SharedModel, and newer
 * packages are downloaded as zips and extracted one at a time, lowest first. Every view change
 * from a callback goes through RunOnUiThread, and the button handlers are attached in OnResume and
 * detached in OnPause.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using MidaVo.Droid.Helpers;
using MidaVo.Droid.Screens.Main;

namespace MidaVo.Droid.Screens.Communication
{
    using Core = global::MidaVo.Core;

    /// <summary>
    /// Visualizador das actualições
    /// </summary>
    [Activity(Label = "MidaVo.GetWebUpdatesView")]
    public class GetWebUpdatesView : Activity
    {

        #region Classes Globais
        /// <summary>
        /// Caixa de texto para "Estado da syncronização"
        /// </summary>
        TextView lblStatus;

        /// <summary>
        /// Caixa de texto para "Versão da aplicação de origem"
        /// </summary>
        TextView lblAppVersion;

        /// <summary>
        /// Botão "Syncronizar"
        /// </summary>
        ImageView btnSynchronize;

        /// <summary>
        /// Tabela envolvente de operações
        /// </summary>
        TableLayout operationLayout;

        /// <summary>
        /// Botão "Nav Back"
        /// </summary>
        ImageButton btnNavBack;


        /// <summary>
        /// Botão "Nav Next"
        /// </summary>
        ImageButton btnNavNext;

        /// <summary>
        /// Título da barra de navegação
        /// </summary>
        TextView txtTitle;

        /// <summary>
        /// Visualizador de páginas
        /// </summary>
        WebView webBrowser;

        /// <summary>
        /// Janela de processamento
        /// </summary>
        ProgressDialog downloadProgressDialog;

        /// <summary>
        /// Lista com as opções disponíveis
        /// </summary>
        List<string> AvailableUpdatesList;

        /// <summary>
        /// Click na sincronização
        /// </summary>
        EventHandler syncClickHandler;

        /// <summary>
        /// Click no back
        /// </summary>
        EventHandler navBackClickHandler;

        /// <summary>
        /// Indica a url do update a instalar caso exista com um dialog
        /// </summary>
        string urlUpdate = string.Empty;


        #endregion

        #region Methods Events

        /// <summary>
        /// Criação da janela
        /// </summary>
        /// <param name="savedInstanceState">Bundle</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            #region Inicialização dos controles

            base.OnCreate(savedInstanceState);

            // Defenir skin da aplicação
            if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
            {
                // The theme is applied before SetContentView below so the inflated layout picks up
                // the skin style; a skin value matching neither branch leaves the activity's
                // default theme in place.
                SetTheme(Droid.Resource.Style.LightFlatBlueSkin);
            }
            else if (SharedModel.skinEnum == SharedModel.SkinEnum.skymobileblue)
            {
                SetTheme(Droid.Resource.Style.SkyMobileBlueSkin);
            }

            // Forçar a imposição da orientação Landscape/Portrait a nível de Auto/Landscape/Portrait
            RequestedOrientation = AndroidHelpers.GetScreenOrentation(this);

            // KeepScreenOn is set only when the app parameter's BitValue is true, and keeps the
            // display awake while this screen is shown.
            if (SharedModel.GetAppParameter("ANDROID_KEEP_SCREEN_ON").BitValue)
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);


            // The layout must be inflated before the FindViewById calls below, which look up views
            // inside it.
            SetContentView(Resource.Layout.GetWebUpdatesLayout);

            #region Botao Sync

            btnSynchronize = FindViewById<ImageView>(Resource.Id.btnSynchronize);
            #endregion

            #region Controlo de Texto de Estado da Replicação

            lblStatus = FindViewById<TextView>(Resource.Id.lblStatus);

            #endregion

            #region Controlo de Apresentação da Versão da Aplicação

            lblAppVersion = FindViewById<TextView>(Resource.Id.lblAppVersion);

            #endregion

            #region Tabela envolvente dos botões de operações

            operationLayout = FindViewById<TableLayout>(Resource.Id.operationLayout);

            #endregion

            #endregion

            #region Navigation bar

            #region Inicialização dos componentes do NavBar

            DisplayMetrics metrics = Resources.DisplayMetrics;
            TableLayout navBarLayout = new TableLayout(this);
            // The nav bar height is 92 units scaled by AndroidHelpers.Zoom; with Zoom 1.5 it is
            // (int)138 = 138 px. The same height is reused for the row, each button cell and the Y
            // offset of the content placed under the bar.
            ViewGroup.LayoutParams paramsLayout = new ViewGroup.LayoutParams(metrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));

            navBarLayout.SetBackgroundColor(Color.Transparent);
            navBarLayout.SetPadding(0, 0, 0, 0);

            // The skin's NavigationBar.png is read from appSkinImagesPath and wrapped as the bar's
            // background drawable.
            using (Bitmap bmpUriNavBar = BitmapFactory.DecodeFile(Core.Model.SharedModel.appSkinImagesPath + "/NavigationBar.png"))
            {
                Drawable imageNavBar = new BitmapDrawable(bmpUriNavBar);
                navBarLayout.SetBackgroundDrawable(imageNavBar);
                imageNavBar.Dispose();
                bmpUriNavBar.Dispose();
            }

            TableRow navBarTable = new TableRow(this);
            navBarTable.SetBackgroundColor(Color.Transparent);
            navBarTable.LayoutParameters = new TableRow.LayoutParams(metrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));

            navBarTable.LayoutParameters = new TableRow.LayoutParams(metrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
            navBarTable.SetPadding(0, 0, 0, 0);

            btnNavBack = new ImageButton(this);
            btnNavBack.SetBackgroundColor(Color.Transparent);

            using (Bitmap bmpUriNavBack = BitmapFactory.DecodeFile(Core.Model.SharedModel.appSkinImagesPath + "/btnNavBack.png"))
            {
                Drawable imageNavBack = new BitmapDrawable(bmpUriNavBack);
                btnNavBack.SetBackgroundDrawable(imageNavBack);
                imageNavBack.Dispose();
                bmpUriNavBack.Dispose();
            }

            btnNavNext = new ImageButton(this);
            btnNavNext.SetBackgroundColor(Color.Transparent);

            using (Bitmap bmpUriNavNext = BitmapFactory.DecodeFile(Core.Model.SharedModel.appSkinImagesPath + "/btnNavNext.png"))
            {
                Drawable imageNavNext = new BitmapDrawable(bmpUriNavNext);
                btnNavNext.SetBackgroundDrawable(imageNavNext);
                imageNavNext.Dispose();
                bmpUriNavNext.Dispose();
            }

            txtTitle = new TextView(this);

            // Positions and sizes in this bar are design units multiplied by AndroidHelpers.Zoom.
            txtTitle.SetX(4 * AndroidHelpers.Zoom);
            txtTitle.SetY(40 * AndroidHelpers.Zoom);


            #endregion

            #region Inicialização dos campos do NavBar

            string title = Core.Helpers.GeneralHelpers.translate("atualização midavo", "", "", "", "", false);
            txtTitle.Text = title;
            txtTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 24 * AndroidHelpers.Zoom);
            txtTitle.SetTextColor(AndroidHelpers.ConvertStringToColor(Core.Model.SharedModel.skin.NavLblForeColor));
            txtTitle.SetBackgroundColor(Color.Transparent);
            txtTitle.SetSingleLine(true);

            // Button offsets are relative to their table cells; 0 * Zoom keeps both buttons at the
            // top of the bar.
            btnNavBack.SetX(8 * AndroidHelpers.Zoom);
            btnNavBack.SetY(0 * AndroidHelpers.Zoom);

            btnNavNext.SetX(4 * AndroidHelpers.Zoom);
            btnNavNext.SetY(0 * AndroidHelpers.Zoom);

            #endregion

            #region Adição dos campos no NavBar

            // The title width is the screen width minus the two button cells (108 + 92 = 200) and
            // a further 4 units, all scaled by Zoom; a 1080 px screen with Zoom 1 leaves 876 px
            // for the title.
            navBarTable.AddView(txtTitle, new TableRow.LayoutParams(metrics.WidthPixels - (int)(204 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            navBarTable.AddView(btnNavBack, new TableRow.LayoutParams((int)(108 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            navBarTable.AddView(btnNavNext, new TableRow.LayoutParams((int)(92 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));

            navBarLayout.AddView(navBarTable);

            // AddContentView lays the bar over the inflated layout instead of replacing it, which
            // is why the views below are shifted down by the bar height.
            this.AddContentView(navBarLayout, paramsLayout);

            #endregion

            #endregion



            #region Localizaçao da barra de opções

            operationLayout.SetX(0 * AndroidHelpers.Zoom);
            // operationLayout starts just below the bar and fills the remaining height; a 1920 px
            // screen with a 92 px bar leaves 1828 px.
            operationLayout.SetY(navBarLayout.LayoutParameters.Height);
            operationLayout.LayoutParameters = new TableLayout.LayoutParams(metrics.WidthPixels, metrics.HeightPixels - navBarLayout.LayoutParameters.Height);

            #endregion


            #region Localizaçao do botão de Sync


            // Centres the sync button horizontally, using its layout height as its width; a 1080
            // px screen and a 200 px button give X = 440.
            btnSynchronize.SetX((metrics.WidthPixels - btnSynchronize.LayoutParameters.Height) / 2);

            AndroidHelpers.SetImageBackgroud(ref btnSynchronize, Core.Model.SharedModel.appSkinImagesPath + "/BUTTONS/btnReplSinc.png");

            #endregion

            #region Localizaçao do controlo de estado da replicação

            // appVersion is the installed app build and appUpdateVersion the last installed update
            // package, the value CompareSoftwareVersions compares against.
            lblAppVersion.Text = string.Format(Core.Helpers.GeneralHelpers.translate("MidaVo® - Android edition Versão instalada:", "", "", "", "", false)
                + Core.Model.SharedModel.appVersion + System.Environment.NewLine + Core.Model.SharedModel.appUpdateVersion);
            // lblAppVersion and lblStatus use fixed 20-pixel offsets that are not scaled by Zoom.
            lblAppVersion.SetX(20);
            lblAppVersion.SetY(20);

            lblStatus.Text = "";
            lblStatus.SetX(20);
            lblStatus.SetY(20);

            #endregion

            #region Localizaçao do controlo da barra de navegação da aplicação

            // The WebView covers the same area as operationLayout but starts hidden;
            // GetAppAvailableUpdates loads the update URL into it and makes it visible when a
            // newer app build is found.
            webBrowser = new WebView(this);
            ViewGroup.LayoutParams lp = new ViewGroup.LayoutParams(metrics.WidthPixels, metrics.HeightPixels -
            navBarLayout.LayoutParameters.Height);
            webBrowser.SetX(0 * AndroidHelpers.Zoom);
            webBrowser.SetY(navBarLayout.LayoutParameters.Height);
            this.AddContentView(webBrowser, lp);

            webBrowser.Visibility = ViewStates.Gone;
            webBrowser.Settings.SaveFormData = false;
            // LinkMovementMethod lets links in the status text be tapped.
            lblStatus.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            // One horizontal progress dialog serves every download in the chain; each download's
            // percentage callback sets its Progress, and it is dismissed at the end of the App
            // step.
            downloadProgressDialog = new ProgressDialog(this);
            downloadProgressDialog.Progress = 0;
            downloadProgressDialog.SetProgressStyle(ProgressDialogStyle.Horizontal);

            #endregion

            navBarLayout.Dispose();
            navBarTable.Dispose();

        }

        /// <summary>
        /// Inicia a actualização
        /// </summary>
        private void StartUpdating()
        {
            // urlUpdate is cleared so a URL from an earlier run does not change the final status
            // message. The chain then begins at the user-specific folder,
            // GetWebUpdateFolder()/CompanyID/UserID, and runs on the worker thread started by the
            // sync handler.
            urlUpdate = string.Empty;
            //Pesquisa por actualizações de utilizador
            GetAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/" + Core.Model.SharedModel.currentCompany.CompanyID + "/" + Core.Model.SharedModel.currentUser.UserID, GeneralHelpers.UpdateTypeEnum.User);
        }


        /// <summary>
        /// Back press delivery
        /// </summary>
        public void BackPress()
        {
            Core.Model.SharedModel.GC_Collect();

            MainView.FunctionParameters = string.Empty;

            // ClearTop removes any activities above an existing MainView from the task, and Finish
            // closes this screen so going back does not return to it.
            var intent = new Intent(this, typeof(MainView));
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.AddFlags(ActivityFlags.NewTask);
            this.StartActivity(intent);

            this.Finish();
        }


        /// <summary>
        /// Executado quando a janela recupera o estado
        /// </summary>
        protected override void OnResume()
        {
            #region Eventos

            // The handlers are stored in fields so OnPause can unsubscribe the same delegate
            // instances; without the matching removal, each resume would add another handler and
            // one tap would start several update runs.
            syncClickHandler = ((object s, EventArgs args) =>
            {
                downloadProgressDialog.SetTitle(GeneralHelpers.translate("A atualizar", "", "", "", "", false));
                downloadProgressDialog.SetMessage(GeneralHelpers.translate("A procurar atualizações. Aguarde...", "", "", "", "", false));
                base.RunOnUiThread(() =>
                {
                    downloadProgressDialog.Show(); // call show only from UI thread.
                });

                // StartUpdating and the download callbacks it triggers run on this new thread,
                // keeping network and file work off the UI thread.
                Thread thread = new Thread(StartUpdating);
                thread.Start();
            });
            navBackClickHandler = ((object s, EventArgs args) =>
            {
                this.BackPress();
            });
            btnSynchronize.Click += syncClickHandler;
            btnNavBack.Click += navBackClickHandler;

            #endregion
            base.OnResume();
        }

        protected override void OnPause()
        {
            #region Enventos

            // Removing the same delegate instances that OnResume added keeps one handler per
            // button across pause and resume cycles.
            btnSynchronize.Click -= syncClickHandler;
            btnNavBack.Click -= navBackClickHandler;


            #endregion
            base.OnPause();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        /// <summary>
        /// Verifica as actualizações disponíveis e commuta para o buildupdate se a resposta vier válida
        /// </summary>
        /// <param name="uri">Url de origem</param>
        /// <param name="updateType">Tipo de actualização</param>
        private void GetAvailableUpdates(string uri, Core.Helpers.GeneralHelpers.UpdateTypeEnum updateType)
        {
            // Downloads uri/UPDATE_LIST.txt into appResourcesPath/BackupData. The first callback
            // feeds percentages to the dialog, and the second runs when DownloadFile2 completes
            // and picks the next step. Levels go User (company/user folder), Company (company
            // folder), Standard (STANDARD folder), then App. When CompareSoftwareVersions finds
            // packages it returns true and UpdateApplication continues the chain after installing
            // them, so each branch here advances only when nothing was found.
            GeneralHelpers.DownloadFile2(uri, "UPDATE_LIST.txt", Core.Model.SharedModel.appResourcesPath + "/BackupData",
                new Action<string, double>((message, percentage) =>
                {
                    this.RunOnUiThread(new Action(() =>
                    {
                        try
                        {
                            // Convert.ToInt32 rounds the double, so 42.6 becomes 43; the empty
                            // catch keeps a bad progress value from breaking the callback.
                            this.downloadProgressDialog.Progress = Convert.ToInt32(percentage);
                        }
                        catch { }
                    }));
                }),
                    new Action(() =>
                    {

                        /*Se foi feito download com sucesso da lista de actualizações*/
                        if (updateType == Core.Helpers.GeneralHelpers.UpdateTypeEnum.User)
                        {
                            // False means the list held no newer package or could not be read, so
                            // the company folder is checked next.
                            if (!this.CompareSoftwareVersions(uri, Core.Helpers.GeneralHelpers.UpdateTypeEnum.User))
                            {
                                GetAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/" + Core.Model.SharedModel.currentCompany.CompanyID, Core.Helpers.GeneralHelpers.UpdateTypeEnum.Company);
                            }
                        }
                        else if (updateType == Core.Helpers.GeneralHelpers.UpdateTypeEnum.Company)
                        {
                            if (!this.CompareSoftwareVersions(uri, Core.Helpers.GeneralHelpers.UpdateTypeEnum.Company))
                            {
                                GetAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/STANDARD/", Core.Helpers.GeneralHelpers.UpdateTypeEnum.Standard);
                            }
                        }
                        else if (updateType == Core.Helpers.GeneralHelpers.UpdateTypeEnum.Standard)
                        {
                            if (!this.CompareSoftwareVersions(uri, Core.Helpers.GeneralHelpers.UpdateTypeEnum.Standard))
                            {

                                // The App level reuses the user-folder path, and
                                // GetAppAvailableUpdates downloads APP_UPDATE_LIST.txt from it.
                                GetAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/" + Core.Model.SharedModel.currentCompany.CompanyID + "/" + Core.Model.SharedModel.currentUser.UserID, Core.Helpers.GeneralHelpers.UpdateTypeEnum.App);
                            }
                        }
                        else if (updateType == Core.Helpers.GeneralHelpers.UpdateTypeEnum.App)
                        {
                            // The app-build check always starts at its own User level, whatever
                            // level led here.
                            GetAppAvailableUpdates(uri, GeneralHelpers.UpdateTypeEnum.User);
                            // The shared SkyDB reader and command in SharedModel are closed and
                            // disposed once the chain reaches the App step, before the final
                            // status is shown.
                            Core.Model.SharedModel.SkyDBDataReader.Close();
                            Core.Model.SharedModel.SkyDBDataReader.Dispose();
                            Core.Model.SharedModel.SkyDBCommand.Dispose();

                            // Final UI step: the status shows either the app-update line built
                            // from appVersion or the up-to-date message. The version label is
                            // refreshed because the steps before may have changed appVersion and
                            // appUpdateVersion, and then the dialog is dismissed.
                            base.RunOnUiThread(new Action(() =>
                            {
                                // The app check above has run; an offered app update is named instead.
                                this.lblStatus.Text = urlUpdate != string.Empty ? Core.Helpers.GeneralHelpers.translate("Atualização: " + GeneralHelpers.UpdateTypeEnum.App.ToString() + " v:" + Core.Model.SharedModel.appVersion, "", "", "", "", false)
                                    : Core.Helpers.GeneralHelpers.translate("O seu equipamento já se encontra actualizado com a última versão do MidaVo®!", "", "", "", "", false);
                                this.lblAppVersion.Text = string.Format(Core.Helpers.GeneralHelpers.translate("MidaVo® - Android edition Versão instalada:", "", "", "", "", false)
                                    + Core.Model.SharedModel.appVersion + System.Environment.NewLine + Core.Model.SharedModel.appUpdateVersion);
                                this.downloadProgressDialog.Dismiss();
                            }));

                        }




                    }));




        }


        /// <summary>
        /// Verifica as actualizações da aplicação e actualiza
        /// </summary>
        /// <param name="uri">Caminho onde se encontra o ficheiro de actualizações</param>
        /// <param name="updateType">Tipo de update</param>
        private void GetAppAvailableUpdates(string uri, Core.Helpers.GeneralHelpers.UpdateTypeEnum updateType)
        {
            // Uses the same download pattern for uri/APP_UPDATE_LIST.txt, with its own chain of
            // User, Company and Standard. The first level where CompareApplicationVersions returns
            // a non-empty URL stops the chain and shows that URL in the WebView. If Standard also
            // finds nothing, urlUpdate stays empty and no page is shown.
            GeneralHelpers.DownloadFile2(uri, "APP_UPDATE_LIST.txt", Core.Model.SharedModel.appResourcesPath + "/BackupData",
            new Action<string, double>((message, percentage) =>
            {
                this.RunOnUiThread(new Action(() =>
                {
                    try
                    {
                        this.downloadProgressDialog.Progress = Convert.ToInt32(percentage);
                    }
                    catch { }
                }));
            }),
                new Action(() =>
                {
                    if (updateType == Core.Helpers.GeneralHelpers.UpdateTypeEnum.User)
                    {
                        // urlUpdate is a field, so this result is also read by the final status
                        // message in GetAvailableUpdates.
                        urlUpdate = this.CompareApplicationVersions(uri);

                        if (urlUpdate == string.Empty)
                        {
                            GetAppAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/" + Core.Model.SharedModel.currentCompany.CompanyID, Core.Helpers.GeneralHelpers.UpdateTypeEnum.Company);
                        }
                        else
                        {
                            // LoadUrl and Visibility touch views, so they go through
                            // RunOnUiThread.
                            this.RunOnUiThread(() => {
                                webBrowser.LoadUrl(urlUpdate);
                                this.webBrowser.Visibility = ViewStates.Visible;
                            });


                            // Only the User level renames its list on the FTP server after finding
                            // an app build. APP_UPDATE_LIST.txt under
                            // GetFTPFolder()/CompanyID/UserID gets a timestamp suffix, so that
                            // file name no longer exists in that folder. Company and Standard
                            // lists are left in place.
                            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(Core.Model.SharedModel.GetFTPFolder() + "/" +
                            Core.Model.SharedModel.currentCompany.CompanyID + "/" + Core.Model.SharedModel.currentUser.UserID + "/APP_UPDATE_LIST.txt");
                            ftpWebRequest.Method = WebRequestMethods.Ftp.Rename;
                            ftpWebRequest.Credentials = new NetworkCredential(Core.Model.SharedModel.WEBUPDATES_FTP_USERNAME, Core.Model.SharedModel.WEBUPDATES_FTP_PASSWORD);

                            // ToString("s") gives a sortable date-time, and its colons are
                            // replaced with underscores; a time part of 14:05:09 becomes 14_05_09.
                            ftpWebRequest.RenameTo = "APP_UPDATE_LIST_" + DateTime.Now.ToString("s").Replace("/", "_").Replace(":", "_") + ".txt";
                            // GetResponse sends the rename command, and any FTP error surfaces as
                            // an exception from this call, with no handler in this method.
                            ftpWebRequest.GetResponse();

                        }
                    }
                    else if (updateType == Core.Helpers.GeneralHelpers.UpdateTypeEnum.Company)
                    {
                        urlUpdate = this.CompareApplicationVersions(uri);

                        if (urlUpdate == string.Empty)
                        {
                            GetAppAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/STANDARD/", Core.Helpers.GeneralHelpers.UpdateTypeEnum.Standard);
                        }
                        else
                        {
                            this.RunOnUiThread(() => {
                                webBrowser.LoadUrl(urlUpdate);
                                this.webBrowser.Visibility = ViewStates.Visible;
                            });
                        }
                    }
                    else if (updateType == Core.Helpers.GeneralHelpers.UpdateTypeEnum.Standard)
                    {
                        urlUpdate = this.CompareApplicationVersions(uri);

                        if (urlUpdate != string.Empty)
                        {
                            this.RunOnUiThread(() => {
                                webBrowser.LoadUrl(urlUpdate);
                                this.webBrowser.Visibility = ViewStates.Visible;
                            });

                        }

                    }

                }));



        }

        /// <summary>
        /// Compara as versões do software
        /// </summary>
        /// <param name="uri">Path</param>
        /// <param name="type">Tipo de Update</param>
        /// <returns>Indicador se é aplicável a actualização do software</returns>
        private bool CompareSoftwareVersions(string uri, GeneralHelpers.UpdateTypeEnum type)
        {
            // Reads the downloaded BackupData/UPDATE_LIST.txt line by line, with fields separated
            // by '|'. Only lines whose first field is APPVERSION and whose second field is newer
            // than appUpdateVersion are kept. The uri argument is only passed on to
            // UpdateApplication, which downloads the packages from it.
            try
            {
                // The list is rebuilt on every call and shared with UpdateApplication, which
                // removes each version as it is handled.
                this.AvailableUpdatesList = new List<string>();

                using StreamReader streamReader = new StreamReader(Core.Model.SharedModel.appResourcesPath + "/BackupData/" + "UPDATE_LIST.txt", System.Text.Encoding.Default);
                string[] splittedLine = null;
                // Peek returns -1 at the end of the stream and ends the loop; an empty file leaves
                // the list empty, so the method returns false.
                while (streamReader.Peek() >= 0)
                {
                    splittedLine = (streamReader.ReadLine()).Split('|');
                    // With appUpdateVersion 1.2 and lines APPVERSION|1.3, APPVERSION|1.1 and
                    // APPVERSION|1.5, the list holds 1.3 and 1.5. A line starting with APPVERSION
                    // but lacking a '|' throws at index 1, and the catch returns false.
                    if (splittedLine[0] == "APPVERSION" && GeneralHelpers.CompareVersions(splittedLine[1], Core.Model.SharedModel.appUpdateVersion) > 0)
                    {
                        //Adiciona às actualizações disponíveis
                        this.AvailableUpdatesList.Add(splittedLine[1]);
                    }

                }

                if (AvailableUpdatesList.Count() > 0)
                {
                    // OrderBy with CompareVersions sorts ascending, so the lowest pending version
                    // (1.3 in the example) is installed first. Returning true tells
                    // GetAvailableUpdates not to advance, because UpdateApplication continues the
                    // chain.
                    UpdateApplication(this.AvailableUpdatesList.OrderBy(w => w, Comparer<string>.Create(GeneralHelpers.CompareVersions)).Take(1).SingleOrDefault(), uri, type);
                    return true;
                }
                else
                {

                    return false;
                }

            }
            catch
            {
                // Any exception, such as a missing list file, counts as no updates, so the chain
                // moves to the next level.
                return false;
            }
        }

        /// <summary>
        /// Actualiza os bytes a partir de uma lista de arrays
        /// </summary>
        /// <param name="version">Versão utilizada</param>
        /// <param name="uri">Path do para onde está a gestão das versões</param>
        /// <param name="type">Tipo de actualização</param>
        private bool UpdateApplication(string version, string uri, GeneralHelpers.UpdateTypeEnum type)
        {
            // Handles one package, then either recurses for the next pending version or advances
            // the level chain. The status line is set first, and then version.zip is downloaded
            // from uri straight into appResourcesPath. The return value is always true and does
            // not reflect the install result.
            this.RunOnUiThread(() =>
                                    {
                                        this.lblStatus.Text = Core.Helpers.GeneralHelpers.translate("Atualização: " + type.ToString() + " v:" + version, "", "", "", "", false);
                                    });

            GeneralHelpers.DownloadFile2(uri, version + ".zip", Core.Model.SharedModel.appResourcesPath,
            new Action<string, double>((message, percentage) =>
            {
                this.RunOnUiThread(new Action(() =>
                {
                    try
                    {
                        this.downloadProgressDialog.Progress = Convert.ToInt32(percentage);


                    }
                    catch { }
                }));
            }),
                new Action(() =>
                {


                    #region Caso tenha correcto o ficheiro .zip

                    //Actualiza na memória a referência à última versão tratada
                    this.AvailableUpdatesList.Remove(this.AvailableUpdatesList.Where(w => w.Equals(version)).Take(1).SingleOrDefault());

                    #region Desempacotamento da actualização

                    // The version is removed from AvailableUpdatesList before this check. A
                    // missing zip is therefore skipped rather than retried, and appUpdateVersion
                    // stays unchanged for it.
                    string zipFile = Path.Combine(Core.Model.SharedModel.appResourcesPath, version + ".zip");
                    if (File.Exists(zipFile))
                    {
                        // Each entry is extracted under appResourcesPath at its relative path,
                        // overwriting existing files; its directory is created first, and entries
                        // with an empty Name (folder entries) are not written as files.
                        using (ZipArchive archive = ZipFile.OpenRead(zipFile))
                        {
                            foreach (ZipArchiveEntry entry in archive.Entries)
                            {
                                string target = Path.Combine(Core.Model.SharedModel.appResourcesPath, entry.FullName);
                                Directory.CreateDirectory(Path.GetDirectoryName(target));
                                if (entry.Name != "") entry.ExtractToFile(target, true);
                            }
                        }

                        // appUpdateVersion moves to this version only after extraction, so later
                        // comparisons against UPDATE_LIST.txt skip it.
                        Core.Model.SharedModel.appUpdateVersion = version;

                        AppStatusRepository.UpdateHistory("Update" + type.ToString(), type.ToString());

                        // The app status is reloaded after the new files are in place.
                        GeneralHelpers.LoadAppStatus(true);
                    }


                    // Remaining versions are installed one per recursion, lowest first; after 1.3,
                    // the next call installs 1.5.
                    if (AvailableUpdatesList.Count > 0)
                    {
                        UpdateApplication(this.AvailableUpdatesList.OrderBy(w => w, Comparer<string>.Create(GeneralHelpers.CompareVersions)).Take(1).SingleOrDefault(), uri, type);
                    }
                    else
                    {

                        // With no versions left, the chain resumes at the next level. Only the
                        // User level first renames UPDATE_LIST.txt on FTP, using the same
                        // timestamp naming as the app list.
                        if (type == GeneralHelpers.UpdateTypeEnum.User)
                        {
                            //Após setr instalado o update renomea a lista de actualização para não ser preciso voltar a instalar;
                            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(Core.Model.SharedModel.GetFTPFolder() + "/" + Core.Model.SharedModel.currentCompany.CompanyID +
                                "/" + Core.Model.SharedModel.currentUser.UserID + "/UPDATE_LIST.txt");
                            ftpWebRequest.Method = WebRequestMethods.Ftp.Rename;
                            ftpWebRequest.Credentials = new NetworkCredential(Core.Model.SharedModel.WEBUPDATES_FTP_USERNAME, Core.Model.SharedModel.WEBUPDATES_FTP_PASSWORD);

                            ftpWebRequest.RenameTo = "UPDATE_LIST_" + DateTime.Now.ToString("s").Replace("/", "_").Replace(":", "_") + ".txt";
                            ftpWebRequest.GetResponse();

                            GetAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/" +
                                Core.Model.SharedModel.currentCompany.CompanyID, Core.Helpers.GeneralHelpers.UpdateTypeEnum.Company);
                        }
                        else if (type == GeneralHelpers.UpdateTypeEnum.Company)
                        {
                            GetAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/STANDARD/", Core.Helpers.GeneralHelpers.UpdateTypeEnum.Standard);

                        }
                        else if (type == GeneralHelpers.UpdateTypeEnum.Standard)
                        {
                            // After Standard, the chain moves to the App step at the user-folder
                            // path, the same path GetAvailableUpdates uses.
                            GetAvailableUpdates(Core.Model.SharedModel.GetWebUpdateFolder() + "/" + Core.Model.SharedModel.currentCompany.CompanyID + "/" + Core.Model.SharedModel.currentUser.UserID, Core.Helpers.GeneralHelpers.UpdateTypeEnum.App);
                        }
                    }

                    #endregion

                    #endregion

                }));

            return true;
        }

        /// <summary>
        /// Compara as versões da aplicação
        /// </summary>
        /// <param name="uri">Localização das actualizações</param>
        /// <returns>Indicador se a sincronização passou</returns>
        private string CompareApplicationVersions(string uri)
        {
            try
            {
                using StreamReader streamReader = new StreamReader(Core.Model.SharedModel.appResourcesPath + "/BackupData/" + "APP_UPDATE_LIST.txt", System.Text.Encoding.Default);
                string[] splittedLine = null;
                string url_update = string.Empty;
                while (streamReader.Peek() >= 0)
                {
                    splittedLine = (streamReader.ReadLine()).Split('|');
                    if (splittedLine[0] == "EXECVERSION" && GeneralHelpers.CompareVersions(splittedLine[1], Core.Model.SharedModel.appVersion) > 0)
                    {
                        // On iOS an itms-services manifest link is returned; on any other platform
                        // a fixed download-folder URL is returned.
                        if (Core.Model.SharedModel.plataformEnum == Core.Model.SharedModel.PlataformEnum.IOS)
                        {
                            url_update = "itms-services://?action=download-manifest&url=https://updates.example/ios/MidaVo.plist";
                        }
                        else
                        {
                            url_update = "https://updates.example/midavo/webupdates/Android/SKY/";
                        }


                        // appVersion is overwritten as soon as a newer line is read, so the final
                        // status and version label already show the new build number.
                        Core.Model.SharedModel.appVersion = splittedLine[1];

                        AppStatusRepository.UpdateHistory("Update App", "APP");
                    }

                }
                return url_update;

            }
            catch
            {
                // On error, the empty string means no app update, but appVersion and history
                // changes made for lines read before the error remain.
                return string.Empty;
            }
        }


        /// <summary>
        /// Liberta os objectos para o GC fazer o destroy mais rapidamente
        /// </summary>
        private void DisposeObjects()
        {
            // Releases the managed wrappers of the views and the dialog kept in fields; it is
            // called from OnDestroy, and none of these objects may be used afterwards.
            this.lblStatus.Dispose();
            this.lblAppVersion.Dispose();
            this.btnSynchronize.Dispose();
            this.operationLayout.Dispose();
            this.btnNavBack.Dispose();
            this.btnNavNext.Dispose();
            this.txtTitle.Dispose();
            this.webBrowser.Dispose();
            this.downloadProgressDialog.Dispose();
        }

        /// <summary>
        /// Fecho da janela
        /// </summary>
        protected override void OnDestroy()
        {
            // The views are disposed before base.OnDestroy, and a full collection over all
            // generations follows.
            this.DisposeObjects();

            base.OnDestroy();

            GC.Collect(GC.MaxGeneration);
        }

        #endregion
    }
}
