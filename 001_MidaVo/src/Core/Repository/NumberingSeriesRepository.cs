/*
 * Loads one numbering series of the current company, including the By flags and format masks that
 * NumberingCountersRepository uses to pick counter rows and build numbers.
 */
namespace MidaVo.Core.Repository
{
	using System;
	using Mono.Data.Sqlite;
	using MidaVo.Core.Model;

	public class NumberingSeriesRepository
	{
		/// <summary>
		/// Throws when no series row matches, after closing the shared reader. Other errors also
		/// reach the caller.
		/// </summary>
		public static NumberingSeriesModel LoadNumberingSerie(string SerieID)
		{
			try
			{
				NumberingSeriesModel numberingSerie = new NumberingSeriesModel();
				SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select * FROM NumberingSeries WHERE CompanyID='" + SqlText.Escape(SharedModel.currentCompany.CompanyID) + "' and SerieID= '" + SqlText.Escape(SerieID) + "'", ref SharedModel.SkyDBDataReader);
				if (SharedModel.SkyDBDataReader.Read())
				{
					numberingSerie.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
					numberingSerie.SerieID = SharedModel.SkyDBDataReader["SerieID"].ToString();
					numberingSerie.Description = SharedModel.SkyDBDataReader["Description"].ToString();
					// Boolean.Parse accepts only "True" or "False" text, in any case, so any other
					// value such as "1" throws. ByTerminal alone defaults to false when its column
					// is missing or unparseable.
					numberingSerie.ByYear = Boolean.Parse(SharedModel.SkyDBDataReader["ByYear"].ToString());
					numberingSerie.ByMonth = Boolean.Parse(SharedModel.SkyDBDataReader["ByMonth"].ToString());
					numberingSerie.ByDay = Boolean.Parse(SharedModel.SkyDBDataReader["ByDay"].ToString());
					numberingSerie.ByUser = Boolean.Parse(SharedModel.SkyDBDataReader["ByUser"].ToString());
					numberingSerie.ByDocumentType = Boolean.Parse(SharedModel.SkyDBDataReader["ByDocumentType"].ToString());
					try
					{
						numberingSerie.ByTerminal = Boolean.Parse(SharedModel.SkyDBDataReader["ByTerminal"].ToString());
					}
					catch
					{
						numberingSerie.ByTerminal = false;
					}
					// NumberLenght sets how many digits the generated number is left-padded to.
					numberingSerie.NumberLenght = int.Parse(SharedModel.SkyDBDataReader["NumberLenght"].ToString());
					numberingSerie.SerieFormatMask = SharedModel.SkyDBDataReader["SerieFormatMask"].ToString();
					numberingSerie.TotalFormatMask = SharedModel.SkyDBDataReader["TotalFormatMask"].ToString();
				}
				else
				{
					SharedModel.SkyDBDataReaderClose();
					throw new Exception("Não foi encontrada a Série do Tipo de Documento!");
				}
				SharedModel.SkyDBDataReaderClose();
				return numberingSerie;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
