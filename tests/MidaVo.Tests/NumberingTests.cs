/*
 * Checks that numbering series build document numbers from their masks and keep a separate count
 * for each dimension a series is set to count by. Each test inserts a series row through Series,
 * which reloads it as a model, and then calls Next again and again. Next asks the repository for
 * the next counter, writes it back and returns the generated number, so each call moves the stored
 * count on by one. The constructor empties both numbering tables, so every series starts at 001.
 */
using System;
using System.Linq;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using Mono.Data.Sqlite;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>Document numbers from series masks and their counters.</summary>
    public class NumberingTests
    {
        public NumberingTests()
        {
            Session.Load();
            App.Sql("DELETE FROM NumberingSeries; DELETE FROM NumberingCounters");
        }

        static NumberingSeriesModel Series(string id, string by, string serieMask, string totalMask = "[SERIE]/[NUMBER]")
        {
            // Each comma-separated column in by gets the value 1, so "ByYear, ByMonth, ByDay"
            // splits into three parts and becomes "1, 1, 1". NumberLenght 3 matches the
            // three-digit numbers the asserts expect.
            App.Sql("INSERT INTO NumberingSeries (CompanyID, SerieID, Description, NumberLenght, SerieFormatMask, TotalFormatMask, " + by + ") VALUES ('C1', @p0, 'serie', 3, @p1, @p2, " + string.Join(", ", by.Split(',').Select(c => "1")) + ")", id, serieMask, totalMask);
            return NumberingSeriesRepository.LoadNumberingSerie(id);
        }

        static string Next(NumberingSeriesModel series, DateTime date, string user = "U1", string docType = "FT", string terminal = "T1")
        {
            series.NumberingCounter = NumberingCountersRepository.GetNextNumber("C1", user, docType, terminal, date, series);
            SqliteCommand command = SharedModel.NewSkyDBCommand("");
            // The counter is stored here, and the first test reads its LastNumber back as 2 after
            // two calls.
            NumberingCountersRepository.UpdateCounter(series, ref command);
            return series.NumberingCounter.LastGeneratedID;
        }

        [Fact]
        public void NumbersCountUpWithinTheSeriesMask()
        {
            NumberingSeriesModel series = Series("S1", "ByYear", "FT[YY]");
            var date = new DateTime(DateTime.Now.Year, 3, 5);
            // For 2025 this gives "25", the text the [YY] tag is expected to produce.
            string yy = (date.Year - 2000).ToString("00");

            Assert.Equal("FT" + yy + "/001", Next(series, date));
            Assert.Equal("FT" + yy + "/002", Next(series, date));
            Assert.Equal(2L, App.Scalar("SELECT LastNumber FROM NumberingCounters WHERE SerieID = 'S1'"));
            // Assert.Throws needs exactly Exception, not a subclass, when the series id is
            // unknown.
            Assert.Throws<Exception>(() => NumberingSeriesRepository.LoadNumberingSerie("NONE"));
        }

        [Fact]
        public void EachCounterDimensionKeepsItsOwnCount()
        {
            var day = new DateTime(2025, 1, 15);
            NumberingSeriesModel byDay = Series("D", "ByYear, ByMonth, ByDay", "[YEAR][MM][DD]", "[SERIE]-[NUMBER]");
            Assert.Equal("20250115-001", Next(byDay, day));
            Assert.Equal("20250115-002", Next(byDay, day));
            Assert.Equal("20250115-003", Next(byDay, day));
            Assert.Equal("20250116-001", Next(byDay, day.AddDays(1)));

            NumberingSeriesModel byUser = Series("U", "ByUser", "[USER]");
            Assert.Equal("U1/001", Next(byUser, day));
            // Both the current user and the user argument are switched, and the current user is
            // restored afterwards, so the third call continues U1's own count at 002.
            SharedModel.currentUser.UserID = "U2";
            Assert.Equal("U2/001", Next(byUser, day, "U2"));
            SharedModel.currentUser.UserID = "U1";
            Assert.Equal("U1/002", Next(byUser, day));

            NumberingSeriesModel byType = Series("T", "ByDocumentType", "[DOCTYPE]");
            Assert.Equal("FT/001", Next(byType, day));
            Assert.Equal("NC/001", Next(byType, day, docType: "NC"));

            NumberingSeriesModel byTerminal = Series("M", "ByTerminal", "[TERMINAL][MONTH]");
            // [MONTH] stays as literal text in the number. This series counts only by terminal, so
            // a date two months later continues at 002.
            Assert.Equal("T1[MONTH]/001", Next(byTerminal, day));
            Assert.Equal("T1[MONTH]/002", Next(byTerminal, day.AddMonths(2)));
        }
    }
}
