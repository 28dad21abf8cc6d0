/*
 * Loads one currency row by ID into a new CurrencyModel through the shared SharedModel reader and
 * closes the reader afterwards. It replaces the SYS_CURR label marker with the system currency
 * symbol.
 */
using System;
namespace MidaVo.Core.Repository
{
    public class CurrencyRepository
    {
        public static Model.CurrencyModel GetCurrency(string currencyID)
        {
            Model.CurrencyModel _Currency = new Model.CurrencyModel();
            // Quotes are doubled and a null ID becomes an empty one, as in the company lookup;
            // with no match, the new model is returned unfilled.
            Model.SharedModel.SkyDBDataReader = Model.SharedModel.SqlReader(@"SELECT * from Currency where CurrencyID='" + (currencyID ?? string.Empty).Replace("'", "''") + "'", ref Model.SharedModel.SkyDBDataReader);
            if (Model.SharedModel.SkyDBDataReader.Read())
            {
                _Currency.CurrencyID = Model.SharedModel.SkyDBDataReader["CurrencyID"].ToString();
                _Currency.Description = Model.SharedModel.SkyDBDataReader["Description"].ToString();
                _Currency.ISO3 = Model.SharedModel.SkyDBDataReader["ISO3"].ToString();
                // int.Parse throws on an empty or non-numeric value, including a database null,
                // because ToString turns that into an empty string.
                _Currency.DecimalDigits = int.Parse(Model.SharedModel.SkyDBDataReader["DecimalDigits"].ToString());
                _Currency.DisplayDecimalDigits = int.Parse(Model.SharedModel.SkyDBDataReader["DisplayDecimalDigits"].ToString());
                _Currency.DisplayLabel = Model.SharedModel.SkyDBDataReader["DisplayLabel"].ToString();
                _Currency.PrintLabel = Model.SharedModel.SkyDBDataReader["PrintLabel"].ToString();
                if (_Currency.DisplayLabel == "SYS_CURR") { _Currency.DisplayLabel = Model.SharedModel.SystemCurrencySymbol; }
                if (_Currency.PrintLabel == "SYS_CURR") { _Currency.PrintLabel = Model.SharedModel.SystemCurrencySymbol; }
            }
            Model.SharedModel.SkyDBDataReaderClose();
            
            return _Currency;
        }
    }
}
