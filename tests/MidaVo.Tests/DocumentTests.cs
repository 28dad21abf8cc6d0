/*
 * Exercises DocumentRepository and DocumentLineModel on a sales document of the type
 * Documents.InvoiceType returns, for the entity SharedModel.currentEntity holds after that call. A
 * draft header is a Document row numbered Draft, with its lines in DocumentLineTemp when AddLine's
 * second argument is true. With false, the lines are the ones ReloadDocument and
 * CountDocumentLines read back. Most assertions compare the in-memory models with the matching
 * rows read by SQL. The constructor empties the five tables used, so every test starts without
 * documents.
 */
using System;
using System.Linq;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>Sales documents: drafts, lines, values, reloads, components and status.</summary>
    public class DocumentTests
    {
        /// <summary>
        /// DocNumber a draft header is expected to get in the Document table; tests look draft rows
        /// up by it.
        /// </summary>
        const string Draft = "#DOCTMP_FT_E1_U1";
        readonly DocumentTypeModel type;
        readonly EntityModel entity;

        public DocumentTests()
        {
            Session.Load();
            type = Documents.InvoiceType();
            entity = SharedModel.currentEntity;
            App.Sql("DELETE FROM Document; DELETE FROM DocumentLine; DELETE FROM DocumentLineTemp; DELETE FROM CompoundArticle; DELETE FROM DocumentAccounting");
        }

        /// <summary>
        /// Lines carry 23% VAT unless another rate is given.
        /// </summary>
        static DocumentLineModel Line(string article, decimal quantity, decimal price, decimal vat = 23m) =>
            new DocumentLineModel { ArticleId = article, Quantity = quantity, UnitPrice = price, VatRate = vat };

        /// <summary>
        /// SQLite returns count(*) as a long, so it is converted for comparison with int.
        /// </summary>
        static int Count(string sql) => Convert.ToInt32(App.Scalar(sql));

        [Fact]
        public void DraftKeepsItsHeaderAndLinesUntilCancelled()
        {
            // A new header is expected to start with a 10% first header discount, VAT region PT
            // and a payment limit of today. Saving it stores status TMP under the Draft number.
            DocumentModel header = DocumentRepository.LoadNewDocument(type, entity, true);
            Assert.Equal(10m, header.DocumentHeaderDiscount01);
            Assert.Equal("PT", header.OriginVatRegionId);
            Assert.Equal(DateTime.Today, header.PaymentDateLimit.Date);
            Assert.True(DocumentRepository.CreateNewHeader(header));
            Assert.Equal("TMP", App.Scalar("SELECT DocumentStatus FROM Document WHERE DocNumber = @p0 AND DocumentID = @p1", Draft, header.DocumentID));

            DocumentRepository.AddLine(header, Line("A1", 2, 10), true, false, false, 0, false);
            DocumentRepository.AddLine(header, Line("A2", 1, 5), true, false, false, 0, false);
            Assert.Equal(new[] { 1, 2 }, header.DocumentLines.Select(l => l.LineNumber));
            Assert.Equal(2, DocumentRepository.CountDocumentTempLines(header));
            Assert.Equal(18.00m, Convert.ToDecimal(App.Scalar("SELECT NetValue FROM DocumentLineTemp WHERE DocNumber = @p0 AND LineNumber = 1", Draft)));

            header.DocumentLines[1].Observation = "urgente";
            DocumentRepository.UpdateObservationLine(header, header.DocumentLines[1]);
            DocumentRepository.DeleteLine(header, 1);
            DocumentModel reloaded = DocumentRepository.LoadNewDocumentTemp(header, true);
            Assert.Equal(header.DocumentID, reloaded.DocumentID);
            Assert.Equal(10m, reloaded.DocumentHeaderDiscount01);
            Assert.Equal(new[] { true, false }, reloaded.DocumentLines.OrderBy(l => l.LineNumber).Select(l => l.IsDeleted));
            Assert.Equal("urgente", reloaded.DocumentLines.Single(l => l.LineNumber == 2).Observation);
            DocumentRepository.RemoveDeletedLines(reloaded);
            Assert.Equal("A2", reloaded.DocumentLines.Single().ArticleId);
            Assert.Equal(1, DocumentRepository.CountDocumentTempLines(header));

            // Cancelling must remove both the temp lines and the draft's Document row.
            Assert.True(DocumentRepository.CancelDocumentLines(header));
            Assert.Equal(0, Count("SELECT count(*) FROM DocumentLineTemp") + Count("SELECT count(*) FROM Document"));
        }

        [Fact]
        public void StartingAFreshDraftClearsTheOldLinesAndKeepsTheHeader()
        {
            DocumentModel header = DocumentRepository.LoadNewDocument(type, entity, true);
            DocumentRepository.CreateNewHeader(header);
            DocumentRepository.AddLine(header, Line("A1", 1, 1), true, false, false, 0, false);
            string id = header.DocumentID;

            // Loading with false from a blank model reuses the existing draft's DocumentID, but
            // returns no lines and empties DocumentLineTemp.
            DocumentModel fresh = DocumentRepository.LoadNewDocumentTemp(new DocumentModel(type, entity), false);
            Assert.Equal(id, fresh.DocumentID);
            Assert.Empty(fresh.DocumentLines);
            Assert.Equal(0, Count("SELECT count(*) FROM DocumentLineTemp"));
        }

        [Fact]
        public void SameArticleIsMergedIntoItsLineAlsoAfterDeletedLinesAreRemoved()
        {
            DocumentModel header = DocumentRepository.LoadNewDocument(type, entity, true);
            DocumentRepository.AddLine(header, Line("A1", 1, 10), true, true, false, 0, false);
            DocumentRepository.AddLine(header, Line("A2", 3, 10), true, true, false, 0, false);
            DocumentRepository.DeleteLine(header, 1);
            header.DocumentLines[0].IsDeleted = true;
            DocumentRepository.RemoveDeletedLines(header);

            DocumentRepository.AddLine(header, Line("A2", 3, 10), true, true, false, 2, true);

            DocumentLineModel line = header.DocumentLines.Single();
            Assert.Equal(2, line.LineNumber);
            Assert.Equal(5m, line.Quantity);
            Assert.Equal(5m, Convert.ToDecimal(App.Scalar("SELECT Quantity FROM DocumentLineTemp WHERE ArticleId = 'A2'")));
            Assert.Equal(1, Count("SELECT count(*) FROM DocumentLineTemp WHERE ArticleId = 'A2'"));
        }

        [Fact]
        public void LineValuesFollowDiscountsVatAndTheRoundingParameters()
        {
            // Worked values: gross is 3 × 10 = 30. The 0.9 header factor takes 3.0, leaving 27;
            // 10% takes 2.7, leaving 24.3; 5% takes 1.215, leaving 23.085. Discounts total 6.915
            // and net is 23.09. VAT is 23% of 23.09 = 5.3107, and the total 23.09 + 5.3107 is
            // 28.40 to the cent.
            DocumentLineModel line = Line("A1", 3, 10);
            line.DiscountPercentage1 = 10;
            line.DiscountPercentage2 = 5;
            line.HeaderComercialDiscountFactor = 0.9m;
            Assert.True(line.CalculateValues());
            Assert.Equal(30.00m, line.GrossValue);
            Assert.Equal(3.0m, line.DiscountHeaderValue);
            Assert.Equal(6.915m, line.DiscountTotalValue);
            Assert.Equal(23.09m, line.NetValue);
            Assert.Equal(5.3107m, line.TaxValue);
            Assert.Equal(28.40m, line.TotalValue);

            // With VAT rounded per line, tax becomes 5.31. With discounts rounded too, 6.915
            // becomes 6.92 and net becomes 30 − 6.92 = 23.08.
            Session.Parameter("DOCUMENT_VATVALUES_ROUNDED_IN_LINE", "", true);
            line.CalculateValues();
            Assert.Equal(5.31m, line.TaxValue);
            Session.Parameter("DOCUMENT_DISCOUNTVALUES_ROUNDED_IN_LINE", "", true);
            line.CalculateValues();
            Assert.Equal(6.92m, line.DiscountTotalValue);
            Assert.Equal(23.08m, line.NetValue);

            // A VAT-inclusive price is split back into 12.30 / 1.23 = 10.00 net and 2.30 tax.
            DocumentLineModel included = Line("A2", 1, 12.30m);
            included.IsVatIncluded = true;
            included.CalculateValues();
            Assert.Equal(10.00m, included.NetValue);
            Assert.Equal(2.30m, included.TaxValue);
            Assert.Equal(12.30m, included.TotalValue);
        }

        [Fact]
        public void RecalculationRewritesEachLiveLine()
        {
            DocumentModel header = DocumentRepository.LoadNewDocument(type, entity, true);
            header.DocumentHeaderDiscount01 = 0;
            DocumentRepository.AddLine(header, Line("A1", 2, 10), true, false, false, 0, false);
            DocumentRepository.AddLine(header, Line("A2", 1, 10), true, false, false, 0, false);
            header.DocumentHeaderDiscount01 = 50;
            header.DocumentLines[1].IsDeleted = true;

            Assert.True(DocumentRepository.CalculateTotalValues(header));

            Assert.Equal(10.00m, header.DocumentLines[0].NetValue);
            Assert.Equal(10.00m, Convert.ToDecimal(App.Scalar("SELECT NetValue FROM DocumentLineTemp WHERE LineNumber = 1")));
            Assert.Equal(10.00m, Convert.ToDecimal(App.Scalar("SELECT NetValue FROM DocumentLineTemp WHERE LineNumber = 2")));
            Assert.Equal(2, Count("SELECT count(*) FROM DocumentLineTemp"));
        }

        [Fact]
        public void SavedDocumentReloadsWithItsLines()
        {
            DocumentModel header = DocumentRepository.LoadNewDocument(type, entity, true);
            header.DocumentHeaderDiscount01 = 0;
            DocumentRepository.CreateNewHeader(header);
            // SQL gives the saved header a real number, a date, a total and status N; the lines
            // added next use false.
            App.Sql("UPDATE Document SET DocNumber = 'FT 26/7', DocumentTotal = 24.6, DocumentStatus = 'N', DocumentDate = '2026-12-01 10:00:00' WHERE DocumentID = @p0", header.DocumentID);
            DocumentRepository.AddLine(header, Line("A1", 2, 10), false, false, false, 0, false);
            DocumentRepository.AddLine(header, Line("A2", 1, 1.25m), false, false, false, 0, false);

            DocumentModel saved = DocumentRepository.ReloadDocument(type, entity, header.DocumentID);

            Assert.Equal("FT 26/7", saved.DocNumber);
            Assert.Equal(24.6m, saved.DocumentTotal);
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), saved.DocumentDate);
            Assert.Equal(new[] { "A1", "A2" }, saved.DocumentLines.Select(l => l.ArticleId));
            // UnitPriceWithVat is 1.25 × 1.23 = 1.5375 unrounded, and 1.54 once
            // DOCUMENT_VATVALUES_ROUNDED_IN_LINE is set.
            Assert.Equal(1.5375m, saved.DocumentLines[1].UnitPriceWithVat);
            Assert.Equal(2, DocumentRepository.CountDocumentLines(saved));
            Assert.Equal(new[] { "A1", "A2" }, DocumentRepository.GetLinesForConvert(false, header.DocumentID).Select(l => l.ArticleId));

            // Recalculating keeps the line order. Totals are 20 × 1.23 = 24.60 plus 1.5375, and
            // their sum is expected to be 26.14.
            Assert.True(DocumentRepository.CalculateTotalValues(saved));
            Assert.Equal(new[] { "A1", "A2" }, saved.DocumentLines.Select(l => l.ArticleId));
            Assert.Equal(26.14m, saved.DocumentLines.Sum(l => l.TotalValue));

            Session.Parameter("DOCUMENT_VATVALUES_ROUNDED_IN_LINE", "", true);
            Assert.Equal(1.54m, DocumentRepository.ReloadDocument(type, entity, header.DocumentID).DocumentLines[1].UnitPriceWithVat);
        }

        [Fact]
        public void CompoundLinesKnowAndDropTheirComponents()
        {
            // K1 has two components: A1 ×2 with status 'True', discount 5 and deletable; and A2 ×1
            // with status 'False', not deletable.
            App.Sql("INSERT INTO CompoundArticle (ArticleID, CompoundArticleID, CompoundQuantity, ComponentArticleID, ComponentQuantity, ComponentStatus, ComponentDiscount01, ComponentAllowDeleteLine) VALUES " +
                    "('K1', 'K1', 1, 'A1', 2, 'True', 5, 1), ('K1', 'K1', 1, 'A2', 1, 'False', 0, 0)");
            DocumentModel header = DocumentRepository.LoadNewDocument(type, entity, true);
            DocumentLineModel kit = Line("K1", 1, 20);
            kit.HasComponents = true;
            DocumentRepository.AddLine(header, kit, true, false, false, 0, false);
            // The later checks read kit.Components, so LoadComponents is expected to fill the kit
            // line itself. Each component becomes a zero-priced line pointing at the kit's line
            // number, which AddLine set to 1.
            foreach (var component in DocumentRepository.LoadComponents(kit).Components)
            {
                DocumentLineModel line = Line(component.ComponentArticleID, component.ComponentQuantity, 0);
                line.IsComponent = true;
                line.CompoundLineNumber = kit.LineNumber;
                DocumentRepository.AddLine(header, line, true, false, false, 0, false);
            }

            Assert.Equal(new[] { "A1:2:True:5", "A2:1:False:0" }, kit.Components.Select(c => c.ComponentArticleID + ":" + c.ComponentQuantity + ":" + c.ComponentStatus + ":" + c.ComponentDiscount01));
            Assert.True(kit.Components[0].ComponentAllowDeleteLine);
            Assert.True(DocumentRepository.LineHasComponents(header, 1));
            Assert.False(DocumentRepository.LineHasComponents(header, 2));
            Assert.True(DocumentRepository.GetComponentLineStatus("K1"));
            Assert.False(DocumentRepository.GetComponentLineStatus("NONE"));

            // Deleting the kit's components marks both component rows deleted, and the draft is
            // then expected to count one line.
            Assert.True(DocumentRepository.DeleteComponentsLine(header, 1));
            Assert.Equal(2, Count("SELECT count(*) FROM DocumentLineTemp WHERE IsDeleted = 1 AND IsComponent = 1"));
            Assert.Equal(1, DocumentRepository.CountDocumentTempLines(header));
        }

        [Fact]
        public void StatusCodesAndConversionLinesUpdateTheSavedDocument()
        {
            DocumentModel header = DocumentRepository.LoadNewDocument(type, entity, true);
            header.Observation = "a";
            DocumentRepository.CreateNewHeader(header);
            DocumentRepository.AddLine(header, Line("A1", 1, 1), true, false, false, 0, false);
            DocumentRepository.AddLine(header, Line("A2", 1, 1), true, false, false, 0, false);
            DocumentRepository.DeleteLine(header, 1);

            // UpdateDocStatus appends its text to the observation, giving a|anulado, which is why
            // five columns join into six parts.
            Assert.True(DocumentRepository.UpdateATDocCodeID(header.DocumentID, "AT123", "OK", false));
            Assert.True(DocumentRepository.UpdateDocStatus(header.DocumentID, "A", "|anulado", true));

            Assert.Equal("AT123|OK|A|a|anulado|True", string.Join("|", new[] { "ATDocCodeID", "ATDocStatus", "DocumentStatus", "Observation", "IsDeleted" }
                .Select(c => App.Scalar("SELECT " + c + " FROM Document WHERE DocumentID = @p0", header.DocumentID))));
            Assert.Equal(new[] { "A2" }, DocumentRepository.GetLinesForConvert(true, header.DocumentID).Select(l => l.ArticleId));
        }

        [Fact]
        public void DocumentsToDeleteAreTheEntitysRecentSavedOnes()
        {
            // Only D1 and R1 qualify: D2 is ten days old, D3 carries the draft number, and D4
            // belongs to entity E2.
            App.Sql("INSERT INTO Document (CompanyID, DocumentID, DocTypeId, DocNumber, DocTypeDescription, EntityID, DocumentDate) VALUES " +
                    "('C1', 'D1', 'FT', 'FT 1', 'Fatura', 'E1', datetime('now')), ('C1', 'D2', 'FT', 'FT 2', 'Fatura', 'E1', datetime('now', '-10 days')), " +
                    "('C1', 'D3', 'FT', '#DOCTMP_FT_E1_U1', 'Fatura', 'E1', datetime('now')), ('C1', 'D4', 'FT', 'FT 4', 'Fatura', 'E2', datetime('now'))");
            App.Sql("INSERT INTO DocumentAccounting (CompanyID, DocumentID, DocumentTypeId, DocumentTypeDescription, DocumentTypeOperationType, DocumentNumber, EntityID, DocumentDate) VALUES " +
                    "('C1', 'R1', 'RC', 'Recibo', 'R', 'RC 1', 'E1', datetime('now'))");

            var items = GenericListRepository.LoadGenericComboboxItems("LISTS", DocumentRepository.GetDocumentsToDelete());

            // The list opens with a cancel entry. Accounting rows add their operation type as a
            // third ID part.
            Assert.Equal(new[] { "[#CANCEL#]", "FT|D1", "RC|R1|R" }, items.Select(i => i.ID));
            Assert.Equal("<<<< CANCELAR >>>>", items[0].TextTop);

            // A LOAD_DOCUMENTS_TO_DELETE_QUERY value is returned unchanged in place of the built
            // query.
            Session.Parameter("LOAD_DOCUMENTS_TO_DELETE_QUERY", "SELECT 'X' AS ID");
            Assert.Equal("SELECT 'X' AS ID", DocumentRepository.GetDocumentsToDelete());
        }

        [Fact]
        public void GlobalCarriageDocumentIsNumberedFromItsSeries()
        {
            DocumentModel header = DocumentRepository.LoadNewDocument(type, entity, true);
            DocumentRepository.CreateNewHeader(header);

            // The call fills and returns the same header. Each call with true takes the next
            // number of the FT series for the current two-digit year: 0001, then 0002.
            Assert.Same(header, DocumentRepository.LoadNewDocumentGlobalCarriage(header, true));
            string year = DateTime.Now.ToString("yy");
            Assert.Equal("AA-00-BB", header.VehiclePlateNumber);
            Assert.Equal("FT" + year + "/0001", SharedModel.CurrentCarriageDocumentNumber);
            Assert.Equal("AA-00-BB", App.Scalar("SELECT VehiclePlateNumber FROM Document WHERE DocNumber = @p0", "FT" + year + "/0001"));
            DocumentRepository.LoadNewDocumentGlobalCarriage(header, true);
            Assert.Equal("FT" + year + "/0002", SharedModel.CurrentCarriageDocumentNumber);

            // With false, no Document row is expected to keep the draft number.
            DocumentRepository.LoadNewDocumentGlobalCarriage(header, false);
            Assert.Equal(0, Count("SELECT count(*) FROM Document WHERE DocNumber = '" + Draft + "'"));
        }
    }
}
