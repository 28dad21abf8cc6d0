/*
 * Carries a commercial document's header and its lines in memory. The constructor fills the
 * company, a fresh ID, the type, a copy of the entity fields, the draft number, the dates and the
 * user fields from the shared current company and user. Every other field keeps its type default
 * until a caller sets it. Entity values are assigned field by field, so later changes to the
 * EntityModel's properties do not reach the document.
 */
using System;
using System.Collections.Generic;

namespace MidaVo.Core.Model
{
    /// <summary>
    /// Classe que representa um documento comercial (cabeçalho e linhas)
    /// </summary>
    public class DocumentModel
    {
        #region Construtores

        /// <summary>
        /// Built like DocumentAccountingModel: the lines list, company, a new document ID and the
        /// user fields are always set; the type and entity fields as far as they can be read.
        /// </summary>
        public DocumentModel(DocumentTypeModel documentType, EntityModel entity)
        {
            // These are set before the try block, so the document always has a non-null lines
            // list, a company and a unique GUID-string ID, even when the type or entity cannot be
            // read. A null SharedModel.currentCompany throws here, outside the catch.
            DocumentLines = new List<DocumentLineModel>();
            CompanyID = SharedModel.currentCompany.CompanyID;
            DocumentID = Guid.NewGuid().ToString();

            // Any exception inside this block stops the remaining assignments and is swallowed.
            // With a null entity, DocTypeId is set but DocNumber and all the Entity fields stay
            // null. With a null documentType, DocumentType is null and nothing else in the block
            // is set.
            try
            {
                // Example: type "FT", entity "C1" and user "U1" give the draft number
                // "#DOCTMP_FT_C1_U1", so the same user, type and entity always produce the same
                // key.
                DocumentType = documentType;
                DocTypeId = documentType.DocumentTypeId;
                // The draft key shared with the Document and DocumentLineTemp rows.
                DocNumber = "#DOCTMP_" + documentType.DocumentTypeId + "_" + entity.EntityID + "_" + SharedModel.currentUser.UserID;

                EntityId = entity.EntityID;
                EntityName = entity.Name;
                EntityType = entity.EntityType;
                EntityFiscalNumber = entity.FiscalNumber;
                EntityAddressLine1 = entity.AddressLine1;
                EntityAddressLine2 = entity.AddressLine2;
                EntityCountryID = entity.CountryID;
                EntityLocality = entity.Locality;
                EntityPOBox = entity.POBox;
                EntityCity = entity.City;
            }
            catch
            {
            }

            // DateTime.Now is read three times, so the document, creation and update dates can
            // differ by a few ticks. The three user fields all take the current user's ID, and a
            // null current user throws here because this is outside the try.
            DocumentDate = DateTime.Now;
            CreationDate = DateTime.Now;
            UpdateDate = DateTime.Now;
            UserId = SharedModel.currentUser.UserID;
            CreationUser = SharedModel.currentUser.UserID;
            UpdateUser = SharedModel.currentUser.UserID;
        }

        #endregion
        #region Propriedades

        public string ATDocCodeID { get; set; }
        public string CompanyID { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationUser { get; set; }
        /// <summary>
        /// Never set by the constructor, so it stays DateTime.MinValue until a caller assigns it,
        /// as do ExternalDocDate, InvoiceDate and PaymentDateLimit.
        /// </summary>
        public DateTime DeliveryDate { get; set; }
        public string DestinationVatRegionId { get; set; }
        /// <summary>
        /// Starts at 0 like every decimal here. Nothing in this class derives totals, taxes or
        /// margins from the lines, so these values hold only what callers store.
        /// </summary>
        public decimal DocCurrencyExchangeRate { get; set; }
        public string DocCurrencyId { get; set; }
        public string DocNumber { get; set; }
        public string DocSerie { get; set; }
        /// <summary>
        /// Copied from DocumentType at construction only; replacing DocumentType later leaves this
        /// ID unchanged.
        /// </summary>
        public string DocTypeId { get; set; }
        public decimal DocumentCostPrice { get; set; }
        public DateTime DocumentDate { get; set; }
        public decimal DocumentFinancialDiscountValue { get; set; }
        public decimal DocumentGrossValue { get; set; }
        public decimal DocumentHeaderDiscount01 { get; set; }
        public decimal DocumentHeaderDiscount02 { get; set; }
        public decimal DocumentHeaderDiscount03 { get; set; }
        public decimal DocumentHeaderDiscountValue { get; set; }
        public string DocumentID { get; set; }
        public string DocumentLegalHash { get; set; }
        public bool DocumentLegalIsSignedDocument { get; set; }
        public bool DocumentLegalIsValidInvoice { get; set; }
        public string DocumentLegalNumber { get; set; }
        public string DocumentLegalNumberingSerieID { get; set; }
        public string DocumentLegalPrintHash { get; set; }
        public string DocumentLegalSerie { get; set; }
        /// <summary>
        /// Has a public setter, so the list the constructor creates can be replaced, including by
        /// null.
        /// </summary>
        public IList<DocumentLineModel> DocumentLines { get; set; }
        public decimal DocumentLinesDiscountValue { get; set; }
        public decimal DocumentMargin { get; set; }
        public decimal DocumentNetValue { get; set; }
        public decimal DocumentOtherTaxRate { get; set; }
        public decimal DocumentOtherTaxValue { get; set; }
        public decimal DocumentOtherTaxableValue { get; set; }
        public string DocumentStatus { get; set; }
        public decimal DocumentTaxINTValue { get; set; }
        public decimal DocumentTaxISEValue { get; set; }
        public decimal DocumentTaxNORValue { get; set; }
        public decimal DocumentTaxREDValue { get; set; }
        public decimal DocumentTaxableINTValue { get; set; }
        public decimal DocumentTaxableISEValue { get; set; }
        public decimal DocumentTaxableNORValue { get; set; }
        public decimal DocumentTaxableREDValue { get; set; }
        public decimal DocumentTaxableValue { get; set; }
        public decimal DocumentTotal { get; set; }
        public decimal DocumentTotalCommercialDiscountValue { get; set; }
        public decimal DocumentTotalInOfficialCurrency { get; set; }
        public decimal DocumentTotalTaxValue { get; set; }
        public DocumentTypeModel DocumentType { get; set; }
        public decimal DocumentVatRateINT { get; set; }
        public decimal DocumentVatRateISE { get; set; }
        public decimal DocumentVatRateNOR { get; set; }
        public decimal DocumentVatRateRED { get; set; }
        public string EntityAddressLine1 { get; set; }
        public string EntityAddressLine2 { get; set; }
        public string EntityCity { get; set; }
        public string EntityCountryID { get; set; }
        public string EntityFiscalNumber { get; set; }
        public string EntityId { get; set; }
        /// <summary>
        /// Not set by the constructor, so it is false until a caller marks it.
        /// </summary>
        public bool EntityIsOnDB { get; set; }
        public string EntityLocality { get; set; }
        public string EntityName { get; set; }
        public string EntityPOBox { get; set; }
        public string EntityType { get; set; }
        public DateTime ExternalDocDate { get; set; }
        public decimal ExternalDocDiscountValue { get; set; }
        public decimal ExternalDocGrossValue { get; set; }
        public string ExternalDocNumber { get; set; }
        public string ExternalDocReason { get; set; }
        public decimal ExternalDocTaxValue { get; set; }
        public decimal ExternalDocTaxableValue { get; set; }
        public decimal ExternalDocTotal { get; set; }
        public bool ExternalSystemIntegrated { get; set; }
        public string FreeField01 { get; set; }
        public string FreeField02 { get; set; }
        public string FreeField03 { get; set; }
        public decimal FreeNumericField01 { get; set; }
        public decimal FreeNumericField02 { get; set; }
        public decimal FreeNumericField03 { get; set; }
        public DateTime InvoiceDate { get; set; }
        public bool IsDeleted { get; set; }
        public string LoadAddress { get; set; }
        public bool LoadLineDiscounts { get; set; }
        public string Observation { get; set; }
        public string OfficialCurrencyId { get; set; }
        public string OriginVatRegionId { get; set; }
        public string PaymentConditionId { get; set; }
        /// <summary>
        /// Independent of PaymentConditionId; setting one does not update the other.
        /// </summary>
        public PaymentConditionModel PaymentConditions { get; set; }
        public DateTime PaymentDateLimit { get; set; }
        public string PreviousDocumentLegalHash { get; set; }
        public string QRCodeInfo { get; set; }
        public string TaskID { get; set; }
        public decimal TotalPoints { get; set; }
        public string UnloadAddress { get; set; }
        public DateTime UpdateDate { get; set; }
        public string UpdateUser { get; set; }
        public string UserId { get; set; }
        public string VehiclePlateNumber { get; set; }
        public decimal WithholdingTotalValue { get; set; }

        #endregion
    }
}
