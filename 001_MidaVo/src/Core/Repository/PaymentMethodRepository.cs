/*
 * Reads payment methods for the company in SharedModel.currentCompany. One method maps a full row
 * by id, and the other finds the company's active default id. Both assign
 * SharedModel.SkyDBDataReader, read at most one row and close it through SkyDBDataReaderClose
 * before returning, so they depend on that shared static reader not being used elsewhere at the
 * same time.
 */
using MidaVo.Core.Model;
using System;

namespace MidaVo.Core.Repository
{
    public class PaymentMethodRepository
    {
		/// <summary>
		/// Returns null when no row matches both the id and the current company, so callers must
		/// check for null.
		/// </summary>
		public static PaymentMethodModel getPaymentMethod(string PaymentMethodId)
		{
			string currentCompany = SharedModel.currentCompany.CompanyID;
			PaymentMethodModel paymentMethod = new PaymentMethodModel();

			SharedModel.SkyDBDataReader = SharedModel.SqlReader(string.Concat(new string[]
				{
						"SELECT * from PaymentMethod where PaymentMethodId='",
						PaymentMethodId?.Replace("'", "''"),
						"' and CompanyID='",
						currentCompany,
						"'"
				}), ref SharedModel.SkyDBDataReader);
			if (SharedModel.SkyDBDataReader.Read())
			{
				paymentMethod.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
				paymentMethod.PaymentMethodId = SharedModel.SkyDBDataReader["PaymentMethodId"].ToString();
				paymentMethod.Description = SharedModel.SkyDBDataReader["Description"].ToString();
				paymentMethod.Abbreviation = SharedModel.SkyDBDataReader["Abbreviation"].ToString();
				paymentMethod.CurrencyId = SharedModel.SkyDBDataReader["CurrencyId"].ToString();
				// bool.Parse accepts only true or false text, ignoring case, so any other stored
				// form throws FormatException out of this method.
				paymentMethod.IsCash = bool.Parse(SharedModel.SkyDBDataReader["IsCash"].ToString());
				paymentMethod.IsCheck = bool.Parse(SharedModel.SkyDBDataReader["IsCheck"].ToString());
				paymentMethod.IsCard = bool.Parse(SharedModel.SkyDBDataReader["IsCard"].ToString());
				paymentMethod.IsCredit = bool.Parse(SharedModel.SkyDBDataReader["IsCredit"].ToString());
				paymentMethod.IsPoints = bool.Parse(SharedModel.SkyDBDataReader["IsPoints"].ToString());
				paymentMethod.IsSupplierVoucher = bool.Parse(SharedModel.SkyDBDataReader["IsSupplierVoucher"].ToString());
				paymentMethod.IsVoucherReceive = bool.Parse(SharedModel.SkyDBDataReader["IsVoucherReceive"].ToString());
				paymentMethod.IsTPA = bool.Parse(SharedModel.SkyDBDataReader["IsTPA"].ToString());
				paymentMethod.MustSpecifyCheckInformation = bool.Parse(SharedModel.SkyDBDataReader["MustSpecifyCheckInformation"].ToString());
				paymentMethod.Photo = SharedModel.SkyDBDataReader["Photo"].ToString();
				paymentMethod.IsActive = bool.Parse(SharedModel.SkyDBDataReader["IsActive"].ToString());
			}
			else
			{
				paymentMethod = null;
			}
			SharedModel.SkyDBDataReaderClose();
			return paymentMethod;
		}

		/// <summary>
		/// Returns the id of the company's active default payment method, or an empty string when
		/// none exists; LIMIT 1 keeps one row if several are flagged default.
		/// </summary>
		public static string ChangePaymentMethodId()
		{
			SharedModel.SkyDBDataReader = SharedModel.SqlReader(string.Concat(new string[]
				{
						"SELECT [PaymentMethodId] as ID FROM PaymentMethod where  [CompanyID]='",
						SharedModel.currentCompany.CompanyID,
						"' and [IsActive]=1 and IsDefault=1 LIMIT 1"
				}), ref SharedModel.SkyDBDataReader);

			string ID = "";
			if (SharedModel.SkyDBDataReader.Read())
			{
				ID = SharedModel.SkyDBDataReader["ID"].ToString();
			}
			SharedModel.SkyDBDataReaderClose();
			return ID;
		}
	}
}
