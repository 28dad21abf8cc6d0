/*
 * Reads one payment condition of the current company by ID into a PaymentConditionModel.
 */
namespace MidaVo.Core.Repository
{
	using System;
	using Mono.Data.Sqlite;
	using MidaVo.Core.Helpers;
	using MidaVo.Core.Model;

	public class PaymentConditionRepository
	{
		/// <summary>
		/// When no row matches, the model comes back with its default values rather than null.
		/// </summary>
		public static PaymentConditionModel LoadPaymentCondition(string PaymentConditionID)
		{
			PaymentConditionModel paymentcondition = new PaymentConditionModel();
			try
			{
				string CompanyID = SharedModel.currentCompany.CompanyID;

				SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT * FROM PaymentCondition WHERE PaymentConditionID='" + SqlText.Escape(PaymentConditionID) + "' and CompanyID='" + SqlText.Escape(CompanyID) + "'", ref SharedModel.SkyDBDataReader);
				if (SharedModel.SkyDBDataReader.Read())
				{
					paymentcondition.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
					paymentcondition.PaymentConditionID = SharedModel.SkyDBDataReader["PaymentConditionID"].ToString();
					paymentcondition.Description = SharedModel.SkyDBDataReader["Description"].ToString();
					paymentcondition.Abbreviation = SharedModel.SkyDBDataReader["Abbreviation"].ToString();
					paymentcondition.PaymentConditionRule = SharedModel.SkyDBDataReader["PaymentConditionRule"].ToString();
					// Days, AllowChange and IsDefault are parsed from text, so a bad value throws
					// and ends in the catch below.
					paymentcondition.Days = int.Parse(SharedModel.SkyDBDataReader["Days"].ToString());
					paymentcondition.AllowChange = bool.Parse(SharedModel.SkyDBDataReader["AllowChange"].ToString());
					paymentcondition.IsDefault = bool.Parse(SharedModel.SkyDBDataReader["IsDefault"].ToString());
				}

				// The shared reader is closed and then disposed whether or not a row was found.
				SharedModel.SkyDBDataReaderClose();

				SharedModel.SkyDBDataReader.Dispose();

				return paymentcondition;
			}
			catch (Exception ex)
			{
				// Closes the shared reader and rethrows as a new Exception that carries only the
				// original message.
				SharedModel.SkyDBDataReaderClose();
				throw new Exception(ex.Message);
			}
		}
	}
}
