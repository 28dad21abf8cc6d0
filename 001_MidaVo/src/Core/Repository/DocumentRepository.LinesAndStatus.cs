/*
 * Manages document lines and document status through the shared SharedModel connection, command
 * and reader. Line methods address rows in DocumentLineTemp by a DocNumber built from '#DOCTMP_',
 * the document type id, the entity id and the current user id, so each combination of these has
 * its own set of lines. Deletes there only set IsDeleted=1, and RemoveDeletedLines prunes the
 * in-memory list separately. Several methods assign SharedModel.SkyDBCommand or SkyDBDataReader,
 * so they share that state and must not run interleaved.
 */
using MidaVo.Core.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace MidaVo.Core.Repository
{
    public partial class DocumentRepository
    {
        /// <summary>
        /// Reads hascomponents for one non-deleted line; LIMIT 1 means at most one row. The result
        /// stays false when no row matches or the text is not True or False, for example the text
        /// 1.
        /// </summary>
        public static Boolean LineHasComponents(DocumentModel header, int LineNumber)
        {
            Boolean hasComponents = false;

            // The reader is kept in the shared field and passed by ref, so any reader already open
            // in that field is replaced here.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader($@"Select hascomponents FROM DocumentLineTemp WHERE IsDeleted = 0 AND DocNumber='#DOCTMP_{header.DocumentType.DocumentTypeId}_{header.EntityId}_{SharedModel.currentUser.UserID}' and LineNumber={LineNumber} LIMIT 1", ref SharedModel.SkyDBDataReader);

            while (SharedModel.SkyDBDataReader.Read())
            {

                Boolean.TryParse(SharedModel.SkyDBDataReader["hascomponents"].ToString(), out hasComponents);

            }

            // The shared reader is closed and disposed before returning, so later calls can reuse
            // the field.
            SharedModel.SkyDBDataReader.Close();
            SharedModel.SkyDBDataReader.Dispose();

            return hasComponents;
        }
        /// <summary>
        /// Marks deleted every component row (IsComponent = 1) whose CompoundLineNumber matches.
        /// The line itself is not touched. Any exception is swallowed and reported as false, and
        /// zero matching rows still returns true.
        /// </summary>
        public static Boolean DeleteComponentsLine(DocumentModel header, int compoundLineNumber)
        {

            try
            {
                SharedModel.SqlExecuteCommand($@"UPDATE DocumentLineTemp SET IsDeleted=1 WHERE DocNumber='#DOCTMP_{header.DocumentType.DocumentTypeId}_{header.EntityId}_{SharedModel.currentUser.UserID}' and IsComponent = 1 and CompoundLineNumber={compoundLineNumber}");
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Marks deleted the single line with this LineNumber; rows that point to it through
        /// CompoundLineNumber are left alone. Exceptions reach the caller.
        /// </summary>
        public static Boolean DeleteLine(DocumentModel header, int LineNumber)
        {

            try
            {
                SharedModel.SqlExecuteCommand($@"UPDATE DocumentLineTemp SET IsDeleted=1 WHERE DocNumber='#DOCTMP_{header.DocumentType.DocumentTypeId}_{header.EntityId}_{SharedModel.currentUser.UserID}' and LineNumber={LineNumber}");
                return true;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// Works only on header.DocumentLines in memory, not on the database. It walks from the
        /// last index to the first so RemoveAt never shifts an item still to be checked. With three
        /// lines where index 1 is deleted: i=0 checks index 2, i=1 removes index 1, i=2 checks
        /// index 0.
        /// </summary>
        public static Boolean RemoveDeletedLines(DocumentModel header)
        {

            try
            {
                // The count is taken once. This holds because each removal happens only at the
                // index being visited, which is never revisited.
                int numberRows = header.DocumentLines.Count();
                for (int i = 0; i < numberRows; i++)
                {
                    if (header.DocumentLines[numberRows - (i + 1)].IsDeleted)
                        header.DocumentLines.RemoveAt(numberRows - (i + 1));

                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the Observation of one line. The text goes in as a parameter, and a null
        /// observation is stored as an empty string.
        /// </summary>
        public static Boolean UpdateObservationLine(DocumentModel header, DocumentLineModel currentLine)
        {
            try
            {
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand($@"UPDATE DocumentLineTemp SET Observation=@Observation WHERE DocNumber='#DOCTMP_{header.DocumentType.DocumentTypeId}_{header.EntityId}_{SharedModel.currentUser.UserID}' and LineNumber={currentLine.LineNumber}", SharedModel.SkyDBConnection);
                AddTextParameter(SharedModel.SkyDBCommand, "@Observation", currentLine.Observation);
                SharedModel.SkyDBCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// Sets IsDeleted, ATDocStatus and ATDocCodeID on the Document row with this DocumentID.
        /// The boolean becomes the literal 0 or 1 in the SQL text. Any exception is returned as
        /// false.
        /// </summary>
        public static Boolean UpdateATDocCodeID(string DocumentID, string ATDocCodeID, string ATDocStatus, Boolean IsDeleted)
        {
            try
            {
                var nIsDeleted = "0";
                if (IsDeleted) nIsDeleted = "1";

                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand($@"UPDATE Document SET IsDeleted={nIsDeleted}, " +
                    $@"  ATDocStatus =@ATDocStatus, ATDocCodeID=@ATDocCodeID " +
                    $@"WHERE DocumentID=@DocumentID", SharedModel.SkyDBConnection);
                AddTextParameter(SharedModel.SkyDBCommand, "@ATDocStatus", ATDocStatus);
                AddTextParameter(SharedModel.SkyDBCommand, "@ATDocCodeID", ATDocCodeID);
                AddTextParameter(SharedModel.SkyDBCommand, "@DocumentID", DocumentID);
                SharedModel.SkyDBCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets IsDeleted and DocumentStatus, but appends the new observation to the stored one
        /// with ||. For example, the stored text "A" plus "B" becomes "AB". Failures return false.
        /// </summary>
        public static Boolean UpdateDocStatus(string DocumentID, string DocumentStatus, string Observation, Boolean IsDeleted)
        {
            try
            {
                var nIsDeleted = "0";
                if (IsDeleted) nIsDeleted = "1";

                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand($@"UPDATE Document SET IsDeleted={nIsDeleted}, " +
                    $@"  DocumentStatus =@DocumentStatus, Observation=Observation || @Observation " +
                    $@"WHERE DocumentID=@DocumentID", SharedModel.SkyDBConnection);
                AddTextParameter(SharedModel.SkyDBCommand, "@DocumentStatus", DocumentStatus);
                AddTextParameter(SharedModel.SkyDBCommand, "@Observation", Observation);
                AddTextParameter(SharedModel.SkyDBCommand, "@DocumentID", DocumentID);
                SharedModel.SkyDBCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Binds every value as text. A null value becomes "", so a parameter is never sent as a
        /// database null.
        /// </summary>
        private static void AddTextParameter(DbCommand command, string name, string value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? "";
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Always starts line.Components as a new empty list. It then fills the list from
        /// CompoundArticle rows whose CompoundArticleID equals line.ArticleId. On any exception the
        /// line comes back with only the components added before the failure.
        /// </summary>
        public static DocumentLineModel LoadComponents(DocumentLineModel line)
        {
            line.Components = new List<ArticleComponentsModel>();

            try
            {
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("SELECT * FROM CompoundArticle where CompoundArticleID=@CompoundArticleID ", SharedModel.SkyDBConnection);
                AddTextParameter(SharedModel.SkyDBCommand, "@CompoundArticleID", line.ArticleId);
                var reader = SharedModel.SkyDBCommand.ExecuteReader();

                while (reader.Read())
                {
                    // decimal.Parse uses the current culture, and Boolean.Parse needs True or
                    // False text. Any row that fails to parse ends the loop through the catch.
                    line.Components.Add(new ArticleComponentsModel
                    {
                        CompoundArticleID = reader["CompoundArticleID"].ToString(),
                        CompoundQuantity = decimal.Parse(reader["CompoundQuantity"].ToString()),
                        ComponentArticleID = reader["ComponentArticleID"].ToString(),
                        ComponentQuantity = decimal.Parse(reader["ComponentQuantity"].ToString()),
                        ComponentStatus = reader["ComponentStatus"].ToString(),
                        ComponentDiscount01 = decimal.Parse(reader["ComponentDiscount01"].ToString()),
                        ComponentDiscount02 = decimal.Parse(reader["ComponentDiscount02"].ToString()),
                        ComponentDiscount03 = decimal.Parse(reader["ComponentDiscount03"].ToString()),
                        ComponentAllowDeleteLine = Boolean.Parse(reader["ComponentAllowDeleteLine"].ToString())

                    });
                }

                reader.Close();
                reader.Dispose();

                return line;
            }
            catch { return line; }
        }

        /// <summary>
        /// Reads non-deleted lines ordered by linenumber. isTempDoc selects DocumentLineTemp;
        /// otherwise DocumentLine is read. Only article, quantities, price, discounts, dimensions,
        /// lot and serial number are copied. No matches gives an empty list, and exceptions reach
        /// the caller.
        /// </summary>
        public static IList<DocumentLineModel> GetLinesForConvert(bool isTempDoc, string documentID)
        {
            IList<DocumentLineModel> detalhelinhas = new List<DocumentLineModel>();

            if (isTempDoc)
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("SELECT *  FROM DocumentLineTemp where isdeleted=0 and DocumentID= @DocumentID  order by linenumber", SharedModel.SkyDBConnection);
            else
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("SELECT * FROM DocumentLine where isdeleted=0 and DocumentID= @DocumentID  order by linenumber", SharedModel.SkyDBConnection);
            AddTextParameter(SharedModel.SkyDBCommand, "@DocumentID", documentID);
            var reader = SharedModel.SkyDBCommand.ExecuteReader();

            while (reader.Read())
            {
                DocumentLineModel rowconvert = new DocumentLineModel()
                {
                    ArticleId = reader["ArticleID"].ToString(),
                    Quantity = decimal.Parse(reader["Quantity"].ToString()),
                    OfferedQuantity = decimal.Parse(reader["OfferedQuantity"].ToString()),
                    RequestQuantity = decimal.Parse(reader["RequestQuantity"].ToString()),
                    ReturnQuantity = decimal.Parse(reader["ReturnQuantity"].ToString()),
                    UnitPrice = decimal.Parse(reader["UnitPrice"].ToString()),
                    DiscountPercentage1 = decimal.Parse(reader["DiscountPercentage1"].ToString()),
                    DiscountPercentage2 = decimal.Parse(reader["DiscountPercentage2"].ToString()),
                    DiscountPercentage3 = decimal.Parse(reader["DiscountPercentage3"].ToString()),
                    DimensionCollumnId = (reader["DimensionCollumnId"].ToString()),
                    DimensionRowId = reader["DimensionRowId"].ToString(),
                    Lot = reader["Lot"].ToString(),
                    SerialNumber = reader["SerialNumber"].ToString()
                };

                detalhelinhas.Add(rowconvert);

            }

            reader.Close();
            reader.Dispose();
            return detalhelinhas;
        }
        /// <summary>
        /// Returns SQL text, not results. A non-empty LOAD_DOCUMENTS_TO_DELETE_QUERY app parameter
        /// replaces the built-in query. The [#COMPANY#] and [#ENTITY#] placeholders stay in the
        /// text.
        /// </summary>
        public static string GetDocumentsToDelete()
        {
            string sqlRequest ="";

            if(SharedModel.GetAppParameter("LOAD_DOCUMENTS_TO_DELETE_QUERY").StringValue != "")
            {
                sqlRequest = SharedModel.GetAppParameter("LOAD_DOCUMENTS_TO_DELETE_QUERY").StringValue;
            }
            else
            {
                // The first row, with ordem -1 and ID [#CANCEL#], sorts ahead of Document rows
                // (ordem 0) and DocumentAccounting rows (ordem 1). A row qualifies only when it is
                // not deleted, not systemintegrated, has a DocNumber not like '#DOCTMP_%', and its
                // whole-day age is at most 2. For example, a document 2.9 days old truncates to 2
                // and is listed. IDs are pipe-joined as type|id, with |operation type added for
                // accounting rows. UNION also drops duplicate rows.
                sqlRequest = "SELECT '[#CANCEL#]' as ID, ''  as LINE1, '' as LINE2,'CANCELAR DOCUMENTO' as LIST_NAME, '<<<< CANCELAR >>>>' as CANCEL_LBL, -1 as ordem " +
                                "UNION " +
                                "SELECT DocTypeID || '|' || DocumentID as ID , [DocTypeDescription] ||' ' || DocumentID as LINE1 , 'de ' || strftime('%Y-%m-%d', documentdate)  as LINE2 ,'' as LIST_NAME, '' as CANCEL_LBL,  0 as ordem " +
                                    "FROM Document " +
                                    "where  CompanyID='[#COMPANY#]' and entityID='[#ENTITY#]' and IsDeleted=0 and cast(julianday() - julianday(documentdate) as int) <=2 " +
                                    "and DocNumber not like '#DOCTMP_%' and systemintegrated = 0 " +
                                    "union " +
                                "SELECT DocumentTypeId || '|' || DocumentID || '|' || DocumentTypeOperationType as ID ,DocumentTypeDescription ||' ' || DocumentID as LINE1,'de ' ||strftime('%Y-%m-%d', documentdate)  as LINE2 ,'' as LIST_NAME, '' as CANCEL_LBL, 1 as ordem  " +
                                    "FROM DocumentAccounting " +
                                    "where CompanyID='[#COMPANY#]' and entityID='[#ENTITY#]' and  IsDeleted=0 and cast(julianday() - julianday(documentdate) as int)<=2 " +
                                    "and DocumentNumber not like '#DOCTMP_%' and systemintegrated = 0 order by ordem ";
            }
            return sqlRequest;
        }
    }
}
