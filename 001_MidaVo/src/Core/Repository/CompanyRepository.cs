/*
 * Reads company rows from the Company table through the reader held in SharedModel. It returns
 * them either as a list of display items or as one filled company model. Both methods open the
 * shared reader with SqlReader, consume it and close it before returning. GetCompany also calls
 * CurrencyRepository, which reuses the same reader for its own queries.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
    public class CompanyRepository
    {
        /// <summary>
        /// Returns one item per Company row, taking the ID from CompanyID, the top text from
        /// CompanyName and the bottom text from OfficialName; with no rows the list is empty.
        /// </summary>
        public static IList<GenericItemModel> GetCompanies()
        {
            IList<GenericItemModel> _Companies = new List<GenericItemModel>();
            Model.SharedModel.SkyDBDataReader = Model.SharedModel.SqlReader(@"SELECT * from Company", ref Model.SharedModel.SkyDBDataReader);

            while (Model.SharedModel.SkyDBDataReader.Read())
            {
                _Companies.Add(new GenericItemModel(string.Empty)
                {
                    ID = Model.SharedModel.SkyDBDataReader["CompanyID"].ToString(),
                    TextTop = Model.SharedModel.SkyDBDataReader["CompanyName"].ToString(),
                    TextDown = Model.SharedModel.SkyDBDataReader["OfficialName"].ToString(),
                });
            }
            // Closing here frees the shared reader for the next query by any repository.
            Model.SharedModel.SkyDBDataReaderClose();

            return _Companies;
        }

        /// <summary>
        /// Fills the object held in SharedModel.currentCompany in place, so any caller holding that
        /// object sees the new values; if no row matches, its fields keep their earlier values.
        /// </summary>
        public static Model.CompanyModel GetCompany(String companyID, bool withCurrencies)
        {
            Model.CompanyModel _Company = null;
            try
            {
                _Company = Model.SharedModel.currentCompany;
            }
            catch
            {
                // A new empty model is used only when reading the shared field throws.
                _Company = new Model.CompanyModel();
            }
            // Single quotes are doubled inside the SQL literal, so an ID of A'B is sent as 'A''B';
            // a null ID queries for the empty string.
            Model.SharedModel.SkyDBDataReader = Model.SharedModel.SqlReader(@"SELECT * from Company where CompanyID='" + (companyID ?? string.Empty).Replace("'", "''") + "'", ref Model.SharedModel.SkyDBDataReader);
            if (Model.SharedModel.SkyDBDataReader.Read())
            {
                _Company.CompanyID = Model.SharedModel.SkyDBDataReader["CompanyID"].ToString();
                _Company.CompanyName = Model.SharedModel.SkyDBDataReader["CompanyName"].ToString();
                _Company.OfficialName = Model.SharedModel.SkyDBDataReader["OfficialName"].ToString();
                _Company.OfficialCurrencyID = Model.SharedModel.SkyDBDataReader["OfficialCurrencyID"].ToString();
                _Company.OfficialCurrency1ID = Model.SharedModel.SkyDBDataReader["OfficialCurrency1ID"].ToString();
                _Company.VatNumber = Model.SharedModel.SkyDBDataReader["VatNumber"].ToString();
                _Company.VatRegionID = Model.SharedModel.SkyDBDataReader["VatRegionID"].ToString();
                _Company.CountryID = Model.SharedModel.SkyDBDataReader["CountryID"].ToString();

                _Company.PrintAddressLine1 = Model.SharedModel.SkyDBDataReader["PrintAddressLine1"].ToString();
                _Company.PrintAddressLine2 = Model.SharedModel.SkyDBDataReader["PrintAddressLine2"].ToString();
                _Company.PrintZipCode = Model.SharedModel.SkyDBDataReader["PrintZipCode"].ToString();

                _Company.LegalAddressDetail = Model.SharedModel.SkyDBDataReader["LegalAddressDetail"].ToString();
                _Company.LegalCity = Model.SharedModel.SkyDBDataReader["LegalCity"].ToString();
                _Company.LegalPostalCode = Model.SharedModel.SkyDBDataReader["LegalPostalCode"].ToString();
                
            }
            Model.SharedModel.SkyDBDataReaderClose();

            // The reader must already be closed above, since each GetCurrency call opens the same
            // shared reader again.
            if (withCurrencies)
            {
                _Company.OfficialCurrency = CurrencyRepository.GetCurrency(_Company.OfficialCurrencyID);
                _Company.OfficialCurrency1 = CurrencyRepository.GetCurrency(_Company.OfficialCurrency1ID);
            }
            Model.SharedModel.SkyDBDataReaderClose();

            return _Company;
        }
    }
}
