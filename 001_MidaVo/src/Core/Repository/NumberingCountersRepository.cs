/*
 * Works out and stores document numbers kept per numbering series. GetNextNumber fills a series'
 * format masks from the document date, document type, user and terminal, then finds the matching
 * counter row. It returns a model with the incremented number and formatted ID but writes nothing.
 * UpdateCounter writes such a counter back through a caller's command and, when no row matches,
 * calls InsertNewCounter to add one. A counter row is picked by company and series plus one column
 * for each By flag the series has set, so GetNextNumber and UpdateCounter must build that filter
 * the same way to reach the same row.
 */
namespace MidaVo.Core.Repository
{
	using System;
	using Mono.Data.Sqlite;
	using MidaVo.Core.Helpers;
	using MidaVo.Core.Model;

	public class NumberingCountersRepository
	{
		/// <summary>
		/// Stores a new counter row through the command passed in, which is replaced by a new
		/// command on the shared connection. LastDocumenDate is the model's document date, which
		/// keys the row for UpdateCounter; the other date columns get the current time.
		/// </summary>
		public static bool InsertNewCounter(NumberingCountersModel numberCounter, ref SqliteCommand TransactCMD)
		{
			try
			{
                string strSQL = "INSERT INTO NumberingCounters( "
                + "CompanyID,"
                + "SerieID,"
                + "Year,"
                + "Month,"
                + "Day,"
                + "UserID,"
                + "DocumentTypeID,"
                + "TerminalID,"
                + "LastNumber,"
                + "LastGeneratedSerie, "
                + "LastGeneratedNumber,"
                + "LastGeneratedHash,"
                + "LastGeneratedDate,"
                + "LastDocumenDate,"
                + "CreationUser,"
                + "CreationDate,"
                + "UpdateUser,"
                + "UpdateDate)"
                + "VALUES("
                + "@CompanyID,"
                + "@SerieID,"
                + "@Year,"
                + "@Month,"
                + "@Day,"
                + "@UserID,"
                + "@DocumentTypeID,"
                + "@TerminalID,"
                + "@LastNumber,"
                + "@LastGeneratedSerie, "
                + "@LastGeneratedNumber,"
                + "@LastGeneratedHash,"
                + "@LastGeneratedDate,"
                + "@LastDocumenDate,"
                + "@CreationUser,"
                + "@CreationDate,"
                + "@UpdateUser,"
                + "@UpdateDate)";

				TransactCMD = SharedModel.NewSkyDBCommand(strSQL, SharedModel.SkyDBConnection);

				SharedModel.AddSkyDBParameter(ref TransactCMD, "CompanyID", numberCounter.CompanyID);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "SerieID", numberCounter.NumberingSerieID);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "Year", numberCounter.Year);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "Month", numberCounter.Month);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "Day", numberCounter.Day);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "UserID", numberCounter.UserID);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "DocumentTypeID", numberCounter.DocumentTypeID);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "TerminalID", numberCounter.TerminalID);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "LastNumber", numberCounter.LastNumber);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "LastGeneratedSerie", numberCounter.LastGeneratedSerie);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "LastGeneratedNumber", numberCounter.LastGeneratedNumber);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "LastGeneratedHash", numberCounter.LastGeneratedHash);
				// LastGeneratedDate, CreationDate and UpdateDate each read DateTime.Now
				// separately, so they can differ by a few ticks.
				SharedModel.AddSkyDBParameter(ref TransactCMD, "LastGeneratedDate", DateTime.Now);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "LastDocumenDate", numberCounter.LastDocumenDate);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "CreationDate", DateTime.Now);
				// CreationUser and UpdateUser come from SharedModel.currentUser, not from the
				// model's UserID, which fills the UserID column.
				SharedModel.AddSkyDBParameter(ref TransactCMD, "CreationUser", SharedModel.currentUser.UserID);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "UpdateDate", DateTime.Now);
				SharedModel.AddSkyDBParameter(ref TransactCMD, "UpdateUser", SharedModel.currentUser.UserID);

				// Any exception passes through the catch to the caller, so the method either
				// returns true or throws, never false.
				TransactCMD.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Stores a counter's last number, generated serie, number, hash and dates on the series'
		/// counter row. TransactCMD must be non-null, since only its CommandText is replaced and it
		/// is then executed as given.
		/// </summary>
		public static bool UpdateCounter(NumberingSeriesModel numberingSerie, ref SqliteCommand TransactCMD)
		{
			try
			{
				string m_codeDiference = "";
				// Text values go through SqlText.Escape and dates through
				// GeneralHelpers.FormatDateTimeToString, while LastNumber is written as a bare
				// integer. UpdateUser is the current user, not the counter's user.
				string strUpdate =
					"UPDATE NumberingCounters Set LastNumber =" + numberingSerie.NumberingCounter.LastNumber.ToString()
					+ ", LastGeneratedSerie='" + SqlText.Escape(numberingSerie.NumberingCounter.LastGeneratedSerie)
					+ "',LastGeneratedNumber='" + SqlText.Escape(numberingSerie.NumberingCounter.LastGeneratedNumber)
					+ "',LastGeneratedHash='" + SqlText.Escape(numberingSerie.NumberingCounter.LastGeneratedHash)
					+ "',LastGeneratedDate='" + GeneralHelpers.FormatDateTimeToString(numberingSerie.NumberingCounter.LastGeneratedDate)
					+ "' ,LastDocumenDate='" + GeneralHelpers.FormatDateTimeToString(numberingSerie.NumberingCounter.LastDocumenDate)
					+ "',UpdateDate='" + GeneralHelpers.FormatDateTimeToString(DateTime.Now)
					+ "',UpdateUser='" + SqlText.Escape(SharedModel.currentUser.UserID)
					+ "'";

				// Each enabled flag both sets its column and adds it to the WHERE filter, using
				// LastDocumenDate for Day, Month and Year. For example, ByMonth with a document in
				// month 3 appends ", Month=3" to the SET list and " and Month=3" to the filter, so
				// each month keeps its own row.
				if (numberingSerie.ByDay)
				{
					strUpdate = strUpdate + ", Day=" + numberingSerie.NumberingCounter.LastDocumenDate.Day.ToString();
					m_codeDiference = m_codeDiference + " and Day=" + numberingSerie.NumberingCounter.LastDocumenDate.Day.ToString();
				}
				if (numberingSerie.ByMonth)
				{
					strUpdate = strUpdate + ", Month=" + numberingSerie.NumberingCounter.LastDocumenDate.Month.ToString();
					m_codeDiference = m_codeDiference + " and Month=" + numberingSerie.NumberingCounter.LastDocumenDate.Month.ToString();
				}
				if (numberingSerie.ByYear)
				{
					strUpdate = strUpdate + ", Year=" + numberingSerie.NumberingCounter.LastDocumenDate.Year.ToString();
					m_codeDiference = m_codeDiference + " and Year=" + numberingSerie.NumberingCounter.LastDocumenDate.Year.ToString();
				}
				if (numberingSerie.ByDocumentType)
				{
					strUpdate = strUpdate + ", DocumentTypeID='" + SqlText.Escape(numberingSerie.NumberingCounter.DocumentTypeID) + "' ";
					m_codeDiference = m_codeDiference + " and DocumentTypeID='" + SqlText.Escape(numberingSerie.NumberingCounter.DocumentTypeID) + "' ";
				}
				// User and terminal come from SharedModel.currentUser and currentTerminal here,
				// while GetNextNumber filters by the IDs passed to it. They must agree for both
				// methods to reach the same row.
				if (numberingSerie.ByUser)
				{
					strUpdate = strUpdate + ",  UserID='" + SqlText.Escape(SharedModel.currentUser.UserID) + "' ";
					m_codeDiference = m_codeDiference + " and UserID='" + SqlText.Escape(SharedModel.currentUser.UserID) + "' ";
				}
				if (numberingSerie.ByTerminal)
				{
					strUpdate = strUpdate + ",  TerminalID='" + SqlText.Escape(SharedModel.currentTerminal.TerminalID) + "' ";
					m_codeDiference = m_codeDiference + " and TerminalID='" + SqlText.Escape(SharedModel.currentTerminal.TerminalID) + "' ";
				}

				// The company comes from SharedModel.currentCompany, not from the counter's
				// CompanyID, which only InsertNewCounter uses.
				string strSQLUpdate = strUpdate + " WHERE CompanyID='" + SqlText.Escape(SharedModel.currentCompany.CompanyID) + "' and SerieID='" + SqlText.Escape(numberingSerie.SerieID) + "' " + m_codeDiference;
				TransactCMD.CommandText = strSQLUpdate;
				// Zero rows affected means no counter exists yet for this combination, so one is
				// inserted. InsertNewCounter also replaces the caller's TransactCMD with a new
				// command.
				if (TransactCMD.ExecuteNonQuery() == 0)
				{
					InsertNewCounter(numberingSerie.NumberingCounter, ref TransactCMD);
				}

				return true;

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Computes the next number for a series with a single SELECT and no write. Example:
		/// SerieFormatMask "A[MM]" with ByMonth, TotalFormatMask "[SERIE]/[NUMBER]", NumberLenght
		/// 4, a document in month 7 and a stored LastNumber of 41. These give LastNumber 42,
		/// LastGeneratedSerie "A07", LastGeneratedNumber "0042" and LastGeneratedID "A07/0042".
		/// With no stored row the count starts from 0, so the first number is 1.
		/// </summary>
		public static NumberingCountersModel GetNextNumber(string Company_ID, string User_ID, string DocumentType_ID, string Terminal_ID, DateTime DocumentDate, NumberingSeriesModel numberSeries)
		{
			try
			{
				NumberingCountersModel m_NumberingCounter = new NumberingCountersModel();

				string m_TotalFormatMask = null;
				string m_SerieFormatMask = null;
				string m_codeDiference = "";

				m_TotalFormatMask = numberSeries.TotalFormatMask;
				m_SerieFormatMask = numberSeries.SerieFormatMask;

				m_NumberingCounter.UpdateDate = DateTime.Now;

				// Placeholders are replaced only when their flag is set. With a flag off, a token
				// such as [DAY] stays in the mask as literal text. [DAY] gives the bare day and
				// [DD] pads it to two digits, so day 5 becomes "5" and "05".
				if (numberSeries.ByDay)
				{
					m_SerieFormatMask = m_SerieFormatMask.Replace("[DAY]", DocumentDate.Day.ToString());
					m_SerieFormatMask = m_SerieFormatMask.Replace("[DD]", DocumentDate.Day.ToString().PadLeft(2, '0'));
					m_TotalFormatMask = m_TotalFormatMask.Replace("[DD]", DocumentDate.Day.ToString().PadLeft(2, '0'));
					m_TotalFormatMask = m_TotalFormatMask.Replace("[DAY]", DocumentDate.Day.ToString());
					m_codeDiference = m_codeDiference + " and Day=" + DocumentDate.Day.ToString();
				}

				if (numberSeries.ByMonth)
				{
					m_SerieFormatMask = m_SerieFormatMask.Replace("[MONTH]", DocumentDate.Month.ToString());
					m_SerieFormatMask = m_SerieFormatMask.Replace("[MM]", DocumentDate.Month.ToString().PadLeft(2, '0'));
					m_codeDiference = m_codeDiference + " and Month=" + DocumentDate.Month.ToString();
					m_TotalFormatMask = m_TotalFormatMask.Replace("[MONTH]", DocumentDate.Month.ToString());
					m_TotalFormatMask = m_TotalFormatMask.Replace("[MM]", DocumentDate.Month.ToString().PadLeft(2, '0'));
				}
				if (numberSeries.ByYear)
				{
					m_SerieFormatMask = m_SerieFormatMask.Replace("[YEAR]", DocumentDate.Year.ToString());
					// [YY] is the year minus 2000, left-padded to two digits.
					m_SerieFormatMask = m_SerieFormatMask.Replace("[YY]", (DocumentDate.Year - 2000).ToString().PadLeft(2, '0'));
					m_codeDiference = m_codeDiference + " and Year=" + DocumentDate.Year.ToString();
					m_TotalFormatMask = m_TotalFormatMask.Replace("[YEAR]", DocumentDate.Year.ToString());
					m_TotalFormatMask = m_TotalFormatMask.Replace("[YY]", (DocumentDate.Year - 2000).ToString().PadLeft(2, '0'));
				}
				if (numberSeries.ByDocumentType)
				{
					m_SerieFormatMask = m_SerieFormatMask.Replace("[DOCTYPE]", DocumentType_ID);
					m_codeDiference = m_codeDiference + " and DocumentTypeID='" + SqlText.Escape(DocumentType_ID) + "' ";
					m_TotalFormatMask = m_TotalFormatMask.Replace("[DOCTYPE]", DocumentType_ID);
				}
				if (numberSeries.ByUser)
				{
					m_SerieFormatMask = m_SerieFormatMask.Replace("[USER]", User_ID);
					m_codeDiference = m_codeDiference + " and UserID='" + SqlText.Escape(User_ID) + "' ";
					m_TotalFormatMask = m_TotalFormatMask.Replace("[USER]", User_ID);
				}
				if (numberSeries.ByTerminal)
				{
					m_SerieFormatMask = m_SerieFormatMask.Replace("[TERMINAL]", Terminal_ID);
					m_codeDiference = m_codeDiference + " and TerminalID='" + SqlText.Escape(Terminal_ID) + "' ";
					m_TotalFormatMask = m_TotalFormatMask.Replace("[TERMINAL]", Terminal_ID);
				}

				// Runs the lookup with the filter built above on the shared reader. If several
				// rows match, only the first is read.
				SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select * FROM NumberingCounters WHERE CompanyID='" + SqlText.Escape(SharedModel.currentCompany.CompanyID) + "' and SerieID= '" + SqlText.Escape(numberSeries.SerieID) + "' " + m_codeDiference, ref SharedModel.SkyDBDataReader);
				if (SharedModel.SkyDBDataReader.Read())
				{
					m_NumberingCounter.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
					m_NumberingCounter.NumberingSerieID = SharedModel.SkyDBDataReader["SerieID"].ToString();
					// Year, Month, Day and LastNumber are parsed from text, so a non-numeric value
					// throws and reaches the caller.
					m_NumberingCounter.Year = int.Parse(SharedModel.SkyDBDataReader["Year"].ToString());
					m_NumberingCounter.Month = int.Parse(SharedModel.SkyDBDataReader["Month"].ToString());
					m_NumberingCounter.Day = int.Parse(SharedModel.SkyDBDataReader["Day"].ToString());
					m_NumberingCounter.DocumentTypeID = SharedModel.SkyDBDataReader["DocumentTypeID"].ToString();
					m_NumberingCounter.LastNumber = int.Parse(SharedModel.SkyDBDataReader["LastNumber"].ToString());
					m_NumberingCounter.LastGeneratedSerie = SharedModel.SkyDBDataReader["LastGeneratedSerie"].ToString();
					m_NumberingCounter.LastGeneratedNumber = SharedModel.SkyDBDataReader["LastGeneratedNumber"].ToString();
					m_NumberingCounter.LastGeneratedHash = SharedModel.SkyDBDataReader["LastGeneratedHash"].ToString();
					// A date column that fails to convert falls back to the current time instead
					// of aborting.
					try
					{
						m_NumberingCounter.LastGeneratedDate = Convert.ToDateTime(SharedModel.SkyDBDataReader["LastGeneratedDate"]);
					}
					catch
					{
						m_NumberingCounter.LastGeneratedDate = DateTime.Now;
					}
					try
					{
						m_NumberingCounter.LastDocumenDate = Convert.ToDateTime(SharedModel.SkyDBDataReader["LastDocumenDate"]);
					}
					catch
					{
						m_NumberingCounter.LastDocumenDate = DateTime.Now;
					}
					// ATCUD becomes "0" both when the column cannot be read and when it holds an
					// empty string.
					try
					{
						m_NumberingCounter.ATCUD = SharedModel.SkyDBDataReader["ATCUD"].ToString();
					}
					catch
					{
						m_NumberingCounter.ATCUD = "0";
					}
					if(m_NumberingCounter.ATCUD == "")
					{
						m_NumberingCounter.ATCUD = "0";
					}
				}
				else
				{
					// With no row yet, a fresh counter starts at LastNumber 0, using the
					// document's date parts and the given IDs. It exists only in memory until
					// UpdateCounter inserts it.
					m_NumberingCounter.CompanyID = Company_ID;
					m_NumberingCounter.Year = DocumentDate.Year;
					m_NumberingCounter.Month = DocumentDate.Month;
					m_NumberingCounter.Day = DocumentDate.Day;
					m_NumberingCounter.DocumentTypeID = DocumentType_ID;
					m_NumberingCounter.NumberingSerieID = numberSeries.SerieID;
					m_NumberingCounter.LastNumber = 0;
					m_NumberingCounter.LastGeneratedSerie = "";
					m_NumberingCounter.LastGeneratedNumber = "";
					m_NumberingCounter.LastGeneratedHash = "";
					m_NumberingCounter.UserID = User_ID;
					m_NumberingCounter.TerminalID = Terminal_ID;
					m_NumberingCounter.LastGeneratedDate = DateTime.Now;
					m_NumberingCounter.LastDocumenDate = DocumentDate;
					m_NumberingCounter.ATCUD = "0";
				}

				// The shared reader is closed in both branches, before the number is formatted.
				SharedModel.SkyDBDataReaderClose();

				m_NumberingCounter.LastNumber += 1;
				m_NumberingCounter.LastGeneratedSerie = m_SerieFormatMask;
				m_NumberingCounter.LastGeneratedNumber = m_NumberingCounter.LastNumber.ToString().PadLeft(numberSeries.NumberLenght, '0');
				// The total mask already has its date and ID tokens filled. [SERIE] takes the
				// filled serie mask and [NUMBER] the zero-padded number. A number longer than
				// NumberLenght is not cut, since PadLeft only adds characters.
				m_NumberingCounter.LastGeneratedID = m_TotalFormatMask.Replace("[SERIE]", m_SerieFormatMask).Replace("[NUMBER]", m_NumberingCounter.LastNumber.ToString().PadLeft(numberSeries.NumberLenght, '0'));

				return m_NumberingCounter;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
