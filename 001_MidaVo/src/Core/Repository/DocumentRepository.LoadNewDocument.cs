using System;
using System.Collections.Generic;
using System.Linq;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
    public partial class DocumentRepository
    {



        /// <summary>
        /// Rebuilds a document model from the temporary rows of the current user: header values
        /// come from the Document row joined to its Entity, and lines from DocumentLineTemp. The
        /// rows are found by the key built from docType and entity, not by the DocumentNumber
        /// argument. Any failure closes the shared reader and is rethrown as a plain Exception that
        /// carries only the original message.
        /// </summary>
        static private DocumentModel ReloadTemporaryDocument(DocumentTypeModel docType, EntityModel entity, string DocumentNumber, TaskModel currentTask, Boolean loadLineDiscounts)
        {
            try
            {

                // The constructor supplies the defaults that stay in place when no temporary
                // header row exists. Lines are still loaded in that case.
                DocumentModel document = new DocumentModel(docType, entity);

                // Each ID has its single quotes doubled so that it stays inside the SQL string
                // literal. For example, type "FT", entity "A'B" and user "U1" give DocNumber
                // '#DOCTMP_FT_A''B_U1'.
                SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select Observation,Entity.ComercialDiscount01 as EntityComercialDiscount01,Entity.ComercialDiscount02 as EntityComercialDiscount02, Entity.ComercialDiscount03 as EntityComercialDiscount03, DocumentHeaderDiscount01 as ComercialDiscount01, DocumentHeaderDiscount02 as ComercialDiscount02, DocumentHeaderDiscount03 as ComercialDiscount03,Entity.PaymentConditions,Document.FreeField01,Document.FreeField02,Document.FreeField03  from Document left outer join Entity on Entity.EntityID = Document.EntityID WHERE DocNumber= '#DOCTMP_" + docType.DocumentTypeId?.Replace("'", "''") + "_" + entity.EntityID?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + '\'', ref SharedModel.SkyDBDataReader);
                // Only the first matching header row is read. If there is none, observation,
                // discounts, payment condition and free fields keep their defaults.
                if (SharedModel.SkyDBDataReader.Read())
                {
                    document.Observation = SharedModel.SkyDBDataReader["Observation"].ToString();

                    // Decimal.Parse uses the current culture, and it throws on an empty string. A
                    // NULL column becomes "" through ToString, so such a value ends in the catch
                    // block below.
                    document.DocumentHeaderDiscount01 = Decimal.Parse(SharedModel.SkyDBDataReader["ComercialDiscount01"].ToString());
                    document.DocumentHeaderDiscount02 = Decimal.Parse(SharedModel.SkyDBDataReader["ComercialDiscount02"].ToString());
                    document.DocumentHeaderDiscount03 = Decimal.Parse(SharedModel.SkyDBDataReader["ComercialDiscount03"].ToString());
                    // A zero first header discount stands for "none stored", so all three
                    // discounts are taken from the entity, including a stored second or third
                    // discount. For example, stored 0/5/0 with entity 10/2/1 gives 10/2/1.
                    if (document.DocumentHeaderDiscount01 == 0)
                    {
                        document.DocumentHeaderDiscount01 = Decimal.Parse(SharedModel.SkyDBDataReader["EntityComercialDiscount01"].ToString());
                        document.DocumentHeaderDiscount02 = Decimal.Parse(SharedModel.SkyDBDataReader["EntityComercialDiscount02"].ToString());
                        document.DocumentHeaderDiscount03 = Decimal.Parse(SharedModel.SkyDBDataReader["EntityComercialDiscount03"].ToString());
                    }

                    // The payment condition comes from the Entity side of the join, not from the
                    // document row.
                    document.PaymentConditionId = SharedModel.SkyDBDataReader["PaymentConditions"].ToString();
                    document.FreeField01 = SharedModel.SkyDBDataReader["FreeField01"].ToString();
                    document.FreeField02 = SharedModel.SkyDBDataReader["FreeField02"].ToString();
                    document.FreeField03 = SharedModel.SkyDBDataReader["FreeField03"].ToString();
                }
                // The header reader is closed here so that the shared field can be reassigned for
                // the line query.
                SharedModel.SkyDBDataReader.Close();


                // Lines are matched by the same key as the header. Soft-deleted rows are loaded as
                // well, and their IsDeleted flag is copied onto the line.
                SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select * from DocumentLineTemp WHERE DocNumber= '#DOCTMP_" + docType.DocumentTypeId?.Replace("'", "''") + "_" + entity.EntityID?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + '\'', ref SharedModel.SkyDBDataReader);
                while (SharedModel.SkyDBDataReader.Read())
                {
                    var docLine = new DocumentLineModel();

                    // TaskID and DocumentID are set on the document inside the loop, so the last
                    // line row read decides DocumentID. With no line rows, both keep their
                    // defaults.
                    document.TaskID = currentTask.TaskID;

                    document.DocumentID = SharedModel.SkyDBDataReader["DocumentID"].ToString();
                    docLine.LineNumber = Int32.Parse(SharedModel.SkyDBDataReader["LineNumber"].ToString());
                    docLine.EntityID = SharedModel.SkyDBDataReader["EntityID"].ToString();
                    docLine.ArticleId = SharedModel.SkyDBDataReader["ArticleId"].ToString();
                    // Boolean.Parse accepts only "True" or "False", ignoring case. Any other text,
                    // such as "1", throws and goes to the catch block.
                    docLine.IsService = Boolean.Parse(SharedModel.SkyDBDataReader["IsService"].ToString());
                    docLine.BarcodeId = SharedModel.SkyDBDataReader["BarcodeId"].ToString();
                    docLine.BarcodeQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["BarcodeQuantity"].ToString());
                    docLine.BarcodeDescriptionAppend = SharedModel.SkyDBDataReader["BarcodeDescriptionAppend"].ToString();
                    docLine.DimensionCollumnId = SharedModel.SkyDBDataReader["DimensionCollumnId"].ToString();
                    docLine.DimensionRowId = SharedModel.SkyDBDataReader["DimensionRowId"].ToString();
                    docLine.Lot = SharedModel.SkyDBDataReader["Lot"].ToString();
                    docLine.LotExpirationDate = SharedModel.SkyDBDataReader["LotExpirationDate"].ToString();
                    docLine.SerialNumber = SharedModel.SkyDBDataReader["SerialNumber"].ToString();
                    docLine.AffectsPoints = Boolean.Parse(SharedModel.SkyDBDataReader["AffectsPoints"].ToString());
                    docLine.HasOffer = Boolean.Parse(SharedModel.SkyDBDataReader["HasOffer"].ToString());
                    docLine.LineDescription = SharedModel.SkyDBDataReader["LineDescription"].ToString();
                    docLine.Quantity = Decimal.Parse(SharedModel.SkyDBDataReader["Quantity"].ToString());
                    docLine.OfferedQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["OfferedQuantity"].ToString());
                    docLine.ReturnQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["ReturnQuantity"].ToString());
                    docLine.DamagedQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["DamagedQuantity"].ToString());
                    docLine.RequestQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["RequestQuantity"].ToString());
                    docLine.QuantityUnitId = SharedModel.SkyDBDataReader["QuantityUnitId"].ToString();
                    docLine.UnitPrice = Decimal.Parse(SharedModel.SkyDBDataReader["UnitPrice"].ToString());
                    docLine.GrossValue = Decimal.Parse(SharedModel.SkyDBDataReader["GrossValue"].ToString());
                    docLine.DiscountInValue = Decimal.Parse(SharedModel.SkyDBDataReader["DiscountInValue"].ToString());
                    docLine.DiscountPercentage1 = Decimal.Parse(SharedModel.SkyDBDataReader["DiscountPercentage1"].ToString());
                    docLine.DiscountPercentage2 = Decimal.Parse(SharedModel.SkyDBDataReader["DiscountPercentage2"].ToString());
                    docLine.DiscountPercentage3 = Decimal.Parse(SharedModel.SkyDBDataReader["DiscountPercentage3"].ToString());
                    docLine.DiscountHeaderValue = Decimal.Parse(SharedModel.SkyDBDataReader["DiscountHeaderValue"].ToString());
                    docLine.DiscountLinesValue = Decimal.Parse(SharedModel.SkyDBDataReader["DiscountLinesValue"].ToString());
                    docLine.DiscountTotalValue = Decimal.Parse(SharedModel.SkyDBDataReader["DiscountTotalValue"].ToString());
                    docLine.ProposedUnitPrice = Decimal.Parse(SharedModel.SkyDBDataReader["ProposedUnitPrice"].ToString());
                    docLine.ProposedDiscountPercentage1 = Decimal.Parse(SharedModel.SkyDBDataReader["ProposedDiscountPercentage1"].ToString());
                    docLine.ProposedDiscountPercentage2 = Decimal.Parse(SharedModel.SkyDBDataReader["ProposedDiscountPercentage2"].ToString());
                    docLine.ProposedDiscountPercentage3 = Decimal.Parse(SharedModel.SkyDBDataReader["ProposedDiscountPercentage3"].ToString());
                    docLine.IsVatIncluded = Boolean.Parse(SharedModel.SkyDBDataReader["IsVatIncluded"].ToString());
                    docLine.VatTypeId = SharedModel.SkyDBDataReader["VatTypeId"].ToString();
                    docLine.VatRate = Decimal.Parse(SharedModel.SkyDBDataReader["VatRate"].ToString());
                    docLine.VatSAFTClassification = SharedModel.SkyDBDataReader["VatSAFTClassification"].ToString();
                    docLine.VatExclusionReason = SharedModel.SkyDBDataReader["VatExclusionReason"].ToString();
                    docLine.TaxableValue = Decimal.Parse(SharedModel.SkyDBDataReader["TaxableValue"].ToString());
                    docLine.TaxValue = Decimal.Parse(SharedModel.SkyDBDataReader["TaxValue"].ToString());
                    docLine.NetValue = Decimal.Parse(SharedModel.SkyDBDataReader["NetValue"].ToString());
                    docLine.TotalValue = Decimal.Parse(SharedModel.SkyDBDataReader["TotalValue"].ToString());
                    docLine.OfferIssueType = SharedModel.SkyDBDataReader["OfferIssueType"].ToString();
                    docLine.OfferedValue = Decimal.Parse(SharedModel.SkyDBDataReader["OfferedValue"].ToString());
                    docLine.Points = Decimal.Parse(SharedModel.SkyDBDataReader["Points"].ToString());
                    docLine.Observation = SharedModel.SkyDBDataReader["Observation"].ToString();
                    docLine.IsDeleted = Boolean.Parse(SharedModel.SkyDBDataReader["IsDeleted"].ToString());
                    // The stored PreviousStock column becomes the line's CurrentStock.
                    docLine.CurrentStock = Decimal.Parse(SharedModel.SkyDBDataReader["PreviousStock"].ToString());
                    docLine.UnitOtherTaxValue = Decimal.Parse(SharedModel.SkyDBDataReader["UnitOtherTaxValue"].ToString());
                    docLine.OtherTaxValue = Decimal.Parse(SharedModel.SkyDBDataReader["OtherTaxValue"].ToString());
                    docLine.CommercialConditionsLocked = Boolean.Parse(SharedModel.SkyDBDataReader["CommercialConditionsLocked"].ToString());
                    docLine.SubjectToWithholding = Boolean.Parse(SharedModel.SkyDBDataReader["SubjectToWithholding"].ToString());
                    docLine.WithholdingTaxRate = Decimal.Parse(SharedModel.SkyDBDataReader["WithholdingTaxRate"].ToString());
                    docLine.WithholdingTaxValue = Decimal.Parse(SharedModel.SkyDBDataReader["WithholdingTaxValue"].ToString());
                    docLine.UnitVolume = Decimal.Parse(SharedModel.SkyDBDataReader["UnitVolume"].ToString());
                    docLine.Volume = Decimal.Parse(SharedModel.SkyDBDataReader["Volume"].ToString());
                    docLine.UnitCostPrice = Decimal.Parse(SharedModel.SkyDBDataReader["UnitCostPrice"].ToString());
                    docLine.IsComponent = Boolean.Parse(SharedModel.SkyDBDataReader["IsComponent"].ToString());
                    docLine.HasComponents = Boolean.Parse(SharedModel.SkyDBDataReader["HasComponents"].ToString());
                    // CompoundLineNumber is parsed as an integer, so a NULL or empty value throws
                    // just as the decimal fields do.
                    docLine.CompoundLineNumber = Int32.Parse(SharedModel.SkyDBDataReader["CompoundLineNumber"].ToString());
                    docLine.SalesFormulaID = SharedModel.SkyDBDataReader["SalesFormulaID"].ToString();
                    docLine.FormulaVariableA = Decimal.Parse(SharedModel.SkyDBDataReader["FormulaVariableA"].ToString());
                    docLine.FormulaVariableB = Decimal.Parse(SharedModel.SkyDBDataReader["FormulaVariableB"].ToString());
                    docLine.FormulaVariableC = Decimal.Parse(SharedModel.SkyDBDataReader["FormulaVariableC"].ToString());
                    docLine.FormulaQuantity = Decimal.Parse(SharedModel.SkyDBDataReader["FormulaQuantity"].ToString());
                    docLine.FreeField01 = SharedModel.SkyDBDataReader["FreeField01"].ToString();
                    docLine.FreeField02 = SharedModel.SkyDBDataReader["FreeField02"].ToString();
                    docLine.FreeField03 = SharedModel.SkyDBDataReader["FreeField03"].ToString();
                    docLine.ExternalDocNumber = SharedModel.SkyDBDataReader["ExternalDocNumber"].ToString();
                    docLine.ExternalDocLineNumber = SharedModel.SkyDBDataReader["ExternalDocLineNumber"].ToString();
                    docLine.ExternalDocSerie = SharedModel.SkyDBDataReader["ExternalDocSerie"].ToString();


                    // UnitPriceWithVat is not stored, so it is derived here. When VAT is included,
                    // the unit price already contains it.
                    if (docLine.IsVatIncluded)
                    {
                        docLine.UnitPriceWithVat = docLine.UnitPrice;
                    }
                    else
                    {
                        // Adds the VAT percentage to the net price. For example, 10 at a rate of
                        // 23 gives 10 + 2.3 = 12.3.
                        docLine.UnitPriceWithVat = (docLine.UnitPrice + (((docLine.UnitPrice * docLine.VatRate) / 100)));
                        // When this application parameter is set, only the VAT part is rounded,
                        // away from zero, to the display decimals of the company currency. For
                        // example, 9.99 at 23 gives VAT 2.2977, which rounds to 2.30 with two
                        // digits, so the result is 12.29.
                        if (SharedModel.GetAppParameter("DOCUMENT_VATVALUES_ROUNDED_IN_LINE").BitValue)
                            docLine.UnitPriceWithVat = (docLine.UnitPrice + GeneralHelpers.RoundAwayFromZero(((docLine.UnitPrice * docLine.VatRate) / 100), SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits));
                    }


                    // Lines are appended in the order the reader returns them, and the query has
                    // no ORDER BY.
                    document.DocumentLines.Add(docLine);
                }



                // The line reader is closed on the success path here. The catch block does the
                // same on failure.
                SharedModel.SkyDBDataReaderClose();
                SharedModel.GC_Collect();

                // The flag is stored on the model for later use and does not change what is loaded
                // above.
                document.LoadLineDiscounts = loadLineDiscounts;


                return document;
            }
            catch (Exception ex)
            {

                // Closes the reader before the rethrow, so the shared field is not left open after
                // a parse or query failure.
                SharedModel.SkyDBDataReaderClose();
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Creates a blank document for the given type and entity from in-memory data only. Nothing
        /// is read from or written to the temporary tables here; the only lookups are the numbering
        /// series and the payment condition.
        /// </summary>
        static public DocumentModel LoadNewDocument(DocumentTypeModel docType, EntityModel entity, Boolean IsNew)
        {
            var document = new DocumentModel(docType, entity);

            document.DocumentType = docType;
            // The series is loaded onto the docType instance passed in, because DocumentType
            // refers to that same object.
            document.DocumentType.NumberSeries = NumberingSeriesRepository.LoadNumberingSerie(docType.NumberSerieID);



            // SharedModel.currentTask and currentUser must already be set; the task and user of
            // the document come from the session, not from the arguments.
            document.TaskID = SharedModel.currentTask.TaskID;
            document.UserId = SharedModel.currentUser.UserID;


            document.EntityId = entity.EntityID;
            document.EntityName = entity.Name;
            document.EntityType = entity.EntityType;
            document.EntityFiscalNumber = entity.FiscalNumber;
            // If reading the entity's payment condition throws, the document falls back to an
            // empty ID and so to the entity's default days.
            try
            {
                document.PaymentConditionId = entity.PaymentConditions;
            }
            catch
            {
                document.PaymentConditionId = "";
            }




            // A non-empty ID is looked up first. An empty ID, or a lookup that returns null, both
            // end with a new condition whose Days is the entity's PaymentDefaultDays.
            if (document.PaymentConditionId != "")
            {

                document.PaymentConditions = new PaymentConditionModel();
                document.PaymentConditions = PaymentConditionRepository.LoadPaymentCondition(document.PaymentConditionId);
                if (document.PaymentConditions == null)
                {
                    document.PaymentConditions = new PaymentConditionModel();
                    document.PaymentConditions.Days = entity.PaymentDefaultDays;
                }
            }
            else
            {
                document.PaymentConditions = new PaymentConditionModel();
                document.PaymentConditions.Days = entity.PaymentDefaultDays;
            }

            // The due date counts from the current local time. For example, 30 days set today
            // gives a limit 30 days from now, with the time of day kept.
            document.PaymentDateLimit = DateTime.Now.AddDays(document.PaymentConditions.Days);

            document.EntityAddressLine1 = entity.AddressLine1;
            document.EntityAddressLine2 = entity.AddressLine2;
            document.EntityCountryID = entity.CountryID;
            document.EntityCity = entity.City;
            document.EntityLocality = entity.Locality;
            document.EntityPOBox = entity.POBox;

            // Entity discounts are copied only when the document type allows it. Otherwise the
            // header discounts keep the constructor defaults.
            if (docType.ApplyEntityDiscounts)
            {
                document.DocumentHeaderDiscount01 = entity.ComercialDiscount01;
                document.DocumentHeaderDiscount02 = entity.ComercialDiscount02;
                document.DocumentHeaderDiscount03 = entity.ComercialDiscount03;
            }

            // The VAT origin is the current company's region and the destination is the entity's
            // region.
            document.OriginVatRegionId = SharedModel.currentCompany.VatRegionID;
            document.DestinationVatRegionId = entity.VatRegionID;

            return document;
        }



        /// <summary>
        /// Returns the number of live (IsDeleted = 0) temporary lines for the current user's key.
        /// When there are none, it also purges that key's soft-deleted rows for the header's
        /// company, so an emptied document leaves no rows behind.
        /// </summary>
        static public Int32 CountDocumentTempLines(DocumentModel header)
        {

            // This first count is not filtered by CompanyID, unlike the count and delete below.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select count(1) as NLines from DocumentLineTemp WHERE IsDeleted = 0 AND DocNumber= '#DOCTMP_" + header.DocumentType.DocumentTypeId?.Replace("'", "''") + "_" + header.EntityId?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + '\'', ref SharedModel.SkyDBDataReader);
            Int32 _count = 0;
            if (SharedModel.SkyDBDataReader.Read())
            {
                _count = Int32.Parse(SharedModel.SkyDBDataReader["NLines"].ToString());
            }

            // Rows are removed only when the live count is zero. Any live line keeps all rows,
            // deleted ones included.
            if (_count == 0)
            {

                // The shared reader field is reassigned here for the second count.
                SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select count(1) as NLines from DocumentLineTemp WHERE IsDeleted =1 AND DocNumber= '#DOCTMP_" + header.DocumentType.DocumentTypeId?.Replace("'", "''") + "_" + header.EntityId?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + "' and CompanyID= '" + Convert.ToString(header.CompanyID)?.Replace("'", "''") + '\'', ref SharedModel.SkyDBDataReader);
                Int32 _count1 = 0;
                if (SharedModel.SkyDBDataReader.Read())
                {
                    _count1 = Int32.Parse(SharedModel.SkyDBDataReader["NLines"].ToString());
                }

                // The delete has no IsDeleted filter. By this point the first count found no live
                // row for the key, so only soft-deleted rows of that company remain to be removed.
                if (_count1 > 0)
                {
                    SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("DELETE FROM DocumentLineTemp WHERE CompanyID= '" + Convert.ToString(header.CompanyID)?.Replace("'", "''") + "' and DocNumber='#DOCTMP_" + header.DocumentType.DocumentTypeId?.Replace("'", "''") + "_" + header.EntityId?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + "'");
                    SharedModel.SkyDBCommand.ExecuteNonQuery();
                }

            }


            // The returned value is the live count, which stays 0 even when rows were just purged.
            SharedModel.SkyDBDataReaderClose();
            return _count;
        }




        /// <summary>
        /// Counts the live lines of a saved document, matched by DocTypeId, DocumentID and
        /// CompanyID. It returns that count, and when it is zero it deletes the document's
        /// soft-deleted lines.
        /// </summary>
        static public int CountDocumentLines(DocumentModel header)
        {

            // This uses the permanent DocumentLine table and the header's own IDs, not the
            // temporary key.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select count(1) as NLines from DocumentLine WHERE IsDeleted = 0 AND  DoctypeID='" + header.DocTypeId?.Replace("'", "''") + "' AND DocumentID= '" + header.DocumentID?.Replace("'", "''") + "' and CompanyID= '" + Convert.ToString(header.CompanyID)?.Replace("'", "''") + '\'', ref SharedModel.SkyDBDataReader);
            Int32 _count = 0;
            if (SharedModel.SkyDBDataReader.Read())
            {
                _count = Int32.Parse(SharedModel.SkyDBDataReader["NLines"].ToString());
            }

            // Purging happens only when no live line remains, so soft-deleted lines stay alongside
            // any live one.
            if (_count == 0)
            {
                SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select count(1) as NLines from DocumentLine WHERE IsDeleted =1 AND  DoctypeID='" + header.DocTypeId?.Replace("'", "''") + "' AND DocumentID= '" + header.DocumentID?.Replace("'", "''") + "' and CompanyID= '" + Convert.ToString(header.CompanyID)?.Replace("'", "''") + '\'', ref SharedModel.SkyDBDataReader);
                Int32 _count1 = 0;
                if (SharedModel.SkyDBDataReader.Read())
                {
                    _count1 = Int32.Parse(SharedModel.SkyDBDataReader["NLines"].ToString());
                }

                // Unlike the temporary version, this delete filters on IsDeleted = 1 explicitly.
                if (_count1 > 0)
                {
                    SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("DELETE FROM DocumentLine WHERE IsDeleted=1 and DoctypeID='" + header.DocTypeId?.Replace("'", "''") + "' AND DocumentID= '" + header.DocumentID?.Replace("'", "''") + "' and CompanyID= '" + Convert.ToString(header.CompanyID)?.Replace("'", "''") + '\'');
                    SharedModel.SkyDBCommand.ExecuteNonQuery();
                }
            }

            // The reader is closed only on this path; nothing here catches an exception from the
            // queries or Int32.Parse.
            SharedModel.SkyDBDataReaderClose();
            return _count;

        }


        /// <summary>
        /// When tempDoc is false, starts the user's document over by dropping the temporary lines
        /// and returning the same header instance, now empty. When it is true, returns a new model
        /// rebuilt from the stored temporary rows.
        /// </summary>
        static public DocumentModel LoadNewDocumentTemp(DocumentModel header, Boolean tempDoc, Boolean loadLineDiscounts = true)
        {

            // The temporary header row in Document is kept on this path; only its lines are
            // deleted.
            if (!tempDoc)//limpa
            {

                //limpa
                SharedModel.SqlExecuteCommand("DELETE FROM DocumentLineTemp WHERE DocNumber= '#DOCTMP_" + header.DocumentType.DocumentTypeId?.Replace("'", "''") + "_" + header.EntityId?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + '\'');


                //Buscar numero doc
                SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select DocumentID from Document WHERE DocNumber= '#DOCTMP_" + header.DocumentType.DocumentTypeId?.Replace("'", "''") + "_" + header.EntityId?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + '\'', ref SharedModel.SkyDBDataReader);
                // The DocumentID of an existing temporary header is reused. If there is none,
                // header.DocumentID is left as it was.
                if (SharedModel.SkyDBDataReader.Read())
                {
                    header.DocumentID = SharedModel.SkyDBDataReader["DocumentID"].ToString();
                }
                SharedModel.SkyDBDataReaderClose();


                // Set on the header instance before it is returned, as the reload path does on its
                // new model.
                header.LoadLineDiscounts = loadLineDiscounts;

                // Any lines held in memory are replaced by an empty list, which matches the
                // deleted temporary rows.
                header.DocumentLines = new List<DocumentLineModel>();

                return header;
            }

            // The reload builds its key from SharedModel.currentEntity, not from header.EntityId,
            // so it finds the rows written under this header only when the two IDs match. It also
            // uses currentTask for the TaskID.
            return ReloadTemporaryDocument(header.DocumentType, SharedModel.currentEntity, "#DOCTMP_" + header.DocumentType.DocumentTypeId + "_" + header.EntityId + "_" + SharedModel.currentUser.UserID, SharedModel.currentTask, loadLineDiscounts);

        }



        /// <summary>
        /// When NewGlobalCarriage is false, deletes the temporary Document header for the key and
        /// returns the header unchanged. Otherwise it creates a global carriage document and
        /// records its number on SharedModel. Any exception on either path makes the method return
        /// null.
        /// </summary>
        static public DocumentModel LoadNewDocumentGlobalCarriage(DocumentModel header, Boolean NewGlobalCarriage)
        {

            try
            {


                // Only the header row is deleted here; the DocumentLineTemp rows under the same
                // key are left untouched.
                if (!NewGlobalCarriage)//limpa
                {

                    //limpa

                    SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("DELETE FROM Document WHERE DocNumber= '#DOCTMP_" + header.DocumentType.DocumentTypeId?.Replace("'", "''") + "_" + header.EntityId?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + '\'');
                    SharedModel.SkyDBCommand.ExecuteNonQuery();

                    return header;

                }



                // The vehicle plate comes from the current user's default and is set on the header
                // before the carriage document is generated from it.
                header.VehiclePlateNumber = SharedModel.currentUser.DefaultVehiclePlateNumber;

                // The result is expected as "documentID|docNumber". For example, "D10|GC 42" gives
                // documentID "D10" and number "GC 42".
                string doc = GenerateNewGlobalCarriageDocument(header, header.DocumentType.DocumentTypeId);

                // A result without '|' makes index 1 throw, and the catch turns that into a null
                // return.
                string documentID = doc.Split('|')[0];
                string docNumber = doc.Split('|')[1];
                // The new number is kept in shared state for later use; the returned header itself
                // gets no new ID or number.
                SharedModel.CurrentCarriageDocumentNumber = docNumber;

                return header;

            }
            catch (Exception ex)
            {
                // The exception is discarded, so callers can detect a failure only by the null
                // result.
                return null;
            }
        }

        /// <summary>
        /// Cancels the current user's temporary document for the header's company, deleting first
        /// the lines and then the header row. Returns true when both deletes run without an
        /// exception.
        /// </summary>
        public static bool CancelDocumentLines(DocumentModel header)
        {

            try
            {
                // Lines are deleted before the header. If this statement fails, the header delete
                // is not attempted.
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("DELETE FROM DocumentLineTemp WHERE CompanyID= '" + Convert.ToString(header.CompanyID)?.Replace("'", "''") + "' and DocNumber='#DOCTMP_" + header.DocumentType.DocumentTypeId?.Replace("'", "''") + "_" + header.EntityId?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + '\'');
                SharedModel.SkyDBCommand.ExecuteNonQuery();
                // The shared connection is closed after each statement.
                SharedModel.SkyDBConnection.Close();


                // Matches the same CompanyID and DocNumber as the line delete above.
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("DELETE FROM Document WHERE CompanyID= '" + Convert.ToString(header.CompanyID)?.Replace("'", "''") + "' and DocNumber='#DOCTMP_" + header.DocumentType.DocumentTypeId?.Replace("'", "''") + "_" + header.EntityId?.Replace("'", "''") + "_" + SharedModel.currentUser.UserID?.Replace("'", "''") + '\'');
                SharedModel.SkyDBCommand.ExecuteNonQuery();
                SharedModel.SkyDBConnection.Close();


            }
            catch (Exception ex)
            {
                // Any exception from either delete or close gives false; rows removed before the
                // failure stay removed.
                return false;
            }
            // True also when no rows matched, because deleting zero rows does not throw.
            return true;
        }
    }
}
