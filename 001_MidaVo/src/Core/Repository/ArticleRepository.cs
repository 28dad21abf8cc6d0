/*
 * Loads article master data, stock figures and display text from the database into ArticleModel
 * objects for the current company and document. Every query goes through the one shared
 * SharedModel.SkyDBDataReader, so each step must close that reader before the next query reuses
 * it. GetArticle first resolves the input through the Barcode table, then picks an article query
 * from a fixed order of sources and maps the first row. Required columns fail the whole load,
 * while optional ones fall back to defaults. GetReservedStockByArticle works only in memory on
 * document lines, and GetAvailableStock sums warehouse stock in SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MidaVo.Core.Core.Model;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
    public class ArticleRepository
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input gives null, which concatenates into the SQL as an
        /// empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns null when no article row matches; otherwise returns a filled model whose
        /// SaleFormula is never null. Article_ID may be a barcode, an article ID, or whatever else
        /// the configured queries accept. It is replaced by the barcode's ArticleID before the
        /// article lookup.
        /// </summary>
        public static ArticleModel GetArticle(string Article_ID)
        {

            ArticleModel article = null;

            // The barcode step runs unless LOAD_ARTICLE_QUERY_SKIP_BARCODE is set. If no barcode
            // row is found, the input is passed on unchanged and treated as an article ID.
            if (!SharedModel.GetAppParameter("LOAD_ARTICLE_QUERY_SKIP_BARCODE").BitValue)
            {
                string query = SharedModel.GetAppParameter("LOAD_ARTICLE_BY_BARCODE_QUERY").StringValue;
                // An empty parameter value selects the built-in barcode query. Its
                // [#INPUT_BARCODE#] token is replaced here, and [#COMPANY#] is left for
                // GeneralHelpers.ReplaceCurrentVars.
                if (query == "")
                {
                    query = "SELECT * FROM Barcode WHERE BarcodeID='[#INPUT_BARCODE#]' and CompanyID='[#COMPANY#]'";
                }


                SharedModel.SkyDBDataReader = SharedModel.SqlReader(GeneralHelpers.ReplaceCurrentVars(query.Replace("[#INPUT_BARCODE#]", EscapeSql(Article_ID))), ref SharedModel.SkyDBDataReader);
                if (SharedModel.SkyDBDataReader.Read())
                {
                    Article_ID = SharedModel.SkyDBDataReader["ArticleID"].ToString();
                }
                // The reader must be closed here because the article query below reassigns the
                // same shared reader.
                SharedModel.SkyDBDataReaderClose();
            }

            // The query template comes from the current document type first, then from the
            // LOAD_ARTICLE_QUERY parameter. Only if both are empty is one of the two built-in
            // queries used.
            string query2 = SharedModel.currentDocument.DocumentType.LoadArticleQuery;
            if (query2 == "")
            {
                query2 = SharedModel.GetAppParameter("LOAD_ARTICLE_QUERY").StringValue;
            }

            if (query2 != "")
            {
                // A custom template gets the document type's ArticleFilterRule appended, then "
                // LIMIT 1". The template must therefore end where extra WHERE conditions can
                // follow. This branch reads SharedModel.currentDocumentType, while the template
                // came from SharedModel.currentDocument.DocumentType.
                SharedModel.SkyDBDataReader = SharedModel.SqlReader(GeneralHelpers.ReplaceCurrentVars(query2.Replace("[#INPUT_ARTICLE#]", EscapeSql(Article_ID)) + GeneralHelpers.ReplaceCurrentVars(SharedModel.currentDocumentType.ArticleFilterRule) + " LIMIT 1"), ref SharedModel.SkyDBDataReader);
            }
            else if (SharedModel.GetAppParameter("USES_MAIN_ARTICLE_ID").BitValue)
            {
                // With USES_MAIN_ARTICLE_ID set, the input matches either ArticleID or
                // MainArticleID. A main ID can match several rows, and only the first one read is
                // used.
                SharedModel.SkyDBDataReader = SharedModel.SqlReader(GeneralHelpers.ReplaceCurrentVars("SELECT * FROM Article WHERE (ArticleID='" + EscapeSql(Article_ID) + "' or MainArticleID='" + EscapeSql(Article_ID) + "') and CompanyID='[#COMPANY#]'"), ref SharedModel.SkyDBDataReader);
            }
            else
            {
                // Without that parameter, the input matches ArticleID or DefaultBarcode. This lets
                // a scanned default barcode resolve even when the Barcode table has no entry.
                SharedModel.SkyDBDataReader = SharedModel.SqlReader(GeneralHelpers.ReplaceCurrentVars("SELECT * FROM Article WHERE (ArticleID='" + EscapeSql(Article_ID) + "' or DefaultBarcode='" + EscapeSql(Article_ID) + "') and CompanyID='[#COMPANY#]'"), ref SharedModel.SkyDBDataReader);
            }





            // Only the first row is mapped, and further rows are ignored.
            if (SharedModel.SkyDBDataReader.Read())
            {
                article = new ArticleModel();
                try
                {
                    article.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();

                    // The model's ArticleID prefers the MainArticleID column. If reading that
                    // column throws, for example because the query does not return it, ArticleID
                    // comes from ArticleID and MainArticleID is set to "".
                    try
                    {
                        article.ArticleID = SharedModel.SkyDBDataReader["MainArticleID"].ToString();
                        article.MainArticleID = SharedModel.SkyDBDataReader["MainArticleID"].ToString();
                    }
                    catch
                    {
                        article.ArticleID = SharedModel.SkyDBDataReader["ArticleID"].ToString();
                        article.MainArticleID = "";
                    }
                    // An empty MainArticleID falls back to the row's own ID. A row with ArticleID
                    // "A1-RED" and MainArticleID "A1" yields "A1". The same row with an empty
                    // MainArticleID yields "A1-RED".
                    if (article.ArticleID.Equals(string.Empty))
                    {
                        article.ArticleID = SharedModel.SkyDBDataReader["ArticleID"].ToString();
                    }
                    // The fields from here down to the analytic dimensions are required. A missing
                    // column or an unparsable value reaches the outer catch and aborts the whole
                    // load. DBNull.ToString() gives "", so a NULL numeric column makes
                    // decimal.Parse throw. decimal.Parse also follows the current culture.
                    article.Description = SharedModel.SkyDBDataReader["Description"].ToString();
                    article.ShortDescription = SharedModel.SkyDBDataReader["ShortDescription"].ToString();
                    article.Type = SharedModel.SkyDBDataReader["Type"].ToString();
                    article.Family = SharedModel.SkyDBDataReader["Family"].ToString();
                    article.SubFamily = SharedModel.SkyDBDataReader["SubFamily"].ToString();
                    article.BrandID = SharedModel.SkyDBDataReader["BrandID"].ToString();
                    article.BaseUnitPrice = decimal.Parse(SharedModel.SkyDBDataReader["BaseUnitPrice"].ToString());
                    article.UnitPrice01 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice01"].ToString());
                    article.UnitPrice02 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice02"].ToString());
                    article.UnitPrice03 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice03"].ToString());
                    article.UnitPrice04 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice04"].ToString());
                    article.UnitPrice05 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice05"].ToString());
                    article.UnitPrice06 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice06"].ToString());
                    article.UnitPrice07 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice07"].ToString());
                    article.UnitPrice08 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice08"].ToString());
                    article.UnitPrice09 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice09"].ToString());
                    article.UnitPrice10 = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice10"].ToString());
                    // bool.Parse accepts only "True" or "False", in any letter case. A column
                    // returning "1" or "0" as text would throw here.
                    article.IsVatIncluded = bool.Parse(SharedModel.SkyDBDataReader["IsVatIncluded"].ToString());
                    // AskUnitPrice is optional. Any failure to read or parse it means false.
                    try
                    {
                        article.AskUnitPrice = bool.Parse(SharedModel.SkyDBDataReader["AskUnitPrice"].ToString());
                    }
                    catch
                    {
                        article.AskUnitPrice = false;
                    }

                    article.MinimumUnitPrice = decimal.Parse(SharedModel.SkyDBDataReader["MinimumUnitPrice"].ToString());
                    article.MaximumUnitPrice = decimal.Parse(SharedModel.SkyDBDataReader["MaximumUnitPrice"].ToString());
                    article.CostPrice = decimal.Parse(SharedModel.SkyDBDataReader["CostPrice"].ToString());
                    article.Discount01 = decimal.Parse(SharedModel.SkyDBDataReader["Discount01"].ToString());
                    article.Discount02 = decimal.Parse(SharedModel.SkyDBDataReader["Discount02"].ToString());
                    article.Discount03 = decimal.Parse(SharedModel.SkyDBDataReader["Discount03"].ToString());
                    article.DiscountInValue = decimal.Parse(SharedModel.SkyDBDataReader["DiscountInValue"].ToString());
                    article.SaleUnit = SharedModel.SkyDBDataReader["SaleUnit"].ToString();
                    article.MinimumSaleQuantity = decimal.Parse(SharedModel.SkyDBDataReader["MinimumSaleQuantity"].ToString());
                    article.MinimumSaleUnit = decimal.Parse(SharedModel.SkyDBDataReader["MinimumSaleUnit"].ToString());
                    article.ChargeUnit = SharedModel.SkyDBDataReader["ChargeUnit"].ToString();
                    article.AlternativeUnit = SharedModel.SkyDBDataReader["AlternativeUnit"].ToString();
                    article.AlternativeUnitConversionFactor = decimal.Parse(SharedModel.SkyDBDataReader["AlternativeUnitConversionFactor"].ToString());
                    article.VatCode = SharedModel.SkyDBDataReader["VatCode"].ToString();
                    article.VatType = SharedModel.SkyDBDataReader["VatType"].ToString();
                    article.VatExclusionReason = SharedModel.SkyDBDataReader["VatExclusionReason"].ToString();
                    article.EcotaxValue = decimal.Parse(SharedModel.SkyDBDataReader["EcotaxValue"].ToString());
                    article.EcotaxPercentage = decimal.Parse(SharedModel.SkyDBDataReader["EcotaxPercentage"].ToString());
                    article.OtherTaxValue = decimal.Parse(SharedModel.SkyDBDataReader["OtherTaxValue"].ToString());
                    article.OtherTaxPercentage = decimal.Parse(SharedModel.SkyDBDataReader["OtherTaxPercentage"].ToString());
                    article.DefaultBarcode = SharedModel.SkyDBDataReader["DefaultBarcode"].ToString();
                    article.Observations = SharedModel.SkyDBDataReader["Observations"].ToString();
                    article.HeadWarehouseStock = decimal.Parse(SharedModel.SkyDBDataReader["HeadWarehouseStock"].ToString());
                    article.DiscountCode = SharedModel.SkyDBDataReader["DiscountCode"].ToString();
                    article.UsesLots = bool.Parse(SharedModel.SkyDBDataReader["UsesLots"].ToString());
                    article.UsesSerialNumber = bool.Parse(SharedModel.SkyDBDataReader["UsesSerialNumber"].ToString());
                    article.UsesDimensions = bool.Parse(SharedModel.SkyDBDataReader["UsesDimensions"].ToString());
                    // If IsService cannot be read, the property keeps whatever value the new
                    // ArticleModel was constructed with.
                    try
                    {
                        article.IsService = bool.Parse(SharedModel.SkyDBDataReader["IsService"].ToString());
                    }
                    catch { }


                    article.FreeField01 = SharedModel.SkyDBDataReader["FreeField01"].ToString();
                    article.FreeField02 = SharedModel.SkyDBDataReader["FreeField02"].ToString();
                    article.FreeField03 = SharedModel.SkyDBDataReader["FreeField03"].ToString();
                    article.FreeNumericField01 = decimal.Parse(SharedModel.SkyDBDataReader["FreeNumericField01"].ToString());
                    article.FreeNumericField02 = decimal.Parse(SharedModel.SkyDBDataReader["FreeNumericField02"].ToString());
                    article.FreeNumericField03 = decimal.Parse(SharedModel.SkyDBDataReader["FreeNumericField03"].ToString());
                    article.Status = SharedModel.SkyDBDataReader["Status"].ToString();
                    article.Volume = decimal.Parse(SharedModel.SkyDBDataReader["Volume"].ToString());
                    article.ExternalCode = SharedModel.SkyDBDataReader["ExternalCode"].ToString();

                    article.UsesPriceAsValue = bool.Parse(SharedModel.SkyDBDataReader["UsesPriceAsValue"].ToString());

                    article.AnalyticDimension1 = SharedModel.SkyDBDataReader["AnalyticDimension1"].ToString();
                    article.AnalyticDimension2 = SharedModel.SkyDBDataReader["AnalyticDimension2"].ToString();
                    article.AnalyticDimension3 = SharedModel.SkyDBDataReader["AnalyticDimension3"].ToString();
                    article.AnalyticDimension4 = SharedModel.SkyDBDataReader["AnalyticDimension4"].ToString();

                    // From here on each column is optional and read in its own try. A query that
                    // omits it, or holds a value that won't parse, still loads the article with
                    // the default shown in the catch.
                    try
                    {
                        article.ColumnDimensionsID = SharedModel.SkyDBDataReader["ColumnDimensionsID"].ToString();
                    }
                    catch
                    {
                        article.ColumnDimensionsID = String.Empty;
                    }

                    try
                    {
                        article.RowDimensionsID = SharedModel.SkyDBDataReader["RowDimensionsID"].ToString();
                    }
                    catch
                    {
                        article.RowDimensionsID = String.Empty;
                    }

                    try
                    {
                        article.Points = Decimal.Parse(SharedModel.SkyDBDataReader["Points"].ToString());
                    }
                    catch
                    {
                        article.Points = 0;
                    }

                    // Composition and ArticleInfo default to "". GetArticleInfo later calls
                    // Replace on ArticleInfo, which needs a non-null string.
                    try
                    {
                        article.Composition = SharedModel.SkyDBDataReader["Composition"].ToString();
                    }
                    catch
                    {
                        article.Composition = "";
                    }

                    try
                    {
                        article.ArticleInfo = SharedModel.SkyDBDataReader["ArticleInfo"].ToString();
                    }
                    catch
                    {
                        article.ArticleInfo = "";
                    }

                    try
                    {
                        article.SubjectToWithholding = bool.Parse(SharedModel.SkyDBDataReader["SubjectToWithholding"].ToString());
                    }
                    catch
                    {
                        article.SubjectToWithholding = false;
                    }

                    // An empty SalesFormulaID, including this fallback, skips the formula lookup
                    // after the reader is closed.
                    try
                    {
                        article.SalesFormulaID = SharedModel.SkyDBDataReader["SalesFormulaID"].ToString();
                    }
                    catch
                    {
                        article.SalesFormulaID = String.Empty;
                    }



                    // The fallback is a file-name template that keeps the [#ARTICLE#] token as
                    // literal text. Nothing here replaces it.
                    try
                    {
                        article.ImageFile = SharedModel.SkyDBDataReader["ImageFile"].ToString();
                    }
                    catch (System.Exception)
                    {
                        article.ImageFile = "[#ARTICLE#].jpg";
                    }


                    //MAXIMUM_SALE_QUANTITY
                    try
                    {
                        // If the column is absent or unparsable, 999999999 is used as the maximum
                        // sale quantity.
                        article.MaximumSaleQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["MaximumSaleQuantity"].ToString());
                    }
                    catch
                    {
                        article.MaximumSaleQuantity = 999999999;
                    }

                    //TEMP FIELDS
                    try
                    {
                        article.TempLineRequestQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["TempLineRequestQuantity"].ToString());
                    }
                    catch
                    {
                        article.TempLineRequestQuantity = null;
                    }
                    try
                    {
                        article.TempLineQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["TempLineQuantity"].ToString());
                    }
                    catch
                    {
                        article.TempLineQuantity = null;
                    }
                    try
                    {
                        article.TempLineUnitPriceLabel = SharedModel.SkyDBDataReader["TempLineUnitPriceLabel"].ToString();
                    }
                    catch
                    {
                        article.TempLineUnitPriceLabel = null;
                    }

                    try
                    {
                        article.TempLineRequestQuantityLabel = SharedModel.SkyDBDataReader["TempLineRequestQuantityLabel"].ToString();
                    }
                    catch
                    {
                        article.TempLineRequestQuantityLabel = null;
                    }

                    try
                    {
                        article.TempLineQuantityLabel = SharedModel.SkyDBDataReader["TempLineQuantityLabel"].ToString();
                    }
                    catch
                    {
                        article.TempLineQuantityLabel = null;
                    }

                    try
                    {
                        article.TempLineQuantityLabel = SharedModel.SkyDBDataReader["TempLineQuantityLabel"].ToString();
                    }
                    catch
                    {
                        article.TempLineQuantityLabel = null;
                    }

                    try
                    {
                        article.TempLineLot = SharedModel.SkyDBDataReader["TempLineLot"].ToString();
                    }
                    catch
                    {
                        article.TempLineLot = null;
                    }

                    //TEMP FIELDS
                    try
                    {
                        article.TempLineFreeField01 = SharedModel.SkyDBDataReader["TempLineFreeField01"].ToString();
                    }
                    catch
                    {
                        article.TempLineFreeField01 = null;
                    }
                    try
                    {
                        article.TempLineFreeField02 = SharedModel.SkyDBDataReader["TempLineFreeField02"].ToString();
                    }
                    catch
                    {
                        article.TempLineFreeField02 = null;
                    }
                    try
                    {
                        article.TempLineFreeField03 = SharedModel.SkyDBDataReader["TempLineFreeField03"].ToString();
                    }
                    catch
                    {
                        article.TempLineFreeField03 = null;
                    }
                    try
                    {
                        article.TempLineFreeField04 = SharedModel.SkyDBDataReader["TempLineFreeField04"].ToString();
                    }
                    catch
                    {
                        article.TempLineFreeField04 = null;
                    }

                    //TEMP FIELDS - VISIBILITY
                    try
                    {
                        article.TempLineFreeField01Visibility = Boolean.Parse(SharedModel.SkyDBDataReader["TempLineFreeField01Visibility"].ToString());
                    }
                    catch
                    {
                        article.TempLineFreeField01Visibility = null;
                    }
                    try
                    {
                        article.TempLineFreeField02Visibility = Boolean.Parse(SharedModel.SkyDBDataReader["TempLineFreeField02Visibility"].ToString());
                    }
                    catch
                    {
                        article.TempLineFreeField02Visibility = null;
                    }
                    try
                    {
                        article.TempLineFreeField03Visibility = Boolean.Parse(SharedModel.SkyDBDataReader["TempLineFreeField03Visibility"].ToString());
                    }
                    catch
                    {
                        article.TempLineFreeField03Visibility = null;
                    }
                    try
                    {
                        article.TempLineFreeField04Visibility = Boolean.Parse(SharedModel.SkyDBDataReader["TempLineFreeField04Visibility"].ToString());
                    }
                    catch
                    {
                        article.TempLineFreeField04Visibility = null;
                    }

                    // AlertMessage and AlertMessageAction default to "" when the query does not
                    // return them.
                    try
                    {
                        article.AlertMessage = SharedModel.SkyDBDataReader["AlertMessage"].ToString();
                    }
                    catch
                    {
                        article.AlertMessage = "";
                    }

                    try
                    {
                        article.AlertMessageAction = SharedModel.SkyDBDataReader["AlertMessageAction"].ToString();
                    }
                    catch
                    {
                        article.AlertMessageAction = "";
                    }


                }
                catch (Exception u)
                {
                    SharedModel.SkyDBDataReaderClose();
                    throw new Exception(u.Message);
                }
            }
            else
            {
                // No row means the lookup failed. The log text joins a message with an
                // ArticleID-only query string built from the resolved ID, which can differ from
                // the query that actually ran. The reader is closed and null is returned.
                GeneralHelpers.SaveToLog("Não foi possível carregar dados do artigo|SELECT * FROM Article WHERE ArticleID='" + Article_ID + "' and CompanyID='[#COMPANY#]'", "getArticle", true);
                SharedModel.SkyDBDataReaderClose();
                return article;
            }
            // The reader must be closed before GetArticleSaleFormula, because that call reassigns
            // the same shared reader.
            SharedModel.SkyDBDataReaderClose();


            if (article.SalesFormulaID != "")
            {
                // Any failure while loading the formula is swallowed and replaced by an empty
                // SaleFormulaModel. Callers can therefore always dereference SaleFormula.
                try
                {
                    article.SaleFormula = GetArticleSaleFormula(article.SalesFormulaID);
                }
                catch
                {
                    article.SaleFormula = new SaleFormulaModel();
                }
            }
            else
            {
                article.SaleFormula = new SaleFormulaModel();
            }

            return article;
        }

        /// <summary>
        /// Looks up the formula by FormulaID alone, with no company filter and no
        /// ReplaceCurrentVars pass. If no row matches, it returns an empty SaleFormulaModel. A
        /// non-numeric NumberOfVariables makes Convert.ToInt32 throw to the caller, and GetArticle
        /// catches it.
        /// </summary>
        private static SaleFormulaModel GetArticleSaleFormula(string salesFormulaID)
        {
            SaleFormulaModel formula = new SaleFormulaModel();

            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT * FROM SalesFormulas WHERE FormulaID='" + EscapeSql(salesFormulaID) + "'", ref SharedModel.SkyDBDataReader);
            if (SharedModel.SkyDBDataReader.Read())
            {
                formula.FormulaID = SharedModel.SkyDBDataReader["FormulaID"].ToString();
                formula.NumberOfVariables = Convert.ToInt32(SharedModel.SkyDBDataReader["NumberOfVariables"].ToString());
                formula.Description = SharedModel.SkyDBDataReader["Description"].ToString();
                formula.DescriptionVariableA = SharedModel.SkyDBDataReader["DescriptionVariableA"].ToString();
                formula.DescriptionVariableB = SharedModel.SkyDBDataReader["DescriptionVariableB"].ToString();
                formula.DescriptionVariableC = SharedModel.SkyDBDataReader["DescriptionVariableC"].ToString();
                formula.Formula = SharedModel.SkyDBDataReader["Formula"].ToString();
            }
            SharedModel.SkyDBDataReaderClose();

            return formula;
        }

        /// <summary>
        /// Sets article.ArticleInfo to display text and returns the same instance it was given. The
        /// article and its ArticleInfo must be non-null. GetArticle's defaults meet this rule.
        /// </summary>
        public static ArticleModel GetArticleInfo(ArticleModel article)
        {
            // The catalog query runs before the try. If SqlReader itself throws, that error
            // reaches the caller instead of reaching the fallback text.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader(GeneralHelpers.ReplaceCurrentVars(SharedModel.GetAppParameter("CATALOG_ARTICLE_INFO_QUERY").StringValue), ref SharedModel.SkyDBDataReader);

            try
            {
                if (SharedModel.SkyDBDataReader.Read())
                {

                    // Only the first column of the first row is used. ReplaceCurrentVars is
                    // applied to the result, and each literal "/n" marker becomes
                    // Environment.NewLine.
                    article.ArticleInfo = GeneralHelpers.ReplaceCurrentVars(SharedModel.SkyDBDataReader[0].ToString()).Replace("/n", Environment.NewLine);
                }
                else
                {
                    // When the query returns no row, the text is built from a template with three
                    // arguments. These are the head-warehouse stock formatted with 3 passed to
                    // FormatToQuantity2Screen, BaseUnitPrice as currency, and the article's
                    // existing ArticleInfo with its "/n" markers expanded.
                    article.ArticleInfo = GeneralHelpers.translate("Stock: #1# /nPreço: #2#€/n#3#",
                        GeneralHelpers.FormatToQuantity2Screen(article.HeadWarehouseStock.ToString(), 3),
                        GeneralHelpers.FormatToOfficialCurrency2Screen(article.BaseUnitPrice),
                        Environment.NewLine + article.ArticleInfo.Replace("/n", Environment.NewLine), "", false);
                }
            }
            catch
            {
                article.ArticleInfo = GeneralHelpers.translate("Stock: #1# /nPreço: #2#€/n#3#",
                        GeneralHelpers.FormatToQuantity2Screen(article.HeadWarehouseStock.ToString(), 3),
                        GeneralHelpers.FormatToOfficialCurrency2Screen(article.BaseUnitPrice),
                        Environment.NewLine + article.ArticleInfo.Replace("/n", Environment.NewLine), "", false);
            }
            return article;
        }

        /// <summary>
        /// Sums Quantity over the non-deleted lines that match the article, lot, serial number and
        /// both dimension IDs exactly. Strings are compared with ==, so null and "" count as
        /// different values. An empty list gives 0.
        /// </summary>
        public static decimal GetReservedStockByArticle(IList<DocumentLineModel> DocumentLines, string ArticleID, string Lot, string SerialNumber, string DimensionCollumnId, string DimensionRowId, int LineNumber = -1, bool EditMode = false)
        {
            if (EditMode)
            {
                return DocumentLines.Where(line => !line.IsDeleted && line.ArticleId == ArticleID && line.Lot == Lot && line.SerialNumber == SerialNumber && line.DimensionCollumnId == DimensionCollumnId && line.DimensionRowId == DimensionRowId && line.LineNumber != LineNumber).Select(line => line.Quantity).Sum();
            }
            else
            {
                return DocumentLines.Where(line => !line.IsDeleted && line.ArticleId == ArticleID && line.Lot == Lot && line.SerialNumber == SerialNumber && line.DimensionCollumnId == DimensionCollumnId && line.DimensionRowId == DimensionRowId).Select(line => line.Quantity).Sum();
            }
        }

        /// <summary>
        /// Returns the stock summed from WarehouseStock for one article, or 0 when nothing is found
        /// or anything fails. A real zero and an error therefore look the same to callers. An empty
        /// warehouse argument selects the current user's DefaultWarehouseID.
        /// </summary>
        public static decimal GetAvailableStock(string Article_ID, string Article_Lot, string Article_SerialNumber, string Article_WareHouse = "")
        {
            decimal article_Stock = 0;
            try
            {
                if (string.IsNullOrEmpty(Article_WareHouse)) Article_WareHouse = SharedModel.currentUser.DefaultWarehouseID;
                // With both lot and serial empty and ALLOW_EMPTY_LOTS off, stock is summed over
                // every lot and serial in the warehouse. Otherwise lot and serial must match
                // exactly, and null or empty values match only rows holding ''.
                if (string.IsNullOrEmpty(Article_Lot) && string.IsNullOrEmpty(Article_SerialNumber) && !SharedModel.GetAppParameter("ALLOW_EMPTY_LOTS").BitValue) //Allow to control all lots when no lot is filled
                    SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT sum(CurrentStockQuantity) as CurrentStock FROM WarehouseStock where ArticleID='" + EscapeSql(Article_ID) + "'  and warehouseid= '" + EscapeSql(Article_WareHouse) + "'", ref SharedModel.SkyDBDataReader);
                else //Else control the lot
                    SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT sum(CurrentStockQuantity) as CurrentStock FROM WarehouseStock where ArticleID='" + EscapeSql(Article_ID) + "' and Lot='" + EscapeSql(Article_Lot) + "' and SerialNumber='" + EscapeSql(Article_SerialNumber) + "' and warehouseid= '" + EscapeSql(Article_WareHouse) + "'", ref SharedModel.SkyDBDataReader);

                // SQL SUM over no rows yields one row holding NULL. Its text is "", so
                // decimal.Parse throws and the inner catch leaves the result at 0.
                if (SharedModel.SkyDBDataReader.Read())
                {
                    try
                    {
                        article_Stock = decimal.Parse(SharedModel.SkyDBDataReader["CurrentStock"].ToString());
                    }
                    catch (Exception)
                    { }
                }

                // This method closes and disposes the reader directly rather than through
                // SkyDBDataReaderClose. Both calls sit inside the try, so an earlier exception
                // skips them.
                SharedModel.SkyDBDataReader.Close();
                SharedModel.SkyDBDataReader.Dispose();

            }
            catch
            { }

            return article_Stock;

        }

    }
}
