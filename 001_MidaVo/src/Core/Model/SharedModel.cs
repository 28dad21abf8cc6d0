/*
 * Holds the app's shared static state and one shared SQLite connection with helpers that run
 * commands and queries on it. The state covers the current user, company, document, article, skin,
 * printer, list navigation and sync markers. Each database helper first calls openConn, which
 * builds the connection when its connection string is empty and opens it when it is not open, then
 * locks on SkyDBConnection while it executes. The helpers store the command they build in the
 * shared SkyDBCommand field, so each call replaces the command an earlier caller may still reach
 * through that field. Other members turn date tags into DateTime values and pick platform-specific
 * update and FTP folders from plataformEnum.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Globalization;
using Mono.Data.Sqlite;
using MidaVo.Core.Core.Model;
using MidaVo.Core.Helpers;

namespace MidaVo.Core.Model
{
    /// <summary>
    /// Every member is static, so all callers in the process read and write the same single copy of
    /// this state.
    /// </summary>
    public class SharedModel
    {
        public static string PendentLinkFunction { get; set; }
        public static IDictionary<string, string> ArticleAutocompleteDataDict = new Dictionary<string, string>();
        public static List<string> ArticleAutocompleteData = new List<string>();
        public static string LastArticleAutocompleteQuery = "";

        public static int OPERATION_AUTOLOAD_ARTICLE_LENGTH = 999999999; //Não efetua pdidop para obter o artigo.
        public static int OPERATION_AUTOCOMPLETE_ARTICLE_LENGTH = 3;
        public static int DefaultListItemHeight = 80;
        public static string DeviceScreenOrientation = "";
        public static bool FullLogRegister = false;
        public static bool KeepMainTimerAlive = false;
        public static bool SyncSkyServiceIsRunning = false;
        public enum PlataformEnum { Android, IOS, WindowsPhone }
        public static PlataformEnum plataformEnum;
        public enum HardwareVersion { iPhone, iPhone3G, iPhone3GS, iPhone4, iPod1G, iPod2G, iPod3G, iPad, iPhoneSimulator, iPhone4Simulator, iPadSimulator, Unknown }
        public static HardwareVersion iOSHardwareVersion;
        public static bool DocumentInProcess = false;
        public static string LOAD_ARTICLE_FOR_OPERATION = "";
        public static string LOAD_ARTICLE_FOR_OPERATION_LIST = "ARTICLE_FOR_OPERATION";
        /// <summary>
        /// Backing field for currentDB; it stays null until a value is assigned through the
        /// property.
        /// </summary>
        private static string CurrentDB = null;
        public static string currentDB
        {
            get
            {
                return CurrentDB;
            }
            set
            {
                if (CurrentDB != value) CurrentDB = value;
            }
        }

        public static int zoomWidth = 1;
        public static int zoomHeight = 1;

        public enum SkinEnum { light, lightflatblue, darkPlasticGUI, lightblack, skymobileblue, basicdark, defaultSkin, tiffany, blackgold, classic }
        public static SkinEnum skinEnum;

        public static bool IsUserLoged { get; set; }

        /// <summary>
        /// Read once, when the type is first initialised, from the assembly that contains this
        /// class.
        /// </summary>
        public static System.Version System_Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        public static string appVersion = string.Format("{0}.{1}.{2}.{3}", System_Version.Major, System_Version.Minor, System_Version.Build, System_Version.Revision);
        public static string appUpdateVersion = string.Empty;

        public static string appCertificationPrivateKeyVersion = "1";
        public static string appCertificationPrivateKey = "YOUR_RSA_PRIVATE_KEY_XML";

        public static string appCertificationNumber = "1551";

        public static string WEBUPDATES_URL = string.Empty;
        public static string WEBUPDATES_FTP_URL = string.Empty;
        public static string SQL_ROWGUID_STATEMENT = string.Empty;

        public static string WEBUPDATES_FTP_USERNAME = "ftpfiles";
        public static string WEBUPDATES_FTP_PASSWORD = "YOUR_FTP_PASSWORD";

        public static string appResourcesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Path.Combine keeps the ".." segment as text, so the result is the Personal folder
        /// followed by "../Library" and is not normalised here.
        /// </summary>
        public static string appResourcesLibraryPath = System.IO.Path.Combine(appResourcesPath, "..", "Library");

        public static string appSkin = "LightFlatBlue";
        public static bool AdminPermission = false;
        /// <summary>
        /// Built once at type initialisation from the initial appSkin, so assigning appSkin later
        /// does not change this path. With the initial value it reads the Personal folder followed
        /// by "//SKIN//LightFlatBlue//".
        /// </summary>
        public static string appSkinImagesPath = appResourcesPath + "//SKIN//" + appSkin + "//";

        public static DateTime LastSyncDate = new DateTime(1900, 1, 1);
        /// <summary>
        /// A new GUID is generated once per process, when the type is first initialised.
        /// </summary>
        public static string MainSyncID = Guid.NewGuid().ToString();
        public static DateTime LastSyncDateByTable = new DateTime(1900, 1, 1);

        /// <summary>
        /// Captured once from the current culture at type initialisation; a later culture change is
        /// not reflected here.
        /// </summary>
        public static string SystemCurrencySymbol = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

        #region Models

        public static IList<AppParameterModel> currentAppParameters = new List<AppParameterModel>();
        public static TerminalModel currentTerminal = new TerminalModel();
        public static CompanyModel currentCompany = new CompanyModel();
        public static UserModel currentUser = new UserModel();
        public static EntityModel currentEntity = new EntityModel();
        public static string LastEntity = "";
        public static string LastEntityAutoLoadDynPage = "";

        public static DocumentTypeModel currentDocumentType = new DocumentTypeModel();
        /// <summary>
        /// Static initialisers run in the order they appear in the source, so currentDocumentType
        /// and currentEntity already exist when they are passed to this constructor. Moving this
        /// line above them would pass null instead.
        /// </summary>
        public static DocumentModel currentDocument = new DocumentModel(currentDocumentType, currentEntity);
        public static DocumentLineModel currentDocumentLine = new DocumentLineModel();
        public static string CurrentCarriageDocumentNumber = "";
        public static ArticleModel currentArticle = new ArticleModel();

        public static DocumentTypeModel currentAccountingDocumentType = new DocumentTypeModel();
        /// <summary>
        /// Relies on the same initialisation order as currentDocument. It receives
        /// currentAccountingDocumentType, declared just above, and the same currentEntity instance
        /// that currentDocument received.
        /// </summary>
        public static DocumentAccountingModel currentAccountingDocument = new DocumentAccountingModel(currentAccountingDocumentType, currentEntity);
        public static PaymentMethodModel currentPaymentMethod = new PaymentMethodModel();
        public static DocumentAccountingLineModel currentAccountingDocumentLine = new DocumentAccountingLineModel();

        public static TaskModel currentTask = new TaskModel();
        public static RouteModel currentRoute = new RouteModel();
        public static WorkCicleModel currentWorkCicle = new WorkCicleModel();
        public static Dictionary<string, bool> RuningSystemTasks = new Dictionary<string, bool>();
        public static bool IsRuningSystemTask = false;
        public static SystemTasksModel[] CurrentSystemTasks;
        public static SystemTasksModel CurrentSystemTask;

        public static string LastDBManagerQuery = string.Empty;

        public static string CurrentPrinterName = string.Empty;
        public static string CurrentMacAddressPrinter = string.Empty;
        public static Encoding CurrentPrintEncoding = Encoding.Default;

        //moedeiro
        public static string CurrentCoinAcceptorBTName = string.Empty;
        public static string CurrentCoinAcceptorBTMacAddress = string.Empty;

        public static Skin skin = new Skin();
        public static string MainViewListID = "MAINMENU";
        public static bool MainViewMustReload = true;

        public static string FORM_BACK_FUNCTION = ""; //usado para call function backpress
        public static SearchListModel.SearchList current2ndList = new SearchListModel.SearchList();
        public static IList<ScrollListHistoryItemModel> currentListTotalHistory = new List<ScrollListHistoryItemModel>();
        public static ScrollListHistoryItemModel currentListHistory;
        public static IList<GenericTabModel> currentTabItems = new List<GenericTabModel>();
        public static IList<GenericDimensionModel> currentTemporaryBasket = new List<GenericDimensionModel>();
        public static DimensionPropertiesModel CurrentDimensionProperties = new DimensionPropertiesModel();
        /// <summary>
        /// Usado apenas pelas escalas.
        /// </summary>
        public static string CurrentView = string.Empty;
        public static string ListControl_SelectedID = string.Empty;
        public static int MainViewID = 0;
        #endregion

        /// <summary>
        /// A list of pairs rather than a dictionary, so the same key may appear more than once and
        /// lookups must scan it.
        /// </summary>
        public static IList<KeyValuePair<string, string>> TranslationsList = new List<KeyValuePair<string, string>>();


        #region Catalogos
        public static string CATALOG_ARTICLE_PHOTOS_FOLDER = "";
        public static string CATALOG_CATALOGS_PHOTOS_FOLDER = "";
        public static string CATALOG_SUBCATALOGS_PHOTOS_FOLDER = "";

        public static string currentCatalogID = "";
        public static string currentSubCatalogID = "";
        public static string currentCategoryID = "";



        #endregion

        #region Database
        /// <summary>
        /// Created when the type is first initialised, without forcing database initialisation.
        /// openConn replaces this object whenever its connection string is empty.
        /// </summary>
        public static SqliteConnection SkyDBConnection = new SqliteConnection(MidaVo.Core.Repository.RepositoryCore.GetConnection(false));
        public static SqliteCommand SkyDBCommand;
        public static SqliteDataReader SkyDBDataReader;
        public static SqliteDataAdapter SkyDBDataAdapter;

        /// <summary>
        /// Requires SkyDBDataReader to be non-null, as it is after GetDynamicFile has run;
        /// otherwise Close throws a NullReferenceException.
        /// </summary>
        public static void SkyDBDataReaderClose()
        {
            SkyDBDataReader.Close();
            SkyDBDataReader.Dispose();
        }

        public static AppParameterModel GetAppParameter(string ParamID)
        {
            // Matching is exact and case-sensitive. Take(1) keeps SingleOrDefault from throwing
            // when several parameters share an ID, so the first one in list order wins.
            AppParameterModel APM = currentAppParameters.Where(w => w.ParameterID.Equals(ParamID)).Take(1).SingleOrDefault();
            if (APM != null) return APM;
            // A missing parameter yields a fresh default model instead of null, so callers can
            // read its properties without a null check.
            return new AppParameterModel();
        }

        /// <summary>
        /// Reports failure by returning false rather than throwing. Most helpers below ignore that
        /// result, so their own command execution is what fails next.
        /// </summary>
        public static bool openConn(bool forceToInitiateDatabase = false)
        {
            try
            {
                // An empty connection string means the object has no settings. A new connection is
                // built, passing forceToInitiateDatabase through, and opened; otherwise the
                // existing object is reused.
                if (SharedModel.SkyDBConnection.ConnectionString.Equals(string.Empty))
                {
                    SharedModel.SkyDBConnection = new SqliteConnection(MidaVo.Core.Repository.RepositoryCore.GetConnection(forceToInitiateDatabase));
                    SharedModel.SkyDBConnection.Open();
                }

                if (SharedModel.SkyDBConnection.State != System.Data.ConnectionState.Open)
                {
                    SharedModel.SkyDBConnection.Open();
                }

                return true;
            }
            catch (Exception ex)
            {
                // No log entry is written when the connection string is still empty, so a failure
                // to build one leaves no trace in the log.
                if (SharedModel.SkyDBConnection.ConnectionString != string.Empty)
                    MidaVo.Core.Helpers.GeneralHelpers.SaveToLog(ex.Message, "OPEN DATABASE!", true);
                return false;
            }


        }

        /// <summary>
        /// Does nothing when the connection is already closed. Otherwise it disposes the shared
        /// command and reader before closing and disposing the connection, so openConn has to bring
        /// the connection back before the next query.
        /// </summary>
        public static bool closeConn()
        {
            try
            {
                // SkyDBCommand and SkyDBDataReader are disposed when they were ever assigned.
                if (SharedModel.SkyDBConnection.State != System.Data.ConnectionState.Closed)
                {
                    SharedModel.SkyDBCommand?.Dispose();
                    SharedModel.SkyDBDataReader?.Dispose();
                    SharedModel.SkyDBConnection.Close();
                    SharedModel.SkyDBConnection.Dispose();
                }
                return true;
            }
            catch (Exception ex)
            {
                MidaVo.Core.Helpers.GeneralHelpers.SaveToLog(ex.Message, "closeConn", true);
                return false;
            }
        }

        /// <summary>
        /// Every restart is logged, even when it succeeds. The result is openConn's result; whether
        /// closeConn succeeded is not checked.
        /// </summary>
        public static bool restartConn()
        {
            try
            {
                MidaVo.Core.Helpers.GeneralHelpers.SaveToLog("restartConn", "restartConn", true);
                closeConn();
                return openConn();
            }
            catch (Exception ex)
            {
                MidaVo.Core.Helpers.GeneralHelpers.SaveToLog(ex.Message, "restartConn", true);
                return false;
            }
        }

        /// <summary>
        /// Expands current-variable tokens with ReplaceCurrentVars before executing, and returns
        /// the number of affected rows. Any error is logged together with the original text and
        /// yields 0, so 0 can mean either no rows changed or a failure.
        /// </summary>
        public static int SqlExecuteCommand(string sqlCommandText)
        {
            try
            {
                openConn();
                // The lock is taken on whichever connection object SkyDBConnection holds at that
                // moment. It serialises this call with the other helpers that lock the same
                // object.
                lock (SharedModel.SkyDBConnection)
                {
                    SharedModel.SkyDBCommand = new SqliteCommand(MidaVo.Core.Helpers.GeneralHelpers.ReplaceCurrentVars(sqlCommandText), SkyDBConnection);
                    return SharedModel.SkyDBCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MidaVo.Core.Helpers.GeneralHelpers.SaveToLog(ex.Message + " - " + sqlCommandText, "SqlExecuteCommand", true);
                return 0;
            }
        }

        /// <summary>
        /// Unlike the string overload, this one runs the command text as given, with no
        /// ReplaceCurrentVars step, and rethrows failures to the caller after logging them when
        /// save_log_on_error is true.
        /// </summary>
        public static int SqlExecuteCommand(SqliteCommand sqlCommand, Boolean disposeCommand = true, Boolean save_log_on_error = true)
        {
            try
            {
                openConn();

                lock (SharedModel.SkyDBConnection)
                {
                    // The command executes on the connection it was created with, which is the
                    // shared one when it came from NewSkyDBCommand.
                    return sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (save_log_on_error) MidaVo.Core.Helpers.GeneralHelpers.SaveToLog(ex.Message + " - " + sqlCommand.CommandText, "SqlExecuteCommand", true);
                throw ex;
            }
        }

        /// <summary>
        /// GetDynamicFile uses this together with NewSkyDBCommand to bind its filter values as
        /// named parameters instead of writing them into the SQL text.
        /// </summary>
        public static void AddSkyDBParameter(ref SqliteCommand SkyDBComm, string ParamName, object ParamValue)
        {
            SkyDBComm.Parameters.Add(new SqliteParameter(ParamName, ParamValue));
        }

        /// <summary>
        /// Returns the first column of the first row as a string, without ReplaceCurrentVars. A
        /// NULL value gives "" because DBNull converts to an empty string. A query with no rows
        /// makes ExecuteScalar return null, and the resulting NullReferenceException is logged and
        /// rethrown.
        /// </summary>
        public static string SqlExecuteScalar(string sqlCommand)
        {
            try
            {
                openConn();
                lock (SkyDBConnection)
                {
                    SharedModel.SkyDBCommand = new SqliteCommand(sqlCommand, SkyDBConnection);

                    return SharedModel.SkyDBCommand.ExecuteScalar().ToString();
                }
            }
            catch (Exception ex)
            {
                MidaVo.Core.Helpers.GeneralHelpers.SaveToLog(ex.Message + " - " + sqlCommand, "SqlExecuteScalar", true);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the reader and also writes it to the ref argument; the caller must close it.
        /// When openConn fails, this only logs and continues, so ExecuteReader then throws and
        /// control reaches the catch.
        /// </summary>
        public static SqliteDataReader SqlReader(string sqlCommand, ref SqliteDataReader sqlDataReader)
        {
            try
            {
                if (!openConn()) MidaVo.Core.Helpers.GeneralHelpers.SaveToLog("não foi possivel abrir a BD!", "SQLREADERERROR", true);

                lock (SkyDBConnection)
                {
                    SharedModel.SkyDBCommand = new SqliteCommand(sqlCommand, SkyDBConnection);
                    sqlDataReader = SharedModel.SkyDBCommand.ExecuteReader();

                    return sqlDataReader;
                }
            }
            catch (Exception ex)
            {
                MidaVo.Core.Helpers.GeneralHelpers.SaveToLog(ex.Message + "  cmd:" + sqlCommand, "SqlReader", true);
                SharedModel.SkyDBCommand = new SqliteCommand("SELECT 1 as F1 where 1=2", SkyDBConnection); //provoco um erro para poder devolver um dataReader para evitar matar o program
                // The fallback query matches no rows, so a caller that loops on Read gets an empty
                // result instead of an exception. This needs the connection to be open; if opening
                // it was what failed, this ExecuteReader throws out of the method.
                sqlDataReader = SharedModel.SkyDBCommand.ExecuteReader();
                return sqlDataReader;
            }
        }

        /// <summary>
        /// Opens the shared connection before wrapping the command, so the adapter can run the
        /// command on the connection it was created with.
        /// </summary>
        public static SqliteDataAdapter NewDataAdapter(SqliteCommand sqlCommand = null, SqliteConnection SkyDBConn = null)
        {
            if (SkyDBConn == null) SkyDBConn = SkyDBConnection;
            openConn();
            return new SqliteDataAdapter(sqlCommand);
        }

        /// <summary>
        /// Returns the column names and one dictionary per row, keyed by column name, with every
        /// value stored as a string. No catch surrounds Fill, so query errors reach the caller. A
        /// query that returns no rows gives two empty lists.
        /// </summary>
        public static (List<string>, List<Dictionary<string, object>>) GetDataQueryWithColumns(string query)
        {
            List<string> result_cols = new List<string>();
            List<Dictionary<string, object>> result_rows = new List<Dictionary<string, object>>();

            // Tokens are expanded here because NewSkyDBCommand passes the text through unchanged.
            SkyDBCommand = NewSkyDBCommand(GeneralHelpers.ReplaceCurrentVars(query));
            SqliteDataAdapter SkyDBAdapter = new SqliteDataAdapter(SkyDBCommand);
            System.Data.DataSet SkyDBDataSet = new System.Data.DataSet("dbAdapter");

            // Fill returns the number of rows added; 0 skips all processing.
            var counter = SkyDBAdapter.Fill(SkyDBDataSet);
            GC_Collect();

            if (counter > 0)
            {
                for (int i = 0; i < SkyDBDataSet.Tables.Count; i++)
                {
                    if (SkyDBDataSet.Tables[i].Rows.Count > 0)
                    {

                        for (int r = 0; r < SkyDBDataSet.Tables[i].Rows.Count; r++)
                        {
                            try
                            {
                                // Column names are taken once, from the first row of the first
                                // table that has rows. Later rows and tables are matched to them
                                // by position.
                                if (result_cols.Count == 0)
                                {
                                    for (int c = 0; c < SkyDBDataSet.Tables[i].Columns.Count; c++)
                                    {
                                        result_cols.Add(SkyDBDataSet.Tables[i].Columns[c].ColumnName);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }


                            Dictionary<string, object> temp_dict = new Dictionary<string, object>();
                            for (int c = 0; c < SkyDBDataSet.Tables[i].Columns.Count; c++)
                            {
                                String valor_temp_finaL = "";
                                // The key is looked up by column position, so each row's values
                                // line up with result_cols in order.
                                String origem_coluna_final = result_cols[c];

                                if (SkyDBDataSet.Tables[i].Columns[c].DataType.ToString() == "System.Decimal")
                                {//decimal NÃO necessita da validação double pois a condição decimal é percurssora à double
                                    // Decimal values are converted to text with the current
                                    // culture, and any comma is then replaced. Under a culture
                                    // that writes 12,5 the stored value is "12.5", so decimal
                                    // columns always use '.' as the separator.
                                    valor_temp_finaL = SkyDBDataSet.Tables[i].Rows[r][c].ToString().Replace(",", ".");
                                }
                                else
                                {
                                    // NULL becomes "", because DBNull converts to an empty string.
                                    valor_temp_finaL = SkyDBDataSet.Tables[i].Rows[r][c].ToString();
                                }
                                // If two columns share a name, they collapse into one key, and the
                                // value of the later column wins.
                                temp_dict[origem_coluna_final] = valor_temp_finaL;
                            }
                            result_rows.Add(temp_dict);
                        }
                    }
                }
            }
            return (result_cols, result_rows);
        }

        /// <summary>
        /// Builds the command from the shared connection, stores it in SkyDBCommand and returns
        /// that same object. The text passes through CmdToSQLite, and a transaction is attached
        /// only when one is given.
        /// </summary>
        public static SqliteCommand NewSkyDBCommand(String sqlCommand, SqliteConnection SkyDBConn = null, SqliteTransaction SkyDBTrans = null)
        {
            if (SkyDBConn == null) SkyDBConn = SkyDBConnection;
            openConn();
            SkyDBCommand = SkyDBConnection.CreateCommand();
            SkyDBCommand.CommandText = CmdToSQLite(sqlCommand);
            if (SkyDBTrans != null) SkyDBCommand.Transaction = SkyDBTrans;
            return SkyDBCommand;
        }

        /// <summary>
        /// Returns the text unchanged. Command text built by NewSkyDBCommand passes through this
        /// method before it reaches SQLite.
        /// </summary>
        public static string CmdToSQLite(string cmd)
        {
            return cmd;
        }

        #region GetWebUpdateFolder
        /// <summary>
        /// No separator is inserted, so WEBUPDATES_URL must already end with one: a base ending in
        /// '/' gives that base followed by "Android". An unset platform value outside the three
        /// cases gives "".
        /// </summary>
        public static string GetWebUpdateFolder()
        {
            switch (plataformEnum)
            {
                case PlataformEnum.Android:
                    return WEBUPDATES_URL + "Android";
                case PlataformEnum.IOS:
                    return WEBUPDATES_URL + "iOS";
                case PlataformEnum.WindowsPhone:
                    return WEBUPDATES_URL + "PHONE";
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region GetDynamicFile
        /// <summary>
        /// Picks the most specific settings row. Each of UserID, ProfileID and CompanyID matches
        /// either exactly or through the '*' wildcard. Sorting descending puts an ID starting with
        /// a digit or letter before '*', which sorts lower in SQLite's default binary order. For
        /// example, rows with CompanyID 'C1' and '*' both match, and 'C1' is chosen. The result is
        /// "" when no row matches, when the row is in debug mode or not NORMAL, or on any error.
        /// </summary>
        public static String GetDynamicFile(string DynFileID, string DynFileType, string CompanyID, string ProfileID, string UserID)
        {
            try
            {
                String ReturnValue = "";
                Boolean InDebugMode = false;
                String Status = "NORMAL";
                SkyDBCommand = NewSkyDBCommand(@"SELECT  * FROM DynamicFileSettings WHERE DynFileID = @DynFileID and DynFileType=@DynFileType and (UserID=@UserID or UserID='*') and (ProfileID=@ProfileID or ProfileID='*')  and (CompanyID=@CompanyID or CompanyID='*') order by CompanyID desc, ProfileID desc,UserID  desc LIMIT 1");
                // Each argument becomes "" when null and then has its current-variable tokens
                // expanded before it is bound.
                AddSkyDBParameter(ref SkyDBCommand, "@DynFileID", GeneralHelpers.ReplaceCurrentVars(DynFileID ?? ""));
                AddSkyDBParameter(ref SkyDBCommand, "@DynFileType", GeneralHelpers.ReplaceCurrentVars(DynFileType ?? ""));
                AddSkyDBParameter(ref SkyDBCommand, "@UserID", GeneralHelpers.ReplaceCurrentVars(UserID ?? ""));
                AddSkyDBParameter(ref SkyDBCommand, "@ProfileID", GeneralHelpers.ReplaceCurrentVars(ProfileID ?? ""));
                AddSkyDBParameter(ref SkyDBCommand, "@CompanyID", GeneralHelpers.ReplaceCurrentVars(CompanyID ?? ""));
                // Only ExecuteReader runs under the lock; the row is read after the lock is
                // released.
                lock (SkyDBConnection)
                {
                    SkyDBDataReader = SkyDBCommand.ExecuteReader();
                }
                if (SkyDBDataReader.Read())
                {
                    // The content comes from DynFileContent, or from XMLFile when the first column
                    // cannot be read. If neither can be read, the reader is closed and ReturnValue
                    // stays "".
                    try { ReturnValue = SkyDBDataReader["DynFileContent"].ToString(); }
                    catch (Exception) { try { ReturnValue = SkyDBDataReader["XMLFile"].ToString(); } catch (Exception) { SkyDBDataReader.Close(); } }
                    // Boolean.Parse accepts "True" or "False" in any letter case. Anything else
                    // leaves InDebugMode false and closes the reader.
                    try { InDebugMode = Boolean.Parse(SkyDBDataReader["InDebugMode"].ToString()); } catch (Exception) { SkyDBDataReader.Close(); }
                    try { Status = SkyDBDataReader["Status"].ToString(); } catch (Exception) { Status = "NORMAL"; }
                    // The comparison with "NORMAL" is exact and case-sensitive, so any other
                    // status text, including "normal", blanks the content.
                    if (InDebugMode == true || Status != "NORMAL") ReturnValue = "";
                }
                SkyDBDataReader.Close();
                return ReturnValue;
            }
            catch (Exception ex) { MidaVo.Core.Helpers.GeneralHelpers.SaveToLog(DynFileID + " - " + ex.Message, "GetDynamicFile", true); return ""; }
        }
        #endregion

        #region GetDayByTag
        /// <summary>
        /// Tags match exactly and case-sensitively. An empty, null or unknown tag returns
        /// DefaultValue. Relative tags keep the current time of day, except [NEXT_YEAR], which
        /// returns midnight. [TODAY] and [NOW] both return the current moment.
        /// </summary>
        public static DateTime GetDayByTag(string DateTag, DateTime DefaultValue)
        {
            DateTime ReturnDate = DefaultValue;
            if (DateTag == "") return ReturnDate;
            switch (DateTag)
            {
                case "[YESTERDAY]":
                    return DateTime.Now.AddDays(-1);
                case "[TODAY]":
                    return DateTime.Now.AddDays(0);
                case "[NOW]":
                    return DateTime.Now.AddDays(0);
                case "[TOMORROW]":
                    return DateTime.Now.AddDays(1);
                case "[NEXT_WEEK]":
                    return GetNextWeekDate();
                case "[NEXT_WORK_DAY]":
                    return GetNextWorkDayDate();
                case "[NEXT_MONTH]":
                    return GetNextMonthDate();
                case "[NEXT_YEAR]":
                    return GetNextYearDate();
                case "[NEXT_SUN]":
                    // GetNextDayOfWeek numbers the days from 1 for Sunday to 7 for Saturday.
                    return GetNextDayOfWeek(1); //Domingo
                case "[NEXT_MON]":
                    return GetNextDayOfWeek(2); //Segunda
                case "[NEXT_TUE]":
                    return GetNextDayOfWeek(3); //Terça
                case "[NEXT_WED]":
                    return GetNextDayOfWeek(4); //Quarta
                case "[NEXT_THU]":
                    return GetNextDayOfWeek(5); //Quinta
                case "[NEXT_FRI]":
                    return GetNextDayOfWeek(6); //Sexta
                case "[NEXT_SAT]":
                    return GetNextDayOfWeek(7); //Sabado
                case "[ADD_1WEEK]":
                    return DateTime.Now.AddDays(7);
                case "[ADD_2WEEK]":
                    return DateTime.Now.AddDays(14);
                case "[ADD_1MONTH]":
                    return DateTime.Now.AddMonths(1);
                case "[ADD_1YEAR]":
                    return DateTime.Now.AddYears(1);
                case "[ADD_2DAYS]":
                    return DateTime.Now.AddDays(2);
                case "[ADD_3DAYS]":
                    return DateTime.Now.AddDays(3);
                case "[ADD_4DAYS]":
                    return DateTime.Now.AddDays(4);
                case "[ADD_5DAYS]":
                    return DateTime.Now.AddDays(5);
                case "[ADD_6DAYS]":
                    return DateTime.Now.AddDays(6);
                default:
                    return ReturnDate;
            }


        }
        /// <summary>
        /// On a Friday or Saturday this returns the following Monday: Friday +3 days, Saturday +2.
        /// Every other day, Sunday included, returns the next day. The time of day is kept.
        /// </summary>
        public static DateTime GetNextWorkDayDate()
        {
            DateTime FriDate = DateTime.Now;
            if (FriDate.DayOfWeek == DayOfWeek.Friday || FriDate.DayOfWeek == DayOfWeek.Saturday)
            {
                do
                {
                    FriDate = FriDate.AddDays(1);
                } while (FriDate.DayOfWeek != DayOfWeek.Monday);
                return FriDate;
            }
            else return FriDate.AddDays(1);
        }

        /// <summary>
        /// Always moves strictly forward, so on a Monday it returns the Monday seven days later.
        /// The time of day is kept.
        /// </summary>
        public static DateTime GetNextWeekDate()
        {
            DateTime MonDate = DateTime.Now;
            do
            {
                MonDate = MonDate.AddDays(1);
            } while (MonDate.DayOfWeek != DayOfWeek.Monday);
            return MonDate;
        }

        /// <summary>
        /// Returns the next first day of a month strictly after today. On the first of a month it
        /// gives the first of the following month, and the time of day is kept.
        /// </summary>
        public static DateTime GetNextMonthDate()
        {
            DateTime NextMonthDate = DateTime.Now;
            do
            {
                NextMonthDate = NextMonthDate.AddDays(1);
            } while (NextMonthDate.Day != 1);
            return NextMonthDate;
        }

        /// <summary>
        /// DayOfWeek counts Sunday as 0, so adding 1 maps it onto the 1 to 7 numbering. The result
        /// is always 1 to 7 days ahead: on a Wednesday, target 2 (Monday) gives +5, and target 4
        /// (Wednesday) gives +7. Out-of-range input returns tomorrow.
        /// </summary>
        public static DateTime GetNextDayOfWeek(int DayOfTheWeek)
        {
            DateTime DynDate = DateTime.Now;
            if (DayOfTheWeek < 1 || DayOfTheWeek > 7) return DynDate.AddDays(1);
            do
            {
                DynDate = DynDate.AddDays(1);
            } while (Convert.ToInt32(DynDate.DayOfWeek) + 1 != DayOfTheWeek);
            return DynDate;
        }

        /// <summary>
        /// Midnight on the first day of the next calendar year; unlike the other helpers, the time
        /// of day is not kept.
        /// </summary>
        public static DateTime GetNextYearDate()
        {
            return new DateTime(DateTime.Now.Year + 1, 1, 1);
        }
        #endregion

        #region GetFTPFolder
        /// <summary>
        /// Unlike GetWebUpdateFolder, this inserts the '/' itself, and it uses "WinPhone" rather
        /// than "PHONE" for Windows Phone. An unset platform value gives "".
        /// </summary>
        public static string GetFTPFolder()
        {
            switch (plataformEnum)
            {
                case PlataformEnum.Android:
                    return WEBUPDATES_FTP_URL + "/Android";
                case PlataformEnum.IOS:
                    return WEBUPDATES_FTP_URL + "/iOS";
                case PlataformEnum.WindowsPhone:
                    return WEBUPDATES_FTP_URL + "/WinPhone";
                default:
                    return string.Empty;
            }
        }
        #endregion

        #endregion

        #region DATA HELPERS:
        public static void GC_Collect()
        {
        }

        /// <summary>
        /// The second collection reclaims objects whose finalizers ran during
        /// WaitForPendingFinalizers and which are unreachable afterwards.
        /// </summary>
        public static void GCCollect()
        {
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }
        #endregion

    }


}
