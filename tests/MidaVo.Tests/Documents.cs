/*
 * Builds the sales-invoice setup the document tests start from: the shared tables are cleared and
 * one invoice type, one numbering series and one entity are inserted, then the type is loaded back
 * and placed in SharedModel as the current type, entity and document.
 */
using MidaVo.Core.Model;
using MidaVo.Core.Repository;

namespace MidaVo.Tests
{
    /// <summary>Document types and entities as the document screens set them up.</summary>
    public static class Documents
    {
        /// <summary>Sales invoice type FT of C1, numbered from series S1, made the current type and document.</summary>
        public static DocumentTypeModel InvoiceType(string extraColumns = "", string extraValues = "")
        {
            // The DELETEs run first, so every call starts from exactly one row per table.
            // extraColumns and extraValues are pasted verbatim into the column and value lists, so
            // each must begin with a comma and both must name the same number of items. For
            // example ", Foo" with ", 1" adds a single column.
            App.Sql("DELETE FROM DocumentType; DELETE FROM NumberingSeries; DELETE FROM NumberingCounters; DELETE FROM Entity;" +
                    "INSERT INTO DocumentType (CompanyID, DocumentTypeID, Description, OperationType, NumberSerieID, PrintFiles, ApplyEntityDiscounts, GroupLinesByArticle" + extraColumns + ") " +
                    "VALUES ('C1', 'FT', 'Fatura', 'S', 'S1', 'fatura.rpt;copia.rpt', 1, 1" + extraValues + ");" +
                    "INSERT INTO NumberingSeries (CompanyID, SerieID, Description, ByYear, NumberLenght, SerieFormatMask, TotalFormatMask) VALUES ('C1', 'S1', 'Serie', 1, 4, 'FT[YY]', '[SERIE]/[NUMBER]');" +
                    "INSERT INTO Entity (CompanyID, EntityID, Name, ComercialDiscount01, PaymentConditions) VALUES ('C1', 'E1', 'Cliente Um', 10, '');");
            // The type is read back through the repository rather than built by hand, so the test
            // sees the columns as the repository maps them.
            DocumentTypeModel type = DocumentTypeRepository.LoadDocumentType("FT");
            SharedModel.currentDocumentType = type;
            // The entity is built by hand and copies the values of the inserted E1 row, discount
            // 10 included, so the document and the database agree.
            SharedModel.currentEntity = new EntityModel { EntityID = "E1", Name = "Cliente Um", ComercialDiscount01 = 10 };
            // The document is created last because its constructor receives the type and entity
            // set just above.
            SharedModel.currentDocument = new DocumentModel(type, SharedModel.currentEntity);
            return type;
        }
    }
}
