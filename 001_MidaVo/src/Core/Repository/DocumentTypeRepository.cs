/*
 * Loads the configuration row of a document type for the current company from the DocumentType
 * table and maps it onto a DocumentTypeModel; it can also fetch the first print file named for a
 * type. Both static methods build a SQL text with values quoted through EscapeSqlValue. They open
 * that text on the reader kept in SharedModel.SkyDBDataReader, read at most one row and then close
 * that shared reader, so their calls must not overlap with other code using the same reader.
 * LoadDocumentType can take its query from an application parameter instead of its built-in one.
 * Columns mapped without a try block must exist and parse, while guarded columns fall back to
 * fixed defaults.
 */
using System;
using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
    /// <summary>
    /// Holds no state of its own; every call goes through the static SharedModel, so
    /// SharedModel.currentCompany must be set and the shared reader free before either method runs.
    /// </summary>
    public class DocumentTypeRepository
    {
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal: null becomes an empty string and
        /// every single quote is doubled, so "O'Neil" becomes "O''Neil". Callers still add the
        /// surrounding quotes themselves.
        /// </summary>
        private static String EscapeSqlValue(String value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns the fully mapped model for the first row the query yields, or null when no row
        /// comes back. Exceptions from the unguarded reads and parses propagate to the caller.
        /// </summary>
        public static DocumentTypeModel LoadDocumentType(String DocumentTypeID)
        {
            // Stays null unless a row is read, which is how callers learn that the type was not
            // found.
            DocumentTypeModel tmp = null;
            // Read before the query is chosen but used only by the built-in query; a configured
            // query gets the company only through whatever ReplaceCurrentVars substitutes.
            String companyID = SharedModel.currentCompany.CompanyID;
            // Escaped once and reused by both query paths, so the ID is quoted the same way
            // whichever query runs.
            String escapedDocumentTypeID = EscapeSqlValue(DocumentTypeID);

            // An empty StringValue in this parameter selects the built-in query below; any other
            // value is treated as a query template.
            String optimized_query = SharedModel.GetAppParameter("LOAD_DOCUMENTTYPE_QUERY").StringValue;

            // Only an exactly empty string counts as unset; a value holding just spaces would be
            // taken as a template.
            if(optimized_query == "") {
                // For ID "FT" and company "C1" this yields SELECT * FROM DocumentType WHERE
                // DocumentTypeID='FT' and CompanyID='C1'. Selecting every column is what lets the
                // optional columns below be read when the table has them.
                optimized_query = "SELECT * FROM DocumentType WHERE DocumentTypeID='" + escapedDocumentTypeID + "' and CompanyID='" + EscapeSqlValue(companyID) + "'";
            } else {
                // The token is replaced first and ReplaceCurrentVars then runs over the whole
                // text, including the inserted ID. The ID arrives escaped but unquoted, so the
                // template itself has to wrap [#CURR_DOC_TYPE#] in single quotes, e.g.
                // DocumentTypeID='[#CURR_DOC_TYPE#]' becoming DocumentTypeID='FT'.
                optimized_query = Helpers.GeneralHelpers.ReplaceCurrentVars(optimized_query.Replace("[#CURR_DOC_TYPE#]", escapedDocumentTypeID));
            }

            // The reader is kept in a shared static field passed to SqlReader by ref, and the
            // returned reader is stored back into that same field. It stays in use until the close
            // at the end of this method, so no other code may use that field in between.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader(optimized_query, ref SharedModel.SkyDBDataReader);

            // Only the first row is consumed; if the query returns several rows, the rest are
            // ignored.
            if (SharedModel.SkyDBDataReader.Read())
            {

                // Because tmp is returned only at the end, an exception partway through the
                // mapping leaves no partly filled model visible to the caller.
                tmp = new DocumentTypeModel();
                // Unguarded reads: ToString turns each column into text, and a missing column here
                // ends the method with an exception rather than a default.
                tmp.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
                tmp.DocumentTypeId = SharedModel.SkyDBDataReader["DocumentTypeId"].ToString();
                tmp.Description = SharedModel.SkyDBDataReader["Description"].ToString();
                tmp.Abbreviation = SharedModel.SkyDBDataReader["Abbreviation"].ToString();
                tmp.Shortdigits = SharedModel.SkyDBDataReader["Shortdigits"].ToString();
                tmp.NumberSerieID = SharedModel.SkyDBDataReader["NumberSerieID"].ToString();
                tmp.OperationType = SharedModel.SkyDBDataReader["OperationType"].ToString();
                // Boolean.Parse accepts only "True" or "False", ignoring case and surrounding
                // spaces, so these flag columns must read back that way; an empty value, as a
                // database null gives through ToString, throws.
                tmp.IsActive = Boolean.Parse(SharedModel.SkyDBDataReader["IsActive"].ToString());
                tmp.NeedDocumentOrigin = Boolean.Parse(SharedModel.SkyDBDataReader["NeedDocumentOrigin"].ToString());
                tmp.IsPurchaseOrder = Boolean.Parse(SharedModel.SkyDBDataReader["IsPurchaseOrder"].ToString());
                tmp.IsAcountingReceipt = Boolean.Parse(SharedModel.SkyDBDataReader["IsAcountingReceipt"].ToString());
                tmp.AccountingReceiptType = SharedModel.SkyDBDataReader["AccountingReceiptType"].ToString();
                tmp.EnforcePayment = Boolean.Parse(SharedModel.SkyDBDataReader["EnforcePayment"].ToString());
                tmp.IsConsignment = Boolean.Parse(SharedModel.SkyDBDataReader["IsConsignment"].ToString());
                tmp.IsReturn = Boolean.Parse(SharedModel.SkyDBDataReader["IsReturn"].ToString());
                tmp.IsStockMovementOnly = Boolean.Parse(SharedModel.SkyDBDataReader["IsStockMovementOnly"].ToString());
                tmp.ApplyEntityDiscounts = Boolean.Parse(SharedModel.SkyDBDataReader["ApplyEntityDiscounts"].ToString());
                // From here on, columns wrapped in try/catch are optional: any exception from
                // reading or parsing the column is swallowed and the property gets the fixed value
                // in the catch. A table lacking the column therefore still loads, with
                // MainEntityID empty and UsesMainEntity false.
                try
                {
                    tmp.MainEntityID = SharedModel.SkyDBDataReader["MainEntityID"].ToString();
                }
                catch (Exception)
                {
                    tmp.MainEntityID = "" ;
                }
                try
                {
                    tmp.UsesMainEntity = Boolean.Parse(SharedModel.SkyDBDataReader["UsesMainEntity"].ToString());
                }
                catch (Exception)
                {
                    tmp.UsesMainEntity = false;
                }
                try
                {
                    tmp.EntityActiveDiscounts = SharedModel.SkyDBDataReader["EntityActiveDiscounts"].ToString();
                }
                catch (Exception)
                {
                    // Fallback used when the column can't be read; LineActiveDiscounts below uses
                    // the same literal.
                    tmp.EntityActiveDiscounts = "123";
                }
                try
                {
                    tmp.ShowDocumentPreview = Boolean.Parse(SharedModel.SkyDBDataReader["ShowDocumentPreview"].ToString());
                }
                catch (Exception)
                {
                    tmp.ShowDocumentPreview = false;
                }
                try
                {
                    tmp.LineActiveDiscounts = SharedModel.SkyDBDataReader["LineActiveDiscounts"].ToString();
                }
                catch (Exception)
                {
                    tmp.LineActiveDiscounts = "123";
                }
                // Required columns again, with no fallback. The numeric ones go through
                // decimal.Parse and int.Parse, which read the text with the current culture's
                // number format, so an empty value throws.
                tmp.EnforceCreditControl = Boolean.Parse(SharedModel.SkyDBDataReader["EnforceCreditControl"].ToString());
                tmp.CreditLimitValue = decimal.Parse(SharedModel.SkyDBDataReader["CreditLimitValue"].ToString());
                tmp.CreditLimitDays = int.Parse(SharedModel.SkyDBDataReader["CreditLimitDays"].ToString());
                tmp.BadCreditLimitDays = int.Parse(SharedModel.SkyDBDataReader["BadCreditLimitDays"].ToString());
                tmp.ValidatesDocumentDate = Boolean.Parse(SharedModel.SkyDBDataReader["ValidatesDocumentDate"].ToString());
                tmp.ApplyPromotions = Boolean.Parse(SharedModel.SkyDBDataReader["ApplyPromotions"].ToString());
                tmp.AffectsStock = Boolean.Parse(SharedModel.SkyDBDataReader["AffectsStock"].ToString());
                // StockSignal, AccountingSignal and PointsSignal are copied as raw text; nothing
                // in this method checks or interprets their values.
                tmp.StockSignal = SharedModel.SkyDBDataReader["StockSignal"].ToString();
                tmp.AffectsAverageCostPrice = Boolean.Parse(SharedModel.SkyDBDataReader["AffectsAverageCostPrice"].ToString());
                tmp.AffectsLastCostPrice = Boolean.Parse(SharedModel.SkyDBDataReader["AffectsLastCostPrice"].ToString());
                tmp.AffectsAccounting = Boolean.Parse(SharedModel.SkyDBDataReader["AffectsAccounting"].ToString());
                tmp.AccountingSignal = SharedModel.SkyDBDataReader["AccountingSignal"].ToString();
                tmp.AccountingAccountToUse = SharedModel.SkyDBDataReader["AccountingAccountToUse"].ToString();
                tmp.AffectsPoints = Boolean.Parse(SharedModel.SkyDBDataReader["AffectsPoints"].ToString());
                tmp.PointsSignal = SharedModel.SkyDBDataReader["PointsSignal"].ToString();
                tmp.PriceToUse = SharedModel.SkyDBDataReader["PriceToUse"].ToString();
                tmp.PriceToUsePriceListID = SharedModel.SkyDBDataReader["PriceToUsePriceListID"].ToString();
                // ReturnLimitDays, NumberOfCopies and the other int columns must hold whole-number
                // text; a value such as "2.0" makes int.Parse throw.
                tmp.ReturnLimitDays = int.Parse(SharedModel.SkyDBDataReader["ReturnLimitDays"].ToString());
                tmp.TicketFooterNotes = SharedModel.SkyDBDataReader["TicketFooterNotes"].ToString();
                tmp.IsPrintable = Boolean.Parse(SharedModel.SkyDBDataReader["IsPrintable"].ToString());
                tmp.NumberOfCopies = int.Parse(SharedModel.SkyDBDataReader["NumberOfCopies"].ToString());
                // Stored whole here, with any ';'-separated list intact; LoadDocumentTypeReport
                // returns only its first entry.
                tmp.PrintFiles = SharedModel.SkyDBDataReader["PrintFiles"].ToString();
                tmp.AffectsStatistics = Boolean.Parse(SharedModel.SkyDBDataReader["AffectsStatistics"].ToString());
                tmp.UsesLotes = Boolean.Parse(SharedModel.SkyDBDataReader["UsesLotes"].ToString());
                tmp.UsesSerialNumber = Boolean.Parse(SharedModel.SkyDBDataReader["UsesSerialNumber"].ToString());
                tmp.AllowEditing = Boolean.Parse(SharedModel.SkyDBDataReader["AllowEditing"].ToString());
                tmp.UsesContract = Boolean.Parse(SharedModel.SkyDBDataReader["UsesContract"].ToString());
                tmp.DisplayPriceValues = Boolean.Parse(SharedModel.SkyDBDataReader["DisplayPriceValues"].ToString());
                tmp.AllowManualCreation = Boolean.Parse(SharedModel.SkyDBDataReader["AllowManualCreation"].ToString());
                tmp.AllowLineDiscounts = Boolean.Parse(SharedModel.SkyDBDataReader["AllowLineDiscounts"].ToString());
                tmp.AllowUnitPriceChange = Boolean.Parse(SharedModel.SkyDBDataReader["AllowUnitPriceChange"].ToString());
                tmp.AllowOfferQuantity = Boolean.Parse(SharedModel.SkyDBDataReader["AllowOfferQuantity"].ToString());
                tmp.AllowReturnQuantity = Boolean.Parse(SharedModel.SkyDBDataReader["AllowReturnQuantity"].ToString());
                tmp.AllowDamagedQuantity = Boolean.Parse(SharedModel.SkyDBDataReader["AllowDamagedQuantity"].ToString());
                tmp.AllowRequestQuantity = Boolean.Parse(SharedModel.SkyDBDataReader["AllowRequestQuantity"].ToString());
                // Both quantity labels fall back to fixed label texts when their columns can't be
                // read.
                try
                {
                    tmp.RequestQuantityLabel = SharedModel.SkyDBDataReader["RequestQuantityLabel"].ToString();
                }
                catch
                {
                    tmp.RequestQuantityLabel = "qtd. pedida";
                }
                try
                {
                    tmp.QuantityLabel = SharedModel.SkyDBDataReader["QuantityLabel"].ToString();
                }
                catch
                {
                    tmp.QuantityLabel = "quantidade";
                }

                // Required flags for entity handling, carriage documents, invoicing and catalogue
                // use; each must parse as a Boolean or the load fails.
                tmp.AllowGenericEntity = Boolean.Parse(SharedModel.SkyDBDataReader["AllowGenericEntity"].ToString());
                tmp.AllowEndingInputs = Boolean.Parse(SharedModel.SkyDBDataReader["AllowEndingInputs"].ToString());
                tmp.AllowSendByEmail = Boolean.Parse(SharedModel.SkyDBDataReader["AllowSendByEmail"].ToString());
                tmp.AllowDeliveryDateInput = Boolean.Parse(SharedModel.SkyDBDataReader["AllowDeliveryDateInput"].ToString());
                tmp.AllowUrgentStatusInput = Boolean.Parse(SharedModel.SkyDBDataReader["AllowUrgentStatusInput"].ToString());
                tmp.AllowViewDocumentValues = Boolean.Parse(SharedModel.SkyDBDataReader["AllowViewDocumentValues"].ToString());
                tmp.AllowOtherEndingInputs = Boolean.Parse(SharedModel.SkyDBDataReader["AllowOtherEndingInputs"].ToString());
                tmp.GroupLinesByArticle = Boolean.Parse(SharedModel.SkyDBDataReader["GroupLinesByArticle"].ToString());
                tmp.IsFavorite = Boolean.Parse(SharedModel.SkyDBDataReader["IsFavorite"].ToString());
                tmp.EntityType = SharedModel.SkyDBDataReader["EntityType"].ToString();
                tmp.BoddyListID = SharedModel.SkyDBDataReader["BoddyListID"].ToString();
                tmp.FixedEntityID = SharedModel.SkyDBDataReader["FixedEntityID"].ToString();
                tmp.IsStockLoadingDocument = Boolean.Parse(SharedModel.SkyDBDataReader["IsStockLoadingDocument"].ToString());
                tmp.IsGlobalCarriageDocument = Boolean.Parse(SharedModel.SkyDBDataReader["IsGlobalCarriageDocument"].ToString());
                tmp.IsSignedDocument = Boolean.Parse(SharedModel.SkyDBDataReader["IsSignedDocument"].ToString());
                tmp.IsValidInvoice = Boolean.Parse(SharedModel.SkyDBDataReader["IsValidInvoice"].ToString());
                tmp.InvoiceType = SharedModel.SkyDBDataReader["InvoiceType"].ToString();
                tmp.ExportsToSAFT = Boolean.Parse(SharedModel.SkyDBDataReader["ExportsToSAFT"].ToString());
                tmp.GlobalCarriageDocumentType = SharedModel.SkyDBDataReader["GlobalCarriageDocumentType"].ToString();
                tmp.UseCatalogByDefault = Boolean.Parse(SharedModel.SkyDBDataReader["UseCatalogByDefault"].ToString());
                tmp.AllowUseCatalog = Boolean.Parse(SharedModel.SkyDBDataReader["AllowUseCatalog"].ToString());
                // Empty text, as a database null gives through ToString, maps to false directly
                // instead of going through the catch. Any other value that isn't "True" or "False"
                // also ends as false, via the catch.
                try
                {
                    if(SharedModel.SkyDBDataReader["IsVatIncluded"].ToString() == "") {
                        tmp.IsVatIncluded = false;
                    } else {
                        tmp.IsVatIncluded = Boolean.Parse(SharedModel.SkyDBDataReader["IsVatIncluded"].ToString());
                    }

                }
                catch
                {
                    tmp.IsVatIncluded = false;
                }

                // Stays an empty string when the column can't be read.
                try
                {
                    tmp.ArticleFilterRule = SharedModel.SkyDBDataReader["ArticleFilterRule"].ToString();
                }
                catch
                {
                    tmp.ArticleFilterRule = "";
                }

                // Four header free-field slots follow, 01 to 04, each with eight properties read
                // in the same order. Every property has its own try, so one unreadable column
                // doesn't reset the others in its slot. Flags default to false and texts to an
                // empty string.
                try
                {
                    tmp.FreeField01Visible = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField01Visible"].ToString());
                }
                catch
                {
                    tmp.FreeField01Visible = false;
                }

                try
                {
                    tmp.FreeField01Enabled = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField01Enabled"].ToString());
                }
                catch
                {
                    tmp.FreeField01Enabled = false;
                }

                try
                {
                    tmp.FreeField01ClearOnNew = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField01ClearOnNew"].ToString());
                }
                catch
                {
                    tmp.FreeField01ClearOnNew = false;
                }
                try
                {
                    tmp.FreeField01Label = SharedModel.SkyDBDataReader["FreeField01Label"].ToString();
                }
                catch
                {
                    tmp.FreeField01Label = "";
                }
                try
                {
                    tmp.FreeField01Type = SharedModel.SkyDBDataReader["FreeField01Type"].ToString();
                }
                catch
                {
                    tmp.FreeField01Type = "";
                }
                try
                {
                    tmp.FreeField01Format = SharedModel.SkyDBDataReader["FreeField01Format"].ToString();
                }
                catch
                {
                    tmp.FreeField01Format = "";
                }
                try
                {
                    tmp.FreeField01PopUpList = SharedModel.SkyDBDataReader["FreeField01PopUpList"].ToString();
                }
                catch
                {
                    tmp.FreeField01PopUpList = "";
                }
                try
                {
                    tmp.FreeField01DefaultValue = SharedModel.SkyDBDataReader["FreeField01DefaultValue"].ToString();
                }
                catch
                {
                    tmp.FreeField01DefaultValue = "";
                }

                // Slot 02, with the same layout and defaults as slot 01.
                try
                {
                    tmp.FreeField02Visible = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField02Visible"].ToString());
                }
                catch
                {
                    tmp.FreeField02Visible = false;
                }

                try
                {
                    tmp.FreeField02Enabled = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField02Enabled"].ToString());
                }
                catch
                {
                    tmp.FreeField02Enabled = false;
                }

                try
                {
                    tmp.FreeField02ClearOnNew = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField02ClearOnNew"].ToString());
                }
                catch
                {
                    tmp.FreeField02ClearOnNew = false;
                }
                try
                {
                    tmp.FreeField02Label = SharedModel.SkyDBDataReader["FreeField02Label"].ToString();
                }
                catch
                {
                    tmp.FreeField02Label = "";
                }
                try
                {
                    tmp.FreeField02Type = SharedModel.SkyDBDataReader["FreeField02Type"].ToString();
                }
                catch
                {
                    tmp.FreeField02Type = "";
                }
                try
                {
                    tmp.FreeField02Format = SharedModel.SkyDBDataReader["FreeField02Format"].ToString();
                }
                catch
                {
                    tmp.FreeField02Format = "";
                }
                try
                {
                    tmp.FreeField02PopUpList = SharedModel.SkyDBDataReader["FreeField02PopUpList"].ToString();
                }
                catch
                {
                    tmp.FreeField02PopUpList = "";
                }
                try
                {
                    tmp.FreeField02DefaultValue = SharedModel.SkyDBDataReader["FreeField02DefaultValue"].ToString();
                }
                catch
                {
                    tmp.FreeField02DefaultValue = "";
                }

                // Slot 03, with the same layout and defaults as slot 01.
                try
                {
                    tmp.FreeField03Visible = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField03Visible"].ToString());
                }
                catch
                {
                    tmp.FreeField03Visible = false;
                }

                try
                {
                    tmp.FreeField03Enabled = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField03Enabled"].ToString());
                }
                catch
                {
                    tmp.FreeField03Enabled = false;
                }

                try
                {
                    tmp.FreeField03ClearOnNew = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField03ClearOnNew"].ToString());
                }
                catch
                {
                    tmp.FreeField03ClearOnNew = false;
                }
                try
                {
                    tmp.FreeField03Label = SharedModel.SkyDBDataReader["FreeField03Label"].ToString();
                }
                catch
                {
                    tmp.FreeField03Label = "";
                }
                try
                {
                    tmp.FreeField03Type = SharedModel.SkyDBDataReader["FreeField03Type"].ToString();
                }
                catch
                {
                    tmp.FreeField03Type = "";
                }
                try
                {
                    tmp.FreeField03Format = SharedModel.SkyDBDataReader["FreeField03Format"].ToString();
                }
                catch
                {
                    tmp.FreeField03Format = "";
                }
                try
                {
                    tmp.FreeField03PopUpList = SharedModel.SkyDBDataReader["FreeField03PopUpList"].ToString();
                }
                catch
                {
                    tmp.FreeField03PopUpList = "";
                }
                try
                {
                    tmp.FreeField03DefaultValue = SharedModel.SkyDBDataReader["FreeField03DefaultValue"].ToString();
                }
                catch
                {
                    tmp.FreeField03DefaultValue = "";
                }

                // Slot 04, with the same layout and defaults as slot 01.
                try
                {
                    tmp.FreeField04Visible = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField04Visible"].ToString());
                }
                catch
                {
                    tmp.FreeField04Visible = false;
                }

                try
                {
                    tmp.FreeField04Enabled = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField04Enabled"].ToString());
                }
                catch
                {
                    tmp.FreeField04Enabled = false;
                }

                try
                {
                    tmp.FreeField04ClearOnNew = Boolean.Parse(SharedModel.SkyDBDataReader["FreeField04ClearOnNew"].ToString());
                }
                catch
                {
                    tmp.FreeField04ClearOnNew = false;
                }
                try
                {
                    tmp.FreeField04Label = SharedModel.SkyDBDataReader["FreeField04Label"].ToString();
                }
                catch
                {
                    tmp.FreeField04Label = "";
                }
                try
                {
                    tmp.FreeField04Type = SharedModel.SkyDBDataReader["FreeField04Type"].ToString();
                }
                catch
                {
                    tmp.FreeField04Type = "";
                }
                try
                {
                    tmp.FreeField04Format = SharedModel.SkyDBDataReader["FreeField04Format"].ToString();
                }
                catch
                {
                    tmp.FreeField04Format = "";
                }
                try
                {
                    tmp.FreeField04PopUpList = SharedModel.SkyDBDataReader["FreeField04PopUpList"].ToString();
                }
                catch
                {
                    tmp.FreeField04PopUpList = "";
                }
                try
                {
                    tmp.FreeField04DefaultValue = SharedModel.SkyDBDataReader["FreeField04DefaultValue"].ToString();
                }
                catch
                {
                    tmp.FreeField04DefaultValue = "";
                }

                // The default-value query of each of the four slots is read in a separate pass
                // after all the slots, each falling back to an empty string.
                try
                {
                    tmp.FreeField01DefaultValueQuery = SharedModel.SkyDBDataReader["FreeField01DefaultValueQuery"].ToString();
                }
                catch
                {
                    tmp.FreeField01DefaultValueQuery = "";
                }
                try
                {
                    tmp.FreeField02DefaultValueQuery = SharedModel.SkyDBDataReader["FreeField02DefaultValueQuery"].ToString();
                }
                catch
                {
                    tmp.FreeField02DefaultValueQuery = "";
                }
                try
                {
                    tmp.FreeField03DefaultValueQuery = SharedModel.SkyDBDataReader["FreeField03DefaultValueQuery"].ToString();
                }
                catch
                {
                    tmp.FreeField03DefaultValueQuery = "";
                }
                try
                {
                    tmp.FreeField04DefaultValueQuery = SharedModel.SkyDBDataReader["FreeField04DefaultValueQuery"].ToString();
                }
                catch
                {
                    tmp.FreeField04DefaultValueQuery = "";
                }

                // Only one extra button, 01, is mapped; its function and label both default to an
                // empty string.
                try
                {
                    tmp.ExtraButton01Function = SharedModel.SkyDBDataReader["ExtraButton01Function"].ToString();
                }
                catch
                {
                    tmp.ExtraButton01Function = "";
                }
                try
                {
                    tmp.ExtraButton01Label = SharedModel.SkyDBDataReader["ExtraButton01Label"].ToString();
                }
                catch
                {
                    tmp.ExtraButton01Label = "";
                }

                try
                {
                    tmp.SignatureRequired = Boolean.Parse(SharedModel.SkyDBDataReader["SignatureRequired"].ToString());
                }
                catch
                {
                    tmp.SignatureRequired = false;
                }

                // Unlike the required numeric columns above, a missing or unparsable
                // DefaultQuantity becomes zero instead of throwing.
                try
                {
                    tmp.DefaultQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["DefaultQuantity"].ToString());
                }
                catch
                {
                    tmp.DefaultQuantity = Decimal.Zero;
                }

                // FinalFunction, FinalScript and FinalScriptByLine are read as plain text and
                // default to empty strings; nothing in this method runs them.
                try
                {
                    tmp.FinalFunction = SharedModel.SkyDBDataReader["FinalFunction"].ToString();
                }
                catch
                {
                    tmp.FinalFunction = "";
                }

                try {
                    tmp.FinalScript = SharedModel.SkyDBDataReader["FinalScript"].ToString();
                } catch {
                    tmp.FinalScript = "";
                }

                try {
                    tmp.FinalScriptByLine = SharedModel.SkyDBDataReader["FinalScriptByLine"].ToString();
                } catch {
                    tmp.FinalScriptByLine = "";
                }
                // Defaults to false when the column is missing or doesn't parse as a Boolean.
                try
                {
                    tmp.EnforceMarginControl = Boolean.Parse(SharedModel.SkyDBDataReader["EnforceMarginControl"].ToString());
                }
                catch
                {
                    tmp.EnforceMarginControl = false;
                }

                // Three line-level free-field slots follow, with the same eight properties and
                // defaults as the header slots but no default-value query column.
                try
                {
                    tmp.LineFreeField01Visible = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField01Visible"].ToString());
                }
                catch
                {
                    tmp.LineFreeField01Visible = false;
                }
                try
                {
                    tmp.LineFreeField01Enabled = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField01Enabled"].ToString());
                }
                catch
                {
                    tmp.LineFreeField01Enabled = false;
                }
                try
                {
                    tmp.LineFreeField01ClearOnNew = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField01ClearOnNew"].ToString());
                }
                catch
                {
                    tmp.LineFreeField01ClearOnNew = false;
                }
                try
                {
                    tmp.LineFreeField01Label = SharedModel.SkyDBDataReader["LineFreeField01Label"].ToString();
                }
                catch
                {
                    tmp.LineFreeField01Label = "";
                }
                try
                {
                    tmp.LineFreeField01Type = SharedModel.SkyDBDataReader["LineFreeField01Type"].ToString();
                }
                catch
                {
                    tmp.LineFreeField01Type = "";
                }
                try
                {
                    tmp.LineFreeField01Format = SharedModel.SkyDBDataReader["LineFreeField01Format"].ToString();
                }
                catch
                {
                    tmp.LineFreeField01Format = "";
                }
                try
                {
                    tmp.LineFreeField01PopUpList = SharedModel.SkyDBDataReader["LineFreeField01PopUpList"].ToString();
                }
                catch
                {
                    tmp.LineFreeField01PopUpList = "";
                }
                try
                {
                    tmp.LineFreeField01DefaultValue = SharedModel.SkyDBDataReader["LineFreeField01DefaultValue"].ToString();
                }
                catch
                {
                    tmp.LineFreeField01DefaultValue = "";
                }

                // Line slot 02, with the same layout and defaults as line slot 01.
                try
                {
                    tmp.LineFreeField02Visible = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField02Visible"].ToString());
                }
                catch
                {
                    tmp.LineFreeField02Visible = false;
                }
                try
                {
                    tmp.LineFreeField02Enabled = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField02Enabled"].ToString());
                }
                catch
                {
                    tmp.LineFreeField02Enabled = false;
                }
                try
                {
                    tmp.LineFreeField02ClearOnNew = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField02ClearOnNew"].ToString());
                }
                catch
                {
                    tmp.LineFreeField02ClearOnNew = false;
                }
                try
                {
                    tmp.LineFreeField02Label = SharedModel.SkyDBDataReader["LineFreeField02Label"].ToString();
                }
                catch
                {
                    tmp.LineFreeField02Label = "";
                }
                try
                {
                    tmp.LineFreeField02Type = SharedModel.SkyDBDataReader["LineFreeField02Type"].ToString();
                }
                catch
                {
                    tmp.LineFreeField02Type = "";
                }
                try
                {
                    tmp.LineFreeField02Format = SharedModel.SkyDBDataReader["LineFreeField02Format"].ToString();
                }
                catch
                {
                    tmp.LineFreeField02Format = "";
                }
                try
                {
                    tmp.LineFreeField02PopUpList = SharedModel.SkyDBDataReader["LineFreeField02PopUpList"].ToString();
                }
                catch
                {
                    tmp.LineFreeField02PopUpList = "";
                }
                try
                {
                    tmp.LineFreeField02DefaultValue = SharedModel.SkyDBDataReader["LineFreeField02DefaultValue"].ToString();
                }
                catch
                {
                    tmp.LineFreeField02DefaultValue = "";
                }

                // Line slot 03, with the same layout and defaults as line slot 01.
                try
                {
                    tmp.LineFreeField03Visible = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField03Visible"].ToString());
                }
                catch
                {
                    tmp.LineFreeField03Visible = false;
                }
                try
                {
                    tmp.LineFreeField03Enabled = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField03Enabled"].ToString());
                }
                catch
                {
                    tmp.LineFreeField03Enabled = false;
                }
                try
                {
                    tmp.LineFreeField03ClearOnNew = Boolean.Parse(SharedModel.SkyDBDataReader["LineFreeField03ClearOnNew"].ToString());
                }
                catch
                {
                    tmp.LineFreeField03ClearOnNew = false;
                }
                try
                {
                    tmp.LineFreeField03Label = SharedModel.SkyDBDataReader["LineFreeField03Label"].ToString();
                }
                catch
                {
                    tmp.LineFreeField03Label = "";
                }
                try
                {
                    tmp.LineFreeField03Type = SharedModel.SkyDBDataReader["LineFreeField03Type"].ToString();
                }
                catch
                {
                    tmp.LineFreeField03Type = "";
                }
                try
                {
                    tmp.LineFreeField03Format = SharedModel.SkyDBDataReader["LineFreeField03Format"].ToString();
                }
                catch
                {
                    tmp.LineFreeField03Format = "";
                }
                try
                {
                    tmp.LineFreeField03PopUpList = SharedModel.SkyDBDataReader["LineFreeField03PopUpList"].ToString();
                }
                catch
                {
                    tmp.LineFreeField03PopUpList = "";
                }
                try
                {
                    tmp.LineFreeField03DefaultValue = SharedModel.SkyDBDataReader["LineFreeField03DefaultValue"].ToString();
                }
                catch
                {
                    tmp.LineFreeField03DefaultValue = "";
                }
                // Defaults to an empty string when unreadable.
                try
                {
                    tmp.LineInputsSequence = SharedModel.SkyDBDataReader["LineInputsSequence"].ToString();
                }
                catch
                {
                    tmp.LineInputsSequence = "";
                }
                // Unlike LineInputsSequence just above, this falls back to the non-empty value
                // "QTD".
                try
                {
                    tmp.LineDefaultAddLineInput = SharedModel.SkyDBDataReader["LineDefaultAddLineInput"].ToString();
                }
                catch
                {
                    tmp.LineDefaultAddLineInput = "QTD";
                }

                // Conversion settings: the flags default to false and the type list to an empty
                // string, so a table lacking these columns loads a type with conversion turned
                // off.
                try
                {
                    tmp.CanConvertFromOtherDocuments = Boolean.Parse(SharedModel.SkyDBDataReader["CanConvertFromOtherDocuments"].ToString());
                }
                catch
                {
                    tmp.CanConvertFromOtherDocuments = false;
                }

                try
                {
                    tmp.ConvertDocumentTypes = SharedModel.SkyDBDataReader["ConvertDocumentTypes"].ToString();
                }
                catch
                {
                    tmp.ConvertDocumentTypes = "";
                }

                try
                {
                    tmp.AllowChangeDocumentOrigin = Boolean.Parse(SharedModel.SkyDBDataReader["AllowChangeDocumentOrigin"].ToString());
                }
                catch
                {
                    tmp.AllowChangeDocumentOrigin = false;
                }

                try
                {
                    tmp.ConvertDocumentIntegralCopy = Boolean.Parse(SharedModel.SkyDBDataReader["ConvertDocumentIntegralCopy"].ToString());
                }
                catch
                {
                    tmp.ConvertDocumentIntegralCopy = false;
                }

                // Both flags for applying discounts in value default to false.
                try
                {
                    tmp.ApplyLineDiscountsInValue = Boolean.Parse(SharedModel.SkyDBDataReader["ApplyLineDiscountsInValue"].ToString());
                }
                catch
                {
                    tmp.ApplyLineDiscountsInValue = false;
                }

                try
                {
                    tmp.ApplyEntityDiscountsInValue = Boolean.Parse(SharedModel.SkyDBDataReader["ApplyEntityDiscountsInValue"].ToString());
                }
                catch
                {
                    tmp.ApplyEntityDiscountsInValue = false;
                }

                // The rule, script and query texts from here on default to an empty string; only
                // ArticleLabel and ArticleSearchList have non-empty fallbacks.
                try
                {
                    tmp.eFaturaDocRule = SharedModel.SkyDBDataReader["eFaturaDocRule"].ToString();
                }
                catch
                {
                    tmp.eFaturaDocRule = "";
                }

                try
                {
                    tmp.LoadScript = SharedModel.SkyDBDataReader["LoadScript"].ToString();
                }
                catch
                {
                    tmp.LoadScript = "";
                }
                try
                {
                    tmp.ExtendedTagOptions = SharedModel.SkyDBDataReader["ExtendedTagOptions"].ToString();
                }
                catch
                {
                    tmp.ExtendedTagOptions = "";
                }
                try
                {
                    tmp.ImportDocumentRule = SharedModel.SkyDBDataReader["ImportDocumentRule"].ToString();
                }
                catch
                {
                    tmp.ImportDocumentRule = "";
                }
                try
                {
                    tmp.AvailableLotsRule = SharedModel.SkyDBDataReader["AvailableLotsRule"].ToString();
                }
                catch
                {
                    tmp.AvailableLotsRule = "";
                }
                try
                {
                    tmp.ValidateDocumentRule = SharedModel.SkyDBDataReader["ValidateDocumentRule"].ToString();
                }
                catch
                {
                    tmp.ValidateDocumentRule = "";
                }
                try
                {
                    tmp.LoadArticleQuery = SharedModel.SkyDBDataReader["LoadArticleQuery"].ToString();
                }
                catch
                {
                    tmp.LoadArticleQuery = "";
                }
                // Falls back to a fixed label text.
                try
                {
                    tmp.ArticleLabel = SharedModel.SkyDBDataReader["ArticleLabel"].ToString();
                }
                catch
                {
                    tmp.ArticleLabel = "artigo";
                }
                // Falls back to the fixed list name ARTICLE_FOR_OPERATION.
                try
                {
                    tmp.ArticleSearchList = SharedModel.SkyDBDataReader["ArticleSearchList"].ToString();
                }
                catch
                {
                    tmp.ArticleSearchList = "ARTICLE_FOR_OPERATION";
                }
            }

            // Runs whether or not a row was found, releasing the shared reader before returning so
            // the next query can reuse it.
            SharedModel.SkyDBDataReaderClose();
            return tmp;
        }

        /// <summary>
        /// Returns the first print file listed for the given type in the current company, or an
        /// empty string when no row matches. It always uses its own fixed query, never the
        /// LOAD_DOCUMENTTYPE_QUERY parameter.
        /// </summary>
        public static String LoadDocumentTypeReport(String DocumentTypeID)
        {
            // Stays empty when no row is read.
            String result = "";

            // Selects only PrintFiles and quotes both the ID and the company through
            // EscapeSqlValue; it uses the same shared reader field as LoadDocumentType.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT PrintFiles FROM DocumentType WHERE DocumentTypeID='" + EscapeSqlValue(DocumentTypeID) + "' and CompanyID='" + EscapeSqlValue(SharedModel.currentCompany.CompanyID) + "'", ref SharedModel.SkyDBDataReader);

            if (SharedModel.SkyDBDataReader.Read())
            {
                // Split always returns at least one element, so index 0 is valid even for an empty
                // value: "A.rpt;B.rpt" gives "A.rpt", "A.rpt" gives "A.rpt", and "" gives "".
                result = SharedModel.SkyDBDataReader["PrintFiles"].ToString().Split(';')[0];
            }

            // Closed on both paths before returning, as in LoadDocumentType.
            SharedModel.SkyDBDataReaderClose();
            return result;
        }
    }
}
