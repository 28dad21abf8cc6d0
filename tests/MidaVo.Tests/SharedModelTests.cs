/*
 * Exercises SharedModel's connection, command, scalar and reader helpers, its handling of failed
 * statements, dynamic file lookup, the loading of parameters and translations, and date tags, all
 * on the app database the session loads. The shared command and reader are static fields, so the
 * tests set and close them explicitly. The constructor empties DynamicFileSettings so that only
 * each test's own rows can match.
 */
using System;
using System.Data;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using Mono.Data.Sqlite;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>The shared database layer on the database the app made from its schema.</summary>
    public class SharedModelTests
    {
        public SharedModelTests()
        {
            Session.Load();
            App.Sql("DELETE FROM DynamicFileSettings");
        }

        [Fact]
        public void CommandsScalarsAndReadersRunOnTheAppDatabase()
        {
            // Both shared objects are cleared first, so closeConn starts with no command or reader
            // left over.
            SharedModel.SkyDBCommand = null;
            SharedModel.SkyDBDataReader = null;
            Assert.True(SharedModel.closeConn());
            Assert.Equal(ConnectionState.Closed, SharedModel.SkyDBConnection.State);
            Assert.True(SharedModel.openConn());
            Assert.Equal(ConnectionState.Open, SharedModel.SkyDBConnection.State);

            // The string overload returns the number of rows changed, which is 1 here.
            Assert.Equal(1, SharedModel.SqlExecuteCommand("INSERT INTO AppParameters (ParameterID, StringValue, BitValue) VALUES ('P1', 'one', 1)"));
            SqliteCommand command = SharedModel.NewSkyDBCommand("UPDATE AppParameters SET StringValue = @v WHERE ParameterID = 'P1'");
            // The command is passed by ref to add the @v value used by the UPDATE.
            SharedModel.AddSkyDBParameter(ref command, "@v", "uno");
            Assert.Equal(1, SharedModel.SqlExecuteCommand(command));
            Assert.Equal("uno", SharedModel.SqlExecuteScalar("SELECT StringValue FROM AppParameters WHERE ParameterID = 'P1'"));

            // SqlReader takes the shared reader by ref, and its result is stored back into the
            // same field.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT BitValue FROM AppParameters", ref SharedModel.SkyDBDataReader);
            Assert.True(SharedModel.SkyDBDataReader.Read());
            // The 1 stored in BitValue is read as boolean true.
            Assert.Equal(true, SharedModel.SkyDBDataReader["BitValue"]);
            SharedModel.SkyDBDataReaderClose();

            // Column names come back in SELECT order, and each row is indexed by column name.
            var (columns, rows) = SharedModel.GetDataQueryWithColumns("SELECT ParameterID, 2.5 AS Amount FROM AppParameters");
            Assert.Equal(new[] { "ParameterID", "Amount" }, columns);
            Assert.Equal("P1", rows[0]["ParameterID"]);
        }

        [Fact]
        public void FailedStatementsAreLoggedAndAnswerAsTheirCallersExpect()
        {
            // The overloads differ on failure: the string form returns 0, the command form throws
            // SqliteException, and a scalar that finds no row throws.
            Assert.Equal(0, SharedModel.SqlExecuteCommand("INSERT INTO NoSuchTable VALUES (1)"));
            Assert.Throws<SqliteException>(() => SharedModel.SqlExecuteCommand(SharedModel.NewSkyDBCommand("DELETE FROM NoSuchTable")));
            Assert.ThrowsAny<Exception>(() => SharedModel.SqlExecuteScalar("SELECT StringValue FROM AppParameters WHERE 1 = 2"));

            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT * FROM NoSuchTable", ref SharedModel.SkyDBDataReader);
            // A reader on a missing table comes back with no rows instead of throwing, and the
            // error text is written to MidaVo.log under App.Home.
            Assert.False(SharedModel.SkyDBDataReader.Read());
            SharedModel.SkyDBDataReaderClose();
            Assert.Contains("NoSuchTable", System.IO.File.ReadAllText(System.IO.Path.Combine(App.Home, "MidaVo.log")));
        }

        [Fact]
        public void DynamicFileTakesTheMostSpecificActiveRow()
        {
            App.Sql("INSERT INTO DynamicFileSettings (DynFileID, DynFileType, CompanyID, ProfileID, UserID, DynFileContent) VALUES " +
                    "('F', 'T', '*', '*', '*', 'any'), ('F', 'T', 'C1', '*', '*', 'company'), ('F', 'T', 'C1', '*', 'U1', 'company user'), " +
                    "('G', 'T', '*', '*', '*', 'old')");
            App.Sql("INSERT INTO DynamicFileSettings (DynFileID, DynFileType, CompanyID, ProfileID, UserID, DynFileContent, InDebugMode) VALUES ('D', 'T', '*', '*', '*', 'debug', 1)");
            App.Sql("UPDATE DynamicFileSettings SET Status = 'BLOCKED' WHERE DynFileID = 'G'");

            // A * matches any company, profile or user. C1 with U1 picks the row naming both, C1
            // with U2 picks the company row, and C2 picks only the all-* row.
            Assert.Equal("company user", SharedModel.GetDynamicFile("F", "T", "C1", "P", "U1"));
            Assert.Equal("company", SharedModel.GetDynamicFile("F", "T", "C1", "P", "U2"));
            Assert.Equal("any", SharedModel.GetDynamicFile("F", "T", "C2", "P", "U1"));
            // A row flagged InDebugMode, a row with Status BLOCKED and an unknown id all give an
            // empty string here.
            Assert.Equal("", SharedModel.GetDynamicFile("D", "T", "C1", "P", "U1"));
            Assert.Equal("", SharedModel.GetDynamicFile("G", "T", "C1", "P", "U1"));
            Assert.Equal("", SharedModel.GetDynamicFile("NONE", "T", "C1", "P", "U1"));
        }

        [Fact]
        public void ParametersAndTranslationsComeFromTheSessionLoad()
        {
            App.Sql("INSERT INTO AppParameters (ParameterID, StringValue, BitValue) VALUES ('WEBUPDATES_URL', 'http://127.0.0.1/upd/', 0), ('USES_WORKCICLES', '', 1)");
            App.Sql("INSERT INTO Translations (LanguageID, OriginalText, TranslatedText) VALUES ('PT', 'apagar', 'delete')");
            // The status load reads parameters and translations, so it has to run after the
            // inserts.
            GeneralHelpers.LoadAppStatus(false);

            Assert.True(SharedModel.GetAppParameter("USES_WORKCICLES").BitValue);
            Assert.Equal("http://127.0.0.1/upd/", SharedModel.WEBUPDATES_URL);
            // A missing parameter gives a model holding an empty string and false, not null.
            Assert.Equal("", SharedModel.GetAppParameter("MISSING").StringValue);
            Assert.False(SharedModel.GetAppParameter("MISSING").BitValue);
            Assert.Equal("delete", GeneralHelpers.translate("apagar"));
            // #1# is replaced by the first extra argument.
            Assert.Equal("Stock: 3", GeneralHelpers.translate("Stock: #1#", "3"));
        }

        [Fact]
        public void DayTagsGiveTheirDates()
        {
            var fallback = new DateTime(2000, 1, 1);
            Assert.Equal(DateTime.Today.AddDays(1), SharedModel.GetDayByTag("[TOMORROW]", fallback).Date);
            // [NEXT_WEEK] lands on a Monday, [NEXT_FRI] on a Friday and [NEXT_MONTH] on day 1.
            // Only the weekday or the day is checked, not the full date.
            Assert.Equal(DayOfWeek.Monday, SharedModel.GetDayByTag("[NEXT_WEEK]", fallback).DayOfWeek);
            Assert.Equal(DayOfWeek.Friday, SharedModel.GetDayByTag("[NEXT_FRI]", fallback).DayOfWeek);
            Assert.Equal(1, SharedModel.GetDayByTag("[NEXT_MONTH]", fallback).Day);
            Assert.Equal(new DateTime(DateTime.Today.Year + 1, 1, 1), SharedModel.GetDayByTag("[NEXT_YEAR]", fallback));
            // An unknown tag and an empty one both return the fallback date unchanged.
            Assert.Equal(fallback, SharedModel.GetDayByTag("[SOMEDAY]", fallback));
            Assert.Equal(fallback, SharedModel.GetDayByTag("", fallback));
        }
    }
}
