/*
 * Writes one document line to a line table and keeps the in-memory line list of its header in step
 * with it, and separately reads whether an article's compound component is active. When called as
 * an update that is not a recalculation, AddLine looks for a live line with the same article,
 * dimensions, serial, lot and expiry, merges the quantity into it and takes over its line number;
 * otherwise it gives the line the next free number. It then recalculates the line and binds every
 * field to the shared SharedModel.SkyDBCommand. It runs an UPDATE when the line is in edit mode or
 * was merged, and falls back to an INSERT when no row was updated. GetComponentLineStatus runs its
 * own query through the shared SharedModel.SkyDBDataReader and returns false unless a stored
 * status parses as true.
 */
using System;
using System.Data.Common;
using System.Linq;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;

namespace MidaVo.Core.Repository {
    public partial class DocumentRepository {
        /// <summary>
        /// Returns the same header instance it was given, after changing its line list and the
        /// passed line in place. TempLine chooses between DocumentLineTemp and DocumentLine as the
        /// target table. IsRecalculeOnly skips the merge lookup, so a recalculated line keeps its
        /// own number and quantity.
        /// </summary>
        public static DocumentModel AddLine(DocumentModel header, DocumentLineModel DocLine, bool TempLine, bool GroupByArticle, bool IsRecalculeOnly, decimal QuantityToAdd, bool IsUpdate) {
            try {
                if (SharedModel.FullLogRegister) {
                    GeneralHelpers.SaveToLog("DocumentModel AddLine Start: " + DocLine.LineNumber.ToString(), "DocumentModel AddLine", true);
                }
                // Chains the three header discount percentages into one multiplier. For example,
                // header discounts of 10, 5 and 0 give 0.90 × 0.95 × 1 = 0.855.
                DocLine.HeaderComercialDiscountFactor = (1 - header.DocumentHeaderDiscount01 / 100m) * (1 - header.DocumentHeaderDiscount02 / 100m) * (1 - header.DocumentHeaderDiscount03 / 100m);
                // -1 means no live line was matched. The UPDATE decision and the numbering
                // decision below both test for this value.
                var exists = -1;
                if (IsUpdate && !IsRecalculeOnly) {
                    try {
                        // Take(1).Single() yields the first matching line number. If no line
                        // matches, it throws, and so does any other failure in this block, such as
                        // a null line list; the catch below handles all of these.
                        exists = (from line in header.DocumentLines where !line.IsDeleted && line.ArticleId.Equals(DocLine.ArticleId) && line.DimensionCollumnId.Equals(DocLine.DimensionCollumnId) && line.DimensionRowId.Equals(DocLine.DimensionRowId) && line.SerialNumber.Equals(DocLine.SerialNumber) && line.Lot.Equals(DocLine.Lot) && line.LotExpirationDate.Equals(DocLine.LotExpirationDate) select line.LineNumber).Take(1).Single();
                        // The sum starts from the incoming line's own quantity, not from the
                        // matched line's quantity. For example, an incoming quantity of 3 with
                        // QuantityToAdd 2 gives 5, which is then written to the matched list
                        // entry.
                        DocLine.Quantity += QuantityToAdd;
                        int index = header.DocumentLines.ToList().FindIndex(line => line.LineNumber == exists);
                        header.DocumentLines[index].Quantity = DocLine.Quantity;
                        // A line is flagged as deleted only when a negative addition brings it to
                        // exactly zero. For example, 1 plus -1 gives 0 and IsDeleted becomes true,
                        // and the UPDATE below stores that flag. A result below zero is kept as it
                        // is.
                        if (QuantityToAdd < 0 && DocLine.Quantity == 0) {
                            DocLine.IsDeleted = true;
                        }

                        // The incoming line takes the matched number, so the UPDATE below, which
                        // matches on LineNumber, hits the stored row of the line it replaces.
                        DocLine.LineNumber = exists;
                        header.DocumentLines[index] = DocLine;
                    } catch (Exception) {
                        // When there is no match, the quantity to add becomes the whole quantity
                        // and exists stays -1. As a result, the numbering block below gives the
                        // line a new number.
                        DocLine.Quantity = QuantityToAdd;
                    }
                }
                if (!DocLine.EditMode && exists == -1) {
                    if (header.DocumentLines == null) {
                        DocLine.LineNumber = 1;
                    } else { 
                        if (header.DocumentLines.Count == 0) {
                            DocLine.LineNumber = 1;
                        } else {
                            DocLine.LineNumber = Enumerable.Max(from i in header.DocumentLines select i.LineNumber) + 1;
                        }
                    }
                }

                // The values are computed before any parameter is bound, so the totals stored are
                // the recalculated ones.
                DocLine.CalculateValues();
                if (SharedModel.FullLogRegister) {
                    GeneralHelpers.SaveToLog("NewSkyDBCommand: Start", "DocumentRepository AddLine", true);
                }
                // Each call replaces the shared command object. Every parameter is added by name
                // to that object, and the same set serves the UPDATE and the INSERT.
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("", SharedModel.SkyDBConnection);
                if (SharedModel.FullLogRegister) {
                    GeneralHelpers.SaveToLog("NewSkyDBCommand: End", "DocumentRepository AddLine", true);
                }
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CompanyID", SharedModel.currentCompany.CompanyID);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocumentID", header.DocumentID.ToString());
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocTypeID", header.DocumentType.DocumentTypeId);
                // The document number stored for the line is built from the document type, entity
                // and current user. Every line for that combination therefore shares this key,
                // which the UPDATE also matches on.
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocNumber", "#DOCTMP_" + header.DocumentType.DocumentTypeId + "_" + header.EntityId + "_" + SharedModel.currentUser.UserID);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@LineNumber", DocLine.LineNumber);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@EntityID", header.EntityId);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ArticleId", DocLine.ArticleId);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@BarcodeId", DocLine.BarcodeId);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@BarcodeQuantity", DocLine.BarcodeQuantity);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@BarcodeDescriptionAppend", DocLine.BarcodeDescriptionAppend);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DimensionCollumnId", DocLine.DimensionCollumnId);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DimensionRowId", DocLine.DimensionRowId);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Lot", DocLine.Lot);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@LotExpirationDate", DocLine.LotExpirationDate);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@SerialNumber", DocLine.SerialNumber);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@AffectsPoints", DocLine.AffectsPoints);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@HasOffer", DocLine.HasOffer);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@LineDescription", DocLine.LineDescription);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Quantity", DocLine.Quantity);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@OfferedQuantity", DocLine.OfferedQuantity);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ReturnQuantity", DocLine.ReturnQuantity);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DamagedQuantity", DocLine.DamagedQuantity);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@RequestQuantity", DocLine.RequestQuantity);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@QuantityUnitId", DocLine.QuantityUnitId);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UnitPrice", DocLine.UnitPrice);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@GrossValue", DocLine.GrossValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DiscountInValue", DocLine.DiscountInValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DiscountPercentage1", DocLine.DiscountPercentage1);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DiscountPercentage2", DocLine.DiscountPercentage2);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DiscountPercentage3", DocLine.DiscountPercentage3);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DiscountHeaderValue", DocLine.DiscountHeaderValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DiscountLinesValue", DocLine.DiscountLinesValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DiscountTotalValue", DocLine.DiscountTotalValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ProposedUnitPrice", DocLine.ProposedUnitPrice);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ProposedDiscountPercentage1", DocLine.ProposedDiscountPercentage1);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ProposedDiscountPercentage2", DocLine.ProposedDiscountPercentage2);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ProposedDiscountPercentage3", DocLine.ProposedDiscountPercentage3);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@IsVatIncluded", DocLine.IsVatIncluded);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@VatTypeId", DocLine.VatTypeId);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@VatRate", DocLine.VatRate);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@VatSAFTClassification", DocLine.VatSAFTClassification);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@VatExclusionReason", DocLine.VatExclusionReason);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@TaxableValue", DocLine.TaxableValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@TaxValue", DocLine.TaxValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UnitOtherTaxValue", DocLine.UnitOtherTaxValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@OtherTaxValue", DocLine.OtherTaxValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@NetValue", DocLine.NetValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@TotalValue", DocLine.TotalValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@OfferIssueType", DocLine.OfferIssueType);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@OfferedValue", DocLine.OfferedValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Points", DocLine.Points);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Observation", DocLine.Observation);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@IsDeleted", DocLine.IsDeleted);
                // The PreviousStock column receives the line's CurrentStock value.
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@PreviousStock", DocLine.CurrentStock);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@SubjectToWithholding", DocLine.SubjectToWithholding);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@WithholdingTaxRate", DocLine.WithholdingTaxRate);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@WithholdingTaxValue", DocLine.WithholdingTaxValue);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@IsComponent", DocLine.IsComponent);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@HasComponents", DocLine.HasComponents);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CompoundLineNumber", DocLine.CompoundLineNumber);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@NetUnitPrice", DocLine.NetUnitPrice);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CommercialConditionsLocked", DocLine.CommercialConditionsLocked);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UnitVolume", DocLine.UnitVolume);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Volume", DocLine.Volume);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UnitCostPrice", DocLine.UnitCostPrice);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ExternalDocNumber", DocLine.ExternalDocNumber);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ExternalDocSerie", DocLine.ExternalDocSerie);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ExternalDocLineNumber", DocLine.ExternalDocLineNumber);
                // A null formula id is bound as an empty string.
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@SalesFormulaID", DocLine.SalesFormulaID == null ? "" : DocLine.SalesFormulaID);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@FormulaVariableA", DocLine.FormulaVariableA);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@FormulaVariableB", DocLine.FormulaVariableB);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@FormulaVariableC", DocLine.FormulaVariableC);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@FormulaQuantity", DocLine.FormulaQuantity);
                // CreationDate comes from the line. UpdateDate is always the current local time,
                // and both go through the shared date-to-string formatter.
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CreationDate", GeneralHelpers.FormatDateTimeToString(DocLine.CreationDate));
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UpdateDate", GeneralHelpers.FormatDateTimeToString(DateTime.Now));
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@FreeField01", DocLine.FreeField01);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@FreeField02", DocLine.FreeField02);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@FreeField03", DocLine.FreeField03);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@rowGUID", DocLine.rowGUID.ToString());
                if (SharedModel.FullLogRegister) {
                    GeneralHelpers.SaveToLog("Set Parameters: End", "DocumentRepository AddLine", true);
                }

                // Holds the number of rows the UPDATE affected. It stays 0 when no UPDATE is
                // attempted, and 0 routes control to the INSERT.
                int x = 0;
                
                if (DocLine.EditMode || exists != -1) {
                    // The [#DOCUMENTLINETABLE#] and [#UPD_QTD#] placeholders are replaced further
                    // down, before the text is executed.
                    var UpdateQuery = "UPDATE [#DOCUMENTLINETABLE#] SET  EntityID=@EntityID, ArticleId=@ArticleId, BarcodeId=@BarcodeId, BarcodeQuantity=@BarcodeQuantity," +
                        "BarcodeDescriptionAppend=@BarcodeDescriptionAppend, DimensionCollumnId=@DimensionCollumnId, DimensionRowId=@DimensionRowId, Lot=@Lot," +
                        "LotExpirationDate=@LotExpirationDate, SerialNumber=@SerialNumber, AffectsPoints=@AffectsPoints, HasOffer=@HasOffer, LineDescription=@LineDescription," +
                        "[#UPD_QTD#], OfferedQuantity=@OfferedQuantity, ReturnQuantity=@ReturnQuantity, DamagedQuantity=@DamagedQuantity," +
                        "RequestQuantity=@RequestQuantity, QuantityUnitId=@QuantityUnitId, UnitPrice=@UnitPrice, GrossValue=@GrossValue, DiscountInValue=@DiscountInValue,"+
                        "DiscountPercentage1=@DiscountPercentage1, DiscountPercentage2=@DiscountPercentage2, DiscountPercentage3=@DiscountPercentage3," +
                        "DiscountHeaderValue=@DiscountHeaderValue, DiscountLinesValue=@DiscountLinesValue, DiscountTotalValue=@DiscountTotalValue, ProposedUnitPrice=@ProposedUnitPrice," +
                        "ProposedDiscountPercentage1=@ProposedDiscountPercentage1, ProposedDiscountPercentage2=@ProposedDiscountPercentage2," +
                        "ProposedDiscountPercentage3=@ProposedDiscountPercentage3, IsVatIncluded=@IsVatIncluded, VatTypeId=@VatTypeId, VatRate=@VatRate," +
                        "VatSAFTClassification=@VatSAFTClassification, VatExclusionReason=@VatExclusionReason, TaxableValue=@TaxableValue, TaxValue=@TaxValue," +
                        "NetValue=@NetValue,UnitOtherTaxValue=@UnitOtherTaxValue,OtherTaxValue=@OtherTaxValue, TotalValue=@TotalValue, OfferIssueType=@OfferIssueType," +
                        "OfferedValue=@OfferedValue, Points=@Points, Observation=@Observation,IsComponent=@IsComponent,HasComponents=@HasComponents, "+
                        "CompoundLineNumber=@CompoundLineNumber, NetUnitPrice=@NetUnitPrice, IsDeleted=@IsDeleted, PreviousStock=@PreviousStock, SubjectToWithholding=@SubjectToWithholding, "+
                        "WithholdingTaxRate=@WithholdingTaxRate, WithholdingTaxValue=@WithholdingTaxValue,CommercialConditionsLocked=@CommercialConditionsLocked," +
                        "UnitCostPrice=@UnitCostPrice, UnitVolume=@UnitVolume, Volume=@Volume, ExternalDocNumber=@ExternalDocNumber,"+
                        "ExternalDocSerie=@ExternalDocSerie,ExternalDocLineNumber=@ExternalDocLineNumber, SalesFormulaID = @SalesFormulaID, FormulaVariableA=@FormulaVariableA," +
                        " FormulaVariableB=@FormulaVariableB, FormulaVariableC=@FormulaVariableC,FormulaQuantity=@FormulaQuantity, CreationDate = @CreationDate," +
                        " UpdateDate = @UpdateDate, FreeField01 = @FreeField01 , FreeField02 = @FreeField02 , FreeField03 = @FreeField03 , rowGUID = @rowGUID "+
                        " WHERE  CompanyID = @CompanyID and  DocTypeID = @DocTypeID and  DocNumber = @DocNumber  and ArticleId=@ArticleId "+
                        "and DimensionCollumnId=@DimensionCollumnId and  DimensionRowId=@DimensionRowId ";
                    // The option is read from SharedModel.currentDocumentType, not from
                    // header.DocumentType. When "#ALLOW_EDIT_LOT" is present, lot, expiry and
                    // serial are left out of the WHERE clause, so a row whose lot was edited can
                    // still be found.
                    if (!SharedModel.currentDocumentType.ExtendedTagOptions.Contains("#ALLOW_EDIT_LOT")) {

                        UpdateQuery += " and Lot=@Lot and  LotExpirationDate=@LotExpirationDate "+
                        " and SerialNumber=@SerialNumber ";
                    }

                    // The extra LineNumber filter limits the update to one numbered row. Quantity
                    // is written as an absolute value, which for a merged line is the total
                    // computed at the start.
                    if (DocLine.EditMode || exists != -1) {
                        UpdateQuery+=" and LineNumber=@LineNumber";
                        UpdateQuery = UpdateQuery.Replace("[#UPD_QTD#]", "Quantity= @Quantity ");
                    } else {
                        UpdateQuery = UpdateQuery.Replace("[#UPD_QTD#]", "Quantity= Quantity+ @Quantity ");
                    }
                    // The UPDATE and the INSERT both pick their table from TempLine, so a line is
                    // always updated in the same table it would be inserted into.
                    if (TempLine) { 
                        UpdateQuery = UpdateQuery.Replace("[#DOCUMENTLINETABLE#]", "DocumentLineTemp");
                    } else {
                        UpdateQuery = UpdateQuery.Replace("[#DOCUMENTLINETABLE#]", "DocumentLine");
                    }
                    SharedModel.openConn();
                    SharedModel.SkyDBCommand.CommandText = UpdateQuery;
                    // ExecuteNonQuery returns the number of rows changed, and that count decides
                    // whether the INSERT runs.
                    x = SharedModel.SkyDBCommand.ExecuteNonQuery();
                }                
                // Runs when no UPDATE was attempted or when the UPDATE matched nothing. In the
                // second case, for example an edit-mode line whose row is not in the chosen table,
                // the line is inserted with the same bound values.
                if (x==0) {
                string query = "";

                // Unlike the UPDATE, the INSERT also writes CompanyID, DocumentID, DocTypeID and
                // DocNumber. The UPDATE uses some of these only in its WHERE clause and does not
                // use DocumentID at all.
                query = "INSERT INTO [#DOCUMENTLINETABLE#]( CompanyID, DocumentID, DocTypeID, DocNumber, LineNumber, EntityID, ArticleId, BarcodeId,"+
                    "BarcodeQuantity, BarcodeDescriptionAppend, DimensionCollumnId, DimensionRowId, Lot, LotExpirationDate, SerialNumber, AffectsPoints,"+
                    " HasOffer,LineDescription, Quantity, OfferedQuantity, ReturnQuantity, DamagedQuantity, RequestQuantity, QuantityUnitId, UnitPrice, GrossValue,"+
                    "DiscountInValue, DiscountPercentage1, DiscountPercentage2, DiscountPercentage3, DiscountHeaderValue, DiscountLinesValue, DiscountTotalValue,"+
                    "ProposedUnitPrice, ProposedDiscountPercentage1, ProposedDiscountPercentage2, ProposedDiscountPercentage3, IsVatIncluded, VatTypeId, VatRate,"+
                    "VatSAFTClassification, VatExclusionReason, TaxableValue, TaxValue,UnitOtherTaxValue,OtherTaxValue,"+
                    " NetValue, TotalValue, OfferIssueType,OfferedValue, Points, Observation, IsDeleted,PreviousStock,SubjectToWithholding,"+
                    "WithholdingTaxRate,WithholdingTaxValue,IsComponent,HasComponents, CompoundLineNumber,NetUnitPrice,CommercialConditionsLocked,"+
                    "UnitCostPrice, UnitVolume,Volume,ExternalDocNumber,ExternalDocSerie,ExternalDocLineNumber, SalesFormulaID, FormulaVariableA, FormulaVariableB, FormulaVariableC,"+
                    " FormulaQuantity, CreationDate, UpdateDate, FreeField01, FreeField02,FreeField03, rowGUID) VALUES"+
                    "( @CompanyID, @DocumentID, @DocTypeID, @DocNumber, @LineNumber, @EntityID, @ArticleId, @BarcodeId, @BarcodeQuantity,"+
                    "@BarcodeDescriptionAppend, @DimensionCollumnId, @DimensionRowId, @Lot, @LotExpirationDate, @SerialNumber, @AffectsPoints,"+
                    " @HasOffer,@LineDescription, @Quantity, @OfferedQuantity, @ReturnQuantity, @DamagedQuantity, @RequestQuantity, @QuantityUnitId, @UnitPrice, @GrossValue,"+
                    "@DiscountInValue, @DiscountPercentage1, @DiscountPercentage2, @DiscountPercentage3, @DiscountHeaderValue, @DiscountLinesValue, @DiscountTotalValue,"+
                    "@ProposedUnitPrice, @ProposedDiscountPercentage1, @ProposedDiscountPercentage2, @ProposedDiscountPercentage3, @IsVatIncluded, @VatTypeId, @VatRate,"+
                    "@VatSAFTClassification, @VatExclusionReason, @TaxableValue, @TaxValue,@UnitOtherTaxValue,@OtherTaxValue,"+
                    " @NetValue, @TotalValue, @OfferIssueType,@OfferedValue, @Points, @Observation, @IsDeleted,@PreviousStock,@SubjectToWithholding,"+
                    "@WithholdingTaxRate,@WithholdingTaxValue,@IsComponent,@HasComponents, @CompoundLineNumber,@NetUnitPrice,@CommercialConditionsLocked,"+
                    "@UnitCostPrice, @UnitVolume,@Volume,@ExternalDocNumber,@ExternalDocSerie,@ExternalDocLineNumber, @SalesFormulaID, @FormulaVariableA, @FormulaVariableB, @FormulaVariableC,"+
                    " @FormulaQuantity, @CreationDate, @UpdateDate, @FreeField01, @FreeField02,@FreeField03, @rowGUID)";
                if (TempLine) { 
                    query = query.Replace("[#DOCUMENTLINETABLE#]", "DocumentLineTemp");
                } else {
                    query = query.Replace("[#DOCUMENTLINETABLE#]", "DocumentLine");
                }
                    SharedModel.SkyDBCommand.CommandText = query;
                    if (SharedModel.FullLogRegister) { 
                        // Only the SQL text with its parameter names is logged, not the bound
                        // values.
                        GeneralHelpers.SaveToLog("Prepare insertQuery: " + query, "DocumentRepository AddLine", true);
                    }

                    // Its return value is ignored here, and a failure is handled by the outer
                    // catch like any other error.
                    SharedModel.SkyDBCommand.ExecuteNonQuery();
                if (SharedModel.FullLogRegister) { 
                    GeneralHelpers.SaveToLog("header.DocumentLines.Add(DocLine); ", "DocumentRepository AddLine", true);
                }
                    // Only inserted lines that the list does not hold yet are added here. Merged
                    // lines were already replaced in the list above, and a recalculated line is
                    // already in it. If DocumentLines is null, this line throws after the row has
                    // already been inserted.
                    if (!header.DocumentLines.Contains(DocLine)) header.DocumentLines.Add(DocLine);
                    if (SharedModel.FullLogRegister) { 
                        GeneralHelpers.SaveToLog("GC_Collect ", "DocumentRepository AddLine", true);
                    }
                    // This step is reached only on the INSERT path. An UPDATE that changed at
                    // least one row skips both the list addition and this collection call.
                    SharedModel.GC_Collect();
                }
                // The caller gets back the mutated header, not a copy.
                return header;
            } catch (Exception ex) {
                // Any failure, including a database error, is logged with its message before being
                // rethrown.
                GeneralHelpers.SaveToLog("DocRep AddLine: " + ex.Message, "DocRep AddLine", true);
                // The rethrown exception carries a fixed message followed by the original message.
                // The original exception is not attached as an inner exception, so its type and
                // stack trace are lost to callers.
                throw new Exception("Erro ao gravar linhas!!" + Environment.NewLine + ex.Message);
            }
            
        }

        /// <summary>
        /// Returns the stored component status of an article, or false when the article has no
        /// compound row or the stored value does not parse as a boolean.
        /// </summary>
        public static bool GetComponentLineStatus(string articleID) {
            var status = false;

            // A null id is treated as empty, single quotes are doubled before the id is placed
            // inside the quoted literal, and LIMIT 1 caps the result at one row.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("Select * from CompoundArticle WHERE ArticleID ='" + (articleID ?? "").Replace("'", "''") + "' LIMIT 1", ref SharedModel.SkyDBDataReader);

            // The loop runs at most once because of LIMIT 1. If no row comes back, status keeps
            // its false default.
            while (SharedModel.SkyDBDataReader.Read()) {
                // bool.TryParse accepts only "True" or "False" in any letter case. A stored value
                // such as "1" fails to parse and yields false.
                bool.TryParse(SharedModel.SkyDBDataReader["ComponentStatus"].ToString(), out status);
            }
            // The reader is a shared static field, so it is closed and disposed here before the
            // next query assigns a new one.
            SharedModel.SkyDBDataReader.Close();
            SharedModel.SkyDBDataReader.Dispose();

            return status;
        }

    }
}
