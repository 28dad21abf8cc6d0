/*
 * Rebuilds one stored document, its header and its lines, from the Document and DocumentLine
 * tables into a fresh DocumentModel. Both queries go through SharedModel.SqlReader and share the
 * static SharedModel.SkyDBDataReader field, so every header read must finish before the line query
 * replaces that reader. The reader is closed at the end or on any failure. Most header columns are
 * copied in their own try block, so a missing column or unparsable value keeps the constructor's
 * value. Line columns have no such guard, so one bad line value fails the whole reload. Each line
 * also gets a derived VAT-inclusive unit price.
 */
using System;
using System.Linq;
using System.Data.Common;
using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
    public partial class DocumentRepository
    {
        /// <summary>
        /// Returns a new model rather than refreshing an existing one. docType supplies the
        /// DocTypeId used by both queries and, with entity, the constructor input. A null
        /// Document_ID is treated as an empty id. When no header row matches, every header field
        /// keeps its constructor value, but any matching line rows are still loaded and added.
        /// </summary>
        public static DocumentModel ReloadDocument(DocumentTypeModel docType, EntityModel entity, string Document_ID)
        {
            // Any exception that escapes the steps below ends up in the catch at the end, which
            // closes the shared reader and throws a new Exception. This includes the unguarded
            // header fields and every line field.
            try
            {
                // Starting from the constructor's values matters. Every guarded header field that
                // fails to read below keeps whatever is set here, and so does the whole header
                // when no row is found.
                var newDoc = new DocumentModel(docType, entity);

                // Single quotes are doubled so the id stays inside its SQL string literal, so AB'1
                // becomes AB''1. The escaped value is built once and used by both the header and
                // the line query.
                string documentIdSql = (Document_ID ?? "").Replace("'", "''");

                // The reader is kept in the shared static field and is also passed by ref. Every
                // read below goes through that field, so it must keep pointing at this query's
                // reader until the line query replaces it.
                SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select * from Document WHERE DocTypeId='" + docType.DocumentTypeId + "' and DocumentID= '" + documentIdSql + "'", ref SharedModel.SkyDBDataReader);


                // Only the first matching row is read, and any further rows are ignored. With no
                // row, the whole header block is skipped and nothing below it marks the document
                // as coming from the database.
                if (SharedModel.SkyDBDataReader.Read())
                {
                    // DocNumber, DocSerie and DocumentTotal are not individually guarded. A
                    // missing column, or a DocumentTotal that decimal.Parse rejects, aborts the
                    // reload through the outer catch. A null column reads as DBNull, whose
                    // ToString gives an empty string, and that also fails to parse.
                    newDoc.DocNumber = SharedModel.SkyDBDataReader["DocNumber"].ToString();
                    newDoc.DocSerie = SharedModel.SkyDBDataReader["DocSerie"].ToString();
                    newDoc.DocumentTotal = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTotal"].ToString());
                    try
                    {
                        // A missing or unparsable InvoiceDate does not keep the constructor value
                        // like the other dates below. It becomes the current local time instead,
                        // so a document with an empty InvoiceDate comes back dated at the moment
                        // of reloading.
                        newDoc.InvoiceDate = DateTime.Parse(SharedModel.SkyDBDataReader["InvoiceDate"].ToString());
                    }
                    catch
                    {
                        newDoc.InvoiceDate = DateTime.Now;
                    }

                    // These eight fields share one try. A free numeric field that is empty or does not
                    // parse keeps its constructor value, and the fields after it are still read.
                    try
                    {
                        // These eight reads stop at the first column that is missing from the row.
                        // The indexer throws, and every assignment after it in this block is
                        // skipped, unlike the separately guarded fields further down.
                        newDoc.FreeField01 = SharedModel.SkyDBDataReader["FreeField01"].ToString();
                        newDoc.FreeField02 = SharedModel.SkyDBDataReader["FreeField02"].ToString();
                        newDoc.FreeField03 = SharedModel.SkyDBDataReader["FreeField03"].ToString();

                        // The current value of the property is its own fallback, so a failed
                        // TryParse assigns the property to itself. TryParse uses the current
                        // culture, the same culture the reader's ToString used, so the text
                        // round-trips as long as the culture does not change in between.
                        newDoc.FreeNumericField01 = decimal.TryParse(SharedModel.SkyDBDataReader["FreeNumericField01"].ToString(), out decimal freeNumeric01) ? freeNumeric01 : newDoc.FreeNumericField01;
                        newDoc.FreeNumericField02 = decimal.TryParse(SharedModel.SkyDBDataReader["FreeNumericField02"].ToString(), out decimal freeNumeric02) ? freeNumeric02 : newDoc.FreeNumericField02;
                        newDoc.FreeNumericField03 = decimal.TryParse(SharedModel.SkyDBDataReader["FreeNumericField03"].ToString(), out decimal freeNumeric03) ? freeNumeric03 : newDoc.FreeNumericField03;

                        newDoc.Observation = SharedModel.SkyDBDataReader["Observation"].ToString();
                        newDoc.VehiclePlateNumber = SharedModel.SkyDBDataReader["VehiclePlateNumber"].ToString();
                    }
                    catch
                    {

                    }

                    try
                    {
                        // From here on each column has its own try. A missing column or a failed
                        // parse affects only that one property, which keeps the value the
                        // constructor gave it, and the following columns are still read.
                        newDoc.ATDocCodeID = SharedModel.SkyDBDataReader["ATDocCodeID"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
                    }
                    catch { }

                    try
                    {
                        // This applies to every DateTime.Parse field in this block. A null column
                        // yields an empty string, which DateTime.Parse rejects, so the property
                        // stays as constructed rather than becoming a default date.
                        newDoc.CreationDate = DateTime.Parse(SharedModel.SkyDBDataReader["CreationDate"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.CreationUser = SharedModel.SkyDBDataReader["CreationUser"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DeliveryDate = DateTime.Parse(SharedModel.SkyDBDataReader["DeliveryDate"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DestinationVatRegionId = SharedModel.SkyDBDataReader["DestinationVatRegionId"].ToString();
                    }
                    catch { }

                    try
                    {
                        // ToString and decimal.Parse both use the current culture here and in
                        // every other decimal field. The text therefore parses back to the same
                        // value, unless the column is null or holds something that is not a
                        // number.
                        newDoc.DocCurrencyExchangeRate = decimal.Parse(SharedModel.SkyDBDataReader["DocCurrencyExchangeRate"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocCurrencyId = SharedModel.SkyDBDataReader["DocCurrencyId"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocNumber = SharedModel.SkyDBDataReader["DocNumber"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocSerie = SharedModel.SkyDBDataReader["DocSerie"].ToString();
                    }
                    catch { }

                    try
                    {
                        // The DocTypeId is taken from the row even though the query already
                        // filtered on docType.DocumentTypeId. The stored text is what ends up on
                        // the model.
                        newDoc.DocTypeId = SharedModel.SkyDBDataReader["DocTypeId"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentCostPrice = decimal.Parse(SharedModel.SkyDBDataReader["DocumentCostPrice"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentDate = DateTime.Parse(SharedModel.SkyDBDataReader["DocumentDate"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentFinancialDiscountValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentFinancialDiscountValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentGrossValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentGrossValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentHeaderDiscount01 = decimal.Parse(SharedModel.SkyDBDataReader["DocumentHeaderDiscount01"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentHeaderDiscount02 = decimal.Parse(SharedModel.SkyDBDataReader["DocumentHeaderDiscount02"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentHeaderDiscount03 = decimal.Parse(SharedModel.SkyDBDataReader["DocumentHeaderDiscount03"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentHeaderDiscountValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentHeaderDiscountValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        // DocumentID is set from the header row here. The line loop below sets it
                        // again from each line row it reads.
                        newDoc.DocumentID = SharedModel.SkyDBDataReader["DocumentID"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentLegalHash = SharedModel.SkyDBDataReader["DocumentLegalHash"].ToString();
                    }
                    catch { }

                    try
                    {
                        // bool.Parse accepts only the text True or False, ignoring case and
                        // surrounding whitespace. Any other text leaves this flag as constructed,
                        // including 1, 0 or an empty string from a null column. The same holds for
                        // every bool.Parse field in this block.
                        newDoc.DocumentLegalIsSignedDocument = bool.Parse(SharedModel.SkyDBDataReader["DocumentLegalIsSignedDocument"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentLegalIsValidInvoice = bool.Parse(SharedModel.SkyDBDataReader["DocumentLegalIsValidInvoice"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentLegalNumber = SharedModel.SkyDBDataReader["DocumentLegalNumber"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentLegalNumberingSerieID = SharedModel.SkyDBDataReader["DocumentLegalNumberingSerieID"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentLegalPrintHash = SharedModel.SkyDBDataReader["DocumentLegalPrintHash"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentLegalSerie = SharedModel.SkyDBDataReader["DocumentLegalSerie"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentLinesDiscountValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentLinesDiscountValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentMargin = decimal.Parse(SharedModel.SkyDBDataReader["DocumentMargin"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentNetValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentNetValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentOtherTaxableValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentOtherTaxableValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentOtherTaxRate = decimal.Parse(SharedModel.SkyDBDataReader["DocumentOtherTaxRate"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentOtherTaxValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentOtherTaxValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentStatus = SharedModel.SkyDBDataReader["DocumentStatus"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxableINTValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxableINTValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxableISEValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxableISEValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxableNORValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxableNORValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxableREDValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxableREDValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxableValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxableValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxINTValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxINTValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxISEValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxISEValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxNORValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxNORValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTaxREDValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTaxREDValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTotal = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTotal"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTotalCommercialDiscountValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTotalCommercialDiscountValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTotalInOfficialCurrency = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTotalInOfficialCurrency"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentTotalTaxValue = decimal.Parse(SharedModel.SkyDBDataReader["DocumentTotalTaxValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentVatRateINT = decimal.Parse(SharedModel.SkyDBDataReader["DocumentVatRateINT"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentVatRateISE = decimal.Parse(SharedModel.SkyDBDataReader["DocumentVatRateISE"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentVatRateNOR = decimal.Parse(SharedModel.SkyDBDataReader["DocumentVatRateNOR"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.DocumentVatRateRED = decimal.Parse(SharedModel.SkyDBDataReader["DocumentVatRateRED"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityAddressLine1 = SharedModel.SkyDBDataReader["EntityAddressLine1"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityAddressLine2 = SharedModel.SkyDBDataReader["EntityAddressLine2"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityCity = SharedModel.SkyDBDataReader["EntityCity"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityCountryID = SharedModel.SkyDBDataReader["EntityCountryID"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityFiscalNumber = SharedModel.SkyDBDataReader["EntityFiscalNumber"].ToString();
                    }
                    catch { }

                    try
                    {
                        // The entity fields come from the document row, so they hold the entity
                        // data as stored with the document. They replace any values the
                        // constructor set for these properties.
                        newDoc.EntityId = SharedModel.SkyDBDataReader["EntityId"].ToString();
                    }
                    catch { }

                    try
                    {
                        // This runs whenever a header row was found, regardless of which of the
                        // columns above could be read. With no header row it is never set here.
                        newDoc.EntityIsOnDB = true;
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityLocality = SharedModel.SkyDBDataReader["EntityLocality"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityName = SharedModel.SkyDBDataReader["EntityName"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityPOBox = SharedModel.SkyDBDataReader["EntityPOBox"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.EntityType = SharedModel.SkyDBDataReader["EntityType"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.ExternalDocDate = DateTime.Parse(SharedModel.SkyDBDataReader["ExternalDocDate"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.ExternalDocDiscountValue = decimal.Parse(SharedModel.SkyDBDataReader["ExternalDocDiscountValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.ExternalDocGrossValue = decimal.Parse(SharedModel.SkyDBDataReader["ExternalDocGrossValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.ExternalDocNumber = SharedModel.SkyDBDataReader["ExternalDocNumber"].ToString();
                    }
                    catch 
                    {
                        // ExternalDocNumber falls back to an empty string if its column cannot be
                        // read, instead of keeping its constructor value. QRCodeInfo at the end of
                        // the block does the same.
                        newDoc.ExternalDocNumber = "";
                    }

                    try
                    {
                        newDoc.ExternalDocReason = SharedModel.SkyDBDataReader["ExternalDocReason"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.ExternalDocTaxableValue = decimal.Parse(SharedModel.SkyDBDataReader["ExternalDocTaxableValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.ExternalDocTaxValue = decimal.Parse(SharedModel.SkyDBDataReader["ExternalDocTaxValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.ExternalDocTotal = decimal.Parse(SharedModel.SkyDBDataReader["ExternalDocTotal"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.ExternalSystemIntegrated = bool.Parse(SharedModel.SkyDBDataReader["ExternalSystemIntegrated"].ToString());
                    }
                    catch { }

                    try
                    {
                        // IsDeleted is only copied onto the model. Neither query filters on it, so
                        // documents and lines marked deleted are loaded like any others.
                        newDoc.IsDeleted = bool.Parse(SharedModel.SkyDBDataReader["IsDeleted"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.OfficialCurrencyId = SharedModel.SkyDBDataReader["OfficialCurrencyId"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.OriginVatRegionId = SharedModel.SkyDBDataReader["OriginVatRegionId"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.PaymentConditionId = SharedModel.SkyDBDataReader["PaymentConditionId"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.PaymentDateLimit = DateTime.Parse(SharedModel.SkyDBDataReader["PaymentDateLimit"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.PreviousDocumentLegalHash = SharedModel.SkyDBDataReader["PreviousDocumentLegalHash"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.TotalPoints = decimal.Parse(SharedModel.SkyDBDataReader["TotalPoints"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.UnloadAddress = SharedModel.SkyDBDataReader["UnloadAddress"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.LoadAddress = SharedModel.SkyDBDataReader["LoadAddress"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.UpdateDate = DateTime.Parse(SharedModel.SkyDBDataReader["UpdateDate"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.UpdateUser = SharedModel.SkyDBDataReader["UpdateUser"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.UserId = SharedModel.SkyDBDataReader["UserId"].ToString();
                    }
                    catch { }

                    try
                    {
                        newDoc.WithholdingTotalValue = decimal.Parse(SharedModel.SkyDBDataReader["WithholdingTotalValue"].ToString());
                    }
                    catch { }

                    try
                    {
                        newDoc.QRCodeInfo = SharedModel.SkyDBDataReader["QRCodeInfo"].ToString();
                    }
                    catch 
                    {
                        // The empty fallback applies only when reading the column throws. A null
                        // column already gives an empty string through ToString.
                        newDoc.QRCodeInfo = "";
                    }
                }

                // This query runs whether or not a header row was found, and it replaces the
                // shared reader, so the header row cannot be read after this call. The query has
                // no ORDER BY, so lines arrive in whatever order the database returns them.
                SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select * from DocumentLine WHERE DocTypeId='" + docType.DocumentTypeId + "' and DocumentID= '" + documentIdSql + "'", ref SharedModel.SkyDBDataReader);
                // Each row becomes one DocumentLineModel, appended in read order. Zero rows means
                // no lines are added and the loop body never runs.
                while (SharedModel.SkyDBDataReader.Read())
                {
                    DocumentLineModel newDocLine = new DocumentLineModel();
                    // The document's id is set from every line row, not from a line field. When no
                    // header row was found, this is what fills DocumentID, provided at least one
                    // line exists.
                    newDoc.DocumentID = SharedModel.SkyDBDataReader["DocumentID"].ToString();
                    // None of the line columns is guarded. A missing column, a null numeric or
                    // boolean value, or text the parser rejects throws and ends the whole reload
                    // through the outer catch. Lines already read are then discarded along with
                    // the document.
                    newDocLine.LineNumber = int.Parse(SharedModel.SkyDBDataReader["LineNumber"].ToString());
                    newDocLine.EntityID = SharedModel.SkyDBDataReader["EntityID"].ToString();
                    newDocLine.ArticleId = SharedModel.SkyDBDataReader["ArticleId"].ToString();
                    newDocLine.IsService = bool.Parse(SharedModel.SkyDBDataReader["IsService"].ToString());
                    newDocLine.BarcodeId = SharedModel.SkyDBDataReader["BarcodeId"].ToString();
                    newDocLine.BarcodeQuantity = decimal.Parse(SharedModel.SkyDBDataReader["BarcodeQuantity"].ToString());
                    newDocLine.BarcodeDescriptionAppend = SharedModel.SkyDBDataReader["BarcodeDescriptionAppend"].ToString();
                    newDocLine.DimensionCollumnId = SharedModel.SkyDBDataReader["DimensionCollumnId"].ToString();
                    newDocLine.DimensionRowId = SharedModel.SkyDBDataReader["DimensionRowId"].ToString();
                    newDocLine.Lot = SharedModel.SkyDBDataReader["Lot"].ToString();
                    // LotExpirationDate is kept as the column's text and is not parsed into a
                    // date, so an empty or oddly formatted value cannot fail here.
                    newDocLine.LotExpirationDate = SharedModel.SkyDBDataReader["LotExpirationDate"].ToString();
                    newDocLine.SerialNumber = SharedModel.SkyDBDataReader["SerialNumber"].ToString();
                    newDocLine.AffectsPoints = bool.Parse(SharedModel.SkyDBDataReader["AffectsPoints"].ToString());
                    newDocLine.HasOffer = bool.Parse(SharedModel.SkyDBDataReader["HasOffer"].ToString());
                    newDocLine.LineDescription = SharedModel.SkyDBDataReader["LineDescription"].ToString();
                    newDocLine.Quantity = decimal.Parse(SharedModel.SkyDBDataReader["Quantity"].ToString());
                    newDocLine.OfferedQuantity = decimal.Parse(SharedModel.SkyDBDataReader["OfferedQuantity"].ToString());
                    newDocLine.ReturnQuantity = decimal.Parse(SharedModel.SkyDBDataReader["ReturnQuantity"].ToString());
                    newDocLine.DamagedQuantity = decimal.Parse(SharedModel.SkyDBDataReader["DamagedQuantity"].ToString());
                    newDocLine.RequestQuantity = decimal.Parse(SharedModel.SkyDBDataReader["RequestQuantity"].ToString());
                    newDocLine.QuantityUnitId = SharedModel.SkyDBDataReader["QuantityUnitId"].ToString();
                    // UnitPrice is read before IsVatIncluded. Whether it already contains VAT is
                    // decided by that flag when UnitPriceWithVat is derived below.
                    newDocLine.UnitPrice = decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice"].ToString());
                    newDocLine.GrossValue = decimal.Parse(SharedModel.SkyDBDataReader["GrossValue"].ToString());
                    newDocLine.DiscountInValue = decimal.Parse(SharedModel.SkyDBDataReader["DiscountInValue"].ToString());
                    newDocLine.DiscountPercentage1 = decimal.Parse(SharedModel.SkyDBDataReader["DiscountPercentage1"].ToString());
                    newDocLine.DiscountPercentage2 = decimal.Parse(SharedModel.SkyDBDataReader["DiscountPercentage2"].ToString());
                    newDocLine.DiscountPercentage3 = decimal.Parse(SharedModel.SkyDBDataReader["DiscountPercentage3"].ToString());
                    newDocLine.DiscountHeaderValue = decimal.Parse(SharedModel.SkyDBDataReader["DiscountHeaderValue"].ToString());
                    newDocLine.DiscountLinesValue = decimal.Parse(SharedModel.SkyDBDataReader["DiscountLinesValue"].ToString());
                    newDocLine.DiscountTotalValue = decimal.Parse(SharedModel.SkyDBDataReader["DiscountTotalValue"].ToString());
                    newDocLine.ProposedUnitPrice = decimal.Parse(SharedModel.SkyDBDataReader["ProposedUnitPrice"].ToString());
                    newDocLine.ProposedDiscountPercentage1 = decimal.Parse(SharedModel.SkyDBDataReader["ProposedDiscountPercentage1"].ToString());
                    newDocLine.ProposedDiscountPercentage2 = decimal.Parse(SharedModel.SkyDBDataReader["ProposedDiscountPercentage2"].ToString());
                    newDocLine.ProposedDiscountPercentage3 = decimal.Parse(SharedModel.SkyDBDataReader["ProposedDiscountPercentage3"].ToString());
                    newDocLine.IsVatIncluded = bool.Parse(SharedModel.SkyDBDataReader["IsVatIncluded"].ToString());
                    newDocLine.VatTypeId = SharedModel.SkyDBDataReader["VatTypeId"].ToString();
                    // VatRate is a percentage rather than a fraction. It feeds the
                    // UnitPriceWithVat calculation below, where it is divided by 100.
                    newDocLine.VatRate = decimal.Parse(SharedModel.SkyDBDataReader["VatRate"].ToString());
                    newDocLine.VatSAFTClassification = SharedModel.SkyDBDataReader["VatSAFTClassification"].ToString();
                    newDocLine.VatExclusionReason = SharedModel.SkyDBDataReader["VatExclusionReason"].ToString();
                    newDocLine.TaxableValue = decimal.Parse(SharedModel.SkyDBDataReader["TaxableValue"].ToString());
                    newDocLine.TaxValue = decimal.Parse(SharedModel.SkyDBDataReader["TaxValue"].ToString());
                    newDocLine.NetValue = decimal.Parse(SharedModel.SkyDBDataReader["NetValue"].ToString());
                    newDocLine.TotalValue = decimal.Parse(SharedModel.SkyDBDataReader["TotalValue"].ToString());
                    newDocLine.OfferIssueType = SharedModel.SkyDBDataReader["OfferIssueType"].ToString();
                    newDocLine.OfferedValue = decimal.Parse(SharedModel.SkyDBDataReader["OfferedValue"].ToString());
                    newDocLine.Points = decimal.Parse(SharedModel.SkyDBDataReader["Points"].ToString());
                    newDocLine.Observation = SharedModel.SkyDBDataReader["Observation"].ToString();
                    newDocLine.IsDeleted = bool.Parse(SharedModel.SkyDBDataReader["IsDeleted"].ToString());
                    // CurrentStock is filled from the PreviousStock column. No CurrentStock column
                    // is read.
                    newDocLine.CurrentStock = decimal.Parse(SharedModel.SkyDBDataReader["PreviousStock"].ToString());
                    newDocLine.UnitOtherTaxValue = decimal.Parse(SharedModel.SkyDBDataReader["UnitOtherTaxValue"].ToString());
                    newDocLine.OtherTaxValue = decimal.Parse(SharedModel.SkyDBDataReader["OtherTaxValue"].ToString());
                    newDocLine.CommercialConditionsLocked = bool.Parse(SharedModel.SkyDBDataReader["CommercialConditionsLocked"].ToString());
                    newDocLine.SubjectToWithholding = bool.Parse(SharedModel.SkyDBDataReader["SubjectToWithholding"].ToString());
                    newDocLine.WithholdingTaxRate = decimal.Parse(SharedModel.SkyDBDataReader["WithholdingTaxRate"].ToString());
                    newDocLine.WithholdingTaxValue = decimal.Parse(SharedModel.SkyDBDataReader["WithholdingTaxValue"].ToString());
                    newDocLine.UnitVolume = decimal.Parse(SharedModel.SkyDBDataReader["UnitVolume"].ToString());
                    newDocLine.Volume = decimal.Parse(SharedModel.SkyDBDataReader["Volume"].ToString());
                    newDocLine.UnitCostPrice = decimal.Parse(SharedModel.SkyDBDataReader["UnitCostPrice"].ToString());
                    newDocLine.IsComponent = bool.Parse(SharedModel.SkyDBDataReader["IsComponent"].ToString());
                    newDocLine.HasComponents = bool.Parse(SharedModel.SkyDBDataReader["HasComponents"].ToString());
                    // int.Parse rejects empty text and text with a decimal part such as 3.0.
                    // CompoundLineNumber and LineNumber must therefore come back as whole numbers,
                    // or the reload fails.
                    newDocLine.CompoundLineNumber = int.Parse(SharedModel.SkyDBDataReader["CompoundLineNumber"].ToString());
                    newDocLine.SalesFormulaID = SharedModel.SkyDBDataReader["SalesFormulaID"].ToString();
                    newDocLine.FormulaVariableA = decimal.Parse(SharedModel.SkyDBDataReader["FormulaVariableA"].ToString());
                    newDocLine.FormulaVariableB = decimal.Parse(SharedModel.SkyDBDataReader["FormulaVariableB"].ToString());
                    newDocLine.FormulaVariableC = decimal.Parse(SharedModel.SkyDBDataReader["FormulaVariableC"].ToString());
                    newDocLine.FormulaQuantity = decimal.Parse(SharedModel.SkyDBDataReader["FormulaQuantity"].ToString());
                    // These line free fields are plain text, so they can fail only on a missing
                    // column, never on parsing.
                    newDocLine.FreeField01 = SharedModel.SkyDBDataReader["FreeField01"].ToString();
                    newDocLine.FreeField02 = SharedModel.SkyDBDataReader["FreeField02"].ToString();
                    newDocLine.FreeField03 = SharedModel.SkyDBDataReader["FreeField03"].ToString();

                    // UnitPriceWithVat is derived rather than read from a column. When the stored
                    // UnitPrice already includes VAT, it is copied unchanged.
                    if (newDocLine.IsVatIncluded)
                    {
                        newDocLine.UnitPriceWithVat = newDocLine.UnitPrice;
                    }
                    else
                    {
                        // UnitPrice 10 at VatRate 23 gives 10 + 10 * 23 / 100 = 12.30. This
                        // unrounded result stands unless the app parameter below is set.
                        newDocLine.UnitPriceWithVat = newDocLine.UnitPrice + (newDocLine.UnitPrice * newDocLine.VatRate / 100);
                        // The app parameter is looked up again for every line. When its BitValue
                        // is set, the unrounded price computed just above is replaced.
                        if (SharedModel.GetAppParameter("DOCUMENT_VATVALUES_ROUNDED_IN_LINE").BitValue)
                        {
                            // Only the VAT part is rounded, to the official currency's display
                            // digits, and UnitPrice is added back unrounded. With two digits,
                            // UnitPrice 0.125 at 23% gives a VAT part of 0.02875, rounded to 0.03,
                            // so the result is 0.155 instead of 0.15375.
                            newDocLine.UnitPriceWithVat = newDocLine.UnitPrice + Helpers.GeneralHelpers.RoundAwayFromZero(newDocLine.UnitPrice * newDocLine.VatRate / 100, SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);
                        }
                    }


                    newDoc.DocumentLines.Add(newDocLine);
                }
                // This is the normal-path close of the shared reader, reached only after every
                // line has been read. The catch below does the same on failure, so the reader is
                // closed on both paths.
                SharedModel.SkyDBDataReaderClose();

                SharedModel.GC_Collect();

                return newDoc;
            }
            catch(Exception ex)
            {
                // The reader is closed first so that a failure in either query or in any unguarded
                // field does not leave it open. The rethrow is a plain Exception carrying only the
                // original message, so callers see neither the original exception type nor its
                // stack trace.
                SharedModel.SkyDBDataReaderClose();
                throw new Exception(ex.Message);
            }
        }
    }
}
