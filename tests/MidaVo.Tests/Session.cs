/*
 * Resets the company, currency, user, terminal, parameter, translation and status-history tables
 * to one known company, terminal and user. It then points AppStatus at them and loads that status
 * into the app's shared state. Parameter replaces a single app parameter and reloads the status so
 * the new value is read.
 */
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;

namespace MidaVo.Tests
{
    /// <summary>A company C1 (euro, 2 decimals), terminal T1 and user U1, loaded as the app's session.</summary>
    public static class Session
    {
        public static void Load()
        {
            // The euro's DisplayLabel is SYS_CURR, and the settings tests expect the loaded
            // company to report it as SharedModel.SystemCurrencySymbol. The final UPDATE sets the
            // status ids before LoadAppStatus reads them.
            App.Sql("DELETE FROM Company; DELETE FROM Currency; DELETE FROM Users; DELETE FROM Terminal; DELETE FROM AppParameters; DELETE FROM Translations; DELETE FROM AppStatusHistory;" +
                    "INSERT INTO Company (CompanyID, CompanyName, OfficialName, OfficialCurrencyID, OfficialCurrency1ID, VatRegionID, CountryID) VALUES ('C1', 'Loja', 'Loja Lda', 'EUR', 'USD', 'PT', 'PT');" +
                    "INSERT INTO Currency (CurrencyID, Description, ISO3, DecimalDigits, DisplayDecimalDigits, DisplayLabel, PrintLabel) VALUES ('EUR', 'Euro', 'EUR', 2, 2, 'SYS_CURR', 'EUR'), ('USD', 'Dollar', 'USD', 2, 2, '$', 'USD');" +
                    "INSERT INTO Terminal (CompanyID, TerminalID, Description, IsActive) VALUES ('C1', 'T1', 'Tablet', 1);" +
                    "INSERT INTO Users (CompanyID, UserID, UserName, CompleteName, ProfileID, DefaultWarehouseID, DefaultVehiclePlateNumber, DefaultLanguage) VALUES ('C1', 'U1', 'ana', 'Ana Silva', 'P1', 'W1', 'AA-00-BB', 'PT');" +
                    "UPDATE AppStatus SET CompanyID = 'C1', UserID = 'U1', TerminalID = 'T1'");
            GeneralHelpers.LoadAppStatus(false);
        }

        public static void Parameter(string id, string value, bool bit = false)
        {
            // Deleting first means repeated calls for the same id leave a single row. @p0 is used
            // in both statements.
            App.Sql("DELETE FROM AppParameters WHERE ParameterID = @p0; INSERT INTO AppParameters (ParameterID, StringValue, BitValue) VALUES (@p0, @p1, @p2)", id, value, bit);
            GeneralHelpers.LoadAppStatus(true);
        }
    }
}
