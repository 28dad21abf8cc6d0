using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;

namespace MidaVo.Core.Helpers
{
    /// <summary>
    /// Shared helpers: log, text, number and date formats, session variables and the session load.
    /// </summary>
    public static class GeneralHelpers
    {
        /// <summary>
        /// Appends one line to MidaVo.log in the data folder. Callers use it inside catch blocks, so
        /// it never throws.
        /// </summary>
        public static void SaveToLog(string message, string source, bool saveLog)
        {
            try
            {
                if (!saveLog) return;
                File.AppendAllText(Path.Combine(SharedModel.appResourcesPath, "MidaVo.log"),
                    FormatDateTimeToString(DateTime.Now) + " [" + source + "] " + message + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the session variables in SQL or text with the current values; other text is
        /// left as it is.
        /// </summary>
        public static string ReplaceCurrentVars(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            return text.Replace("[#COMPANY#]", SharedModel.currentCompany.CompanyID)
                .Replace("[#USER#]", SharedModel.currentUser.UserID)
                .Replace("[#ENTITY#]", SharedModel.currentEntity.EntityID)
                .Replace("[#ARTICLE#]", SharedModel.currentArticle.ArticleID);
        }

        /// <summary>
        /// The translation of text for the current language, or text itself; #1#..#4# are then
        /// replaced by the arguments and "/n", the texts' line break, by a new line.
        /// </summary>
        public static string translate(string text, string arg1 = "", string arg2 = "", string arg3 = "", string arg4 = "", bool toUpper = false)
        {
            string translated = SharedModel.TranslationsList.Where(w => w.Key == text).Select(s => s.Value).FirstOrDefault() ?? text;
            translated = translated.Replace("#1#", arg1).Replace("#2#", arg2).Replace("#3#", arg3).Replace("#4#", arg4).Replace("/n", Environment.NewLine);
            return toUpper ? translated.ToUpper() : translated;
        }

        public static decimal RoundAwayFromZero(decimal value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// A yes/no value as the definitions and the database write it (1/0, S/N, Y/N, T/F,
        /// TRUE/FALSE, SIM/NÃO, YES/NO; empty is no). Any other text throws.
        /// </summary>
        public static bool ConvertCharToBit(string value)
        {
            switch ((value ?? "").Trim().ToUpper())
            {
                case "1": case "S": case "Y": case "T": case "TRUE": case "SIM": case "YES":
                    return true;
                case "": case "0": case "N": case "F": case "FALSE": case "NAO": case "NÃO": case "NO":
                    return false;
                default:
                    throw new FormatException(value);
            }
        }

        public static bool IsNumeric(object value)
        {
            double number;
            return value != null && double.TryParse(Convert.ToString(value), out number);
        }

        public static bool IsDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, out date);
        }

        /// <summary>
        /// Date text for the database, "yyyy-MM-dd HH:mm:ss", which SQLite's date functions and
        /// DATETIME columns read back.
        /// </summary>
        public static string FormatDateTimeToString(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A decimal written in the current culture, as a SQL number with "." and the official
        /// currency's decimals.
        /// </summary>
        public static string FormatToOfficialCurrency2SQL(string value)
        {
            return RoundAwayFromZero(decimal.Parse(value), OfficialCurrencyDecimals()).ToString(CultureInfo.InvariantCulture);
        }

        public static string FormatDecimal2SQL(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static string FormatToQuantity2Screen(string value, int decimals)
        {
            return decimal.Parse(value).ToString("N" + decimals);
        }

        public static string FormatToOfficialCurrency2Screen(decimal value)
        {
            return value.ToString("N" + OfficialCurrencyDecimals());
        }

        private static int OfficialCurrencyDecimals()
        {
            return SharedModel.currentCompany.OfficialCurrency == null ? 2 : SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits;
        }

        public static bool ColumnExists(SqliteDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(columnName, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps the chosen printer (name and address) so that the next start loads it.
        /// </summary>
        public static void SaveSettings()
        {
            SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("UPDATE AppStatus SET PrinterName = @PrinterName, PrinterMacAddress = @PrinterMacAddress");
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@PrinterName", SharedModel.CurrentPrinterName);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@PrinterMacAddress", SharedModel.CurrentMacAddressPrinter);
            SharedModel.SqlExecuteCommand(SharedModel.SkyDBCommand);
        }

        /// <summary>
        /// The print format tags as printer commands (in the #CHAR(n) notation): [#R#] regular,
        /// [#B#] bold, [#U#] underline, [#I#] inverse; each tag replaces the mode before it.
        /// </summary>
        public static string ReplacePrintCommands(string text)
        {
            return text.Replace("[#R#]", "#CHAR(27)E#CHAR(0)#CHAR(27)-#CHAR(0)#CHAR(29)B#CHAR(0)")
                .Replace("[#B#]", "#CHAR(27)E#CHAR(1)#CHAR(27)-#CHAR(0)#CHAR(29)B#CHAR(0)")
                .Replace("[#U#]", "#CHAR(27)E#CHAR(0)#CHAR(27)-#CHAR(1)#CHAR(29)B#CHAR(0)")
                .Replace("[#I#]", "#CHAR(27)E#CHAR(0)#CHAR(27)-#CHAR(0)#CHAR(29)B#CHAR(1)");
        }

        /// <summary>
        /// Each marker followed by "(n)" becomes the character n, e.g. "#CHAR(29)" with the marker
        /// "#CHAR".
        /// </summary>
        public static string ReplaceCharsInString(string text, string marker)
        {
            return Regex.Replace(text, Regex.Escape(marker) + @"\((\d+)\)", m => ((char)int.Parse(m.Groups[1].Value)).ToString());
        }

        /// <summary>
        /// [#BARCODE#]data[#/BARCODE#] as the printer's CODE39 barcode commands (#CHAR(n) notation):
        /// height, width, font and text below, then the data.
        /// </summary>
        public static void ReplacePrintBarcodeCommands(string text, out string result)
        {
            result = ReplaceTagged(text, "BARCODE", data =>
                "#CHAR(29)h#CHAR(80)#CHAR(29)w#CHAR(1)#CHAR(29)f#CHAR(0)#CHAR(29)H#CHAR(2)" +
                "#CHAR(29)k#CHAR(69)#CHAR(" + data.Length + ")" + data + "#CHAR(0)#CHAR(13)#CHAR(10)" +
                "#CHAR(29)d#CHAR(3)#CHAR(13)#CHAR(10)#CHAR(29)@");
        }

        /// <summary>
        /// [#QRCODE#]data[#/QRCODE#] as the printer's QR code commands (#CHAR(n) notation): model 2,
        /// module size, error correction, the data stored, then printed.
        /// </summary>
        public static void ReplacePrintQRCodeCommands(string text, out string result)
        {
            result = ReplaceTagged(text, "QRCODE", data =>
            {
                int length = data.Length + 3;
                return "#CHAR(29)(k#CHAR(4)#CHAR(0)1A2#CHAR(0)" + "#CHAR(29)(k#CHAR(3)#CHAR(0)1C#CHAR(3)" + "#CHAR(29)(k#CHAR(3)#CHAR(0)1E1" +
                    "#CHAR(29)(k#CHAR(" + length % 256 + ")#CHAR(" + length / 256 + ")1P0" + data + "#CHAR(29)(k#CHAR(3)#CHAR(0)1Q0";
            });
        }

        static string ReplaceTagged(string text, string tag, Func<string, string> commands)
        {
            return Regex.Replace(text, @"\[#" + tag + @"#\](.*?)\[#/" + tag + @"#\]", m => commands(m.Groups[1].Value), RegexOptions.Singleline);
        }

        public enum UpdateTypeEnum { User, Company, Standard, App }

        /// <summary>
        /// Downloads folderUri/fileName into localFolder, reporting (file, percent) as it goes;
        /// onCompleted runs when the download ends, whether it succeeded or not. A failure is
        /// logged and leaves no local copy of the file, so the caller finds it missing.
        /// </summary>
        public static void DownloadFile2(string folderUri, string fileName, string localFolder, Action<string, double> onProgress, Action onCompleted)
        {
            string target = Path.Combine(localFolder, fileName);
            try
            {
                Directory.CreateDirectory(localFolder);
                var request = System.Net.WebRequest.Create(folderUri.TrimEnd('/') + "/" + fileName);
                using (var response = request.GetResponse())
                using (var source = response.GetResponseStream())
                using (var file = File.Create(target + ".part"))
                {
                    byte[] buffer = new byte[8192];
                    long done = 0;
                    int read;
                    while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, read);
                        done += read;
                        onProgress?.Invoke(fileName, response.ContentLength > 0 ? 100.0 * done / response.ContentLength : 0);
                    }
                }
                File.Delete(target);
                File.Move(target + ".part", target);
            }
            catch (Exception ex)
            {
                SaveToLog(ex.Message + " - " + folderUri + "/" + fileName, "DownloadFile2", true);
                foreach (string copy in new[] { target, target + ".part" }) if (File.Exists(copy)) File.Delete(copy);
            }
            onCompleted?.Invoke();
        }

        /// <summary>
        /// Compares versions such as "2.4.0.17" part by part, numbers as numbers ("2.4.0.9" is
        /// older than "2.4.0.17"); a missing part counts as 0.
        /// </summary>
        public static int CompareVersions(string version, string other)
        {
            string[] a = (version ?? "").Split('.'), b = (other ?? "").Split('.');
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                string x = i < a.Length ? a[i] : "0", y = i < b.Length ? b[i] : "0";
                int compared = long.TryParse(x == "" ? "0" : x, out long nx) && long.TryParse(y == "" ? "0" : y, out long ny) ? nx.CompareTo(ny) : string.CompareOrdinal(x, y);
                if (compared != 0) return compared;
            }
            return 0;
        }

        /// <summary>
        /// Deletes the files of the extension in the folder that are older than maxDays, then the
        /// oldest beyond maxFiles. A missing folder is left alone.
        /// </summary>
        public static void ClearOldHistoryFiles(string folder, string extension, int maxDays, int maxFiles)
        {
            if (!Directory.Exists(folder)) return;
            var files = new DirectoryInfo(folder).GetFiles("*." + extension).OrderByDescending(f => f.LastWriteTime).ToList();
            foreach (var file in files.Where((f, i) => f.LastWriteTime < DateTime.Now.AddDays(-maxDays) || i >= maxFiles))
            {
                file.Delete();
            }
        }

        /// <summary>
        /// Fills the HTML template with the document's values: each [#Column#] becomes that
        /// column of the document (ids: document type, document id) and the session variables are
        /// replaced. A template whose language file is missing uses the user's language. False when
        /// the template or the document is not there.
        /// </summary>
        public static bool GenerateHTML(string templateFile, string outHtmlFile, System.Collections.Generic.List<string> ids)
        {
            if (!File.Exists(templateFile)) templateFile = templateFile.Replace("[#LANGUAGE#]", SharedModel.currentUser.DefaultLanguage);
            if (!File.Exists(templateFile)) return false;

            string html = File.ReadAllText(templateFile);
            SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("SELECT * FROM Document WHERE DocTypeId = @DocTypeId AND DocumentID = @DocumentID");
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocTypeId", ids[0]);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocumentID", ids[1]);
            SharedModel.SkyDBDataReader = SharedModel.SkyDBCommand.ExecuteReader();
            bool found = SharedModel.SkyDBDataReader.Read();
            if (found)
            {
                for (int i = 0; i < SharedModel.SkyDBDataReader.FieldCount; i++)
                {
                    html = Regex.Replace(html, Regex.Escape("[#" + SharedModel.SkyDBDataReader.GetName(i) + "#]"), SharedModel.SkyDBDataReader[i].ToString().Replace("$", "$$"), RegexOptions.IgnoreCase);
                }
            }
            SharedModel.SkyDBDataReaderClose();
            if (!found) return false;

            Directory.CreateDirectory(Path.GetDirectoryName(outHtmlFile));
            File.WriteAllText(outHtmlFile, ReplaceCurrentVars(html));
            return true;
        }

        /// <summary>
        /// Loads the session from the database: parameters, update locations, the current company,
        /// terminal and user, their language's translations, the printer and the data version.
        /// reload is true when an update has just changed the data.
        /// </summary>
        public static void LoadAppStatus(bool reload)
        {
            SharedModel.currentAppParameters = new System.Collections.Generic.List<AppParameterModel>();
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT ParameterID, StringValue, BitValue FROM AppParameters", ref SharedModel.SkyDBDataReader);
            while (SharedModel.SkyDBDataReader.Read())
            {
                SharedModel.currentAppParameters.Add(new AppParameterModel
                {
                    ParameterID = SharedModel.SkyDBDataReader["ParameterID"].ToString(),
                    StringValue = SharedModel.SkyDBDataReader["StringValue"].ToString(),
                    BitValue = SharedModel.SkyDBDataReader["BitValue"] is bool bit && bit
                });
            }
            SharedModel.SkyDBDataReaderClose();

            SharedModel.WEBUPDATES_URL = SharedModel.GetAppParameter("WEBUPDATES_URL").StringValue;
            SharedModel.WEBUPDATES_FTP_URL = SharedModel.GetAppParameter("WEBUPDATES_FTP_URL").StringValue;

            string companyID = "", userID = "", terminalID = "";
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT * FROM AppStatus LIMIT 1", ref SharedModel.SkyDBDataReader);
            if (SharedModel.SkyDBDataReader.Read())
            {
                companyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
                userID = SharedModel.SkyDBDataReader["UserID"].ToString();
                terminalID = SharedModel.SkyDBDataReader["TerminalID"].ToString();
                SharedModel.CurrentPrinterName = SharedModel.SkyDBDataReader["PrinterName"].ToString();
                SharedModel.CurrentMacAddressPrinter = SharedModel.SkyDBDataReader["PrinterMacAddress"].ToString();
            }
            SharedModel.SkyDBDataReaderClose();

            CompanyRepository.GetCompany(companyID, true);
            TerminalRepository.GetTerminal(terminalID);
            UserRepository.GetUser(userID);

            SharedModel.TranslationsList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
            SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("SELECT OriginalText, TranslatedText FROM Translations WHERE LanguageID=@LanguageID");
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@LanguageID", SharedModel.currentUser.DefaultLanguage ?? "");
            SharedModel.SkyDBDataReader = SharedModel.SkyDBCommand.ExecuteReader();
            while (SharedModel.SkyDBDataReader.Read())
            {
                SharedModel.TranslationsList.Add(new System.Collections.Generic.KeyValuePair<string, string>(SharedModel.SkyDBDataReader["OriginalText"].ToString(), SharedModel.SkyDBDataReader["TranslatedText"].ToString()));
            }
            SharedModel.SkyDBDataReaderClose();

            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT AppUpdateVersion FROM AppStatusHistory ORDER BY HistoryID DESC LIMIT 1", ref SharedModel.SkyDBDataReader);
            SharedModel.appUpdateVersion = SharedModel.SkyDBDataReader.Read() ? SharedModel.SkyDBDataReader["AppUpdateVersion"].ToString() : string.Empty;
            SharedModel.SkyDBDataReaderClose();
        }
    }
}
