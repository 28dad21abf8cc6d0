/*
 * Writes document headers to the database and recomputes document totals from their lines.
 * CreateNewHeader inserts a provisional header through the shared command and connection held on
 * SharedModel. It fills each parameter through AddParameter and reports any failure as false
 * instead of throwing. CalculateTotalValues walks the header's live lines, recalculates each one
 * and passes it to AddLine with edit mode switched on, so grouping by article follows the document
 * type.
 */
using System;
using System.Data;
using System.Linq;
using MidaVo.Core.Model;
using MidaVo.Core.Helpers;

namespace MidaVo.Core.Repository
{
    public partial class DocumentRepository
    {
        /// <summary>
        ///  Metodo que cria um novo cabeçalho de documento
        /// </summary>
        /// <returns></returns>
        public static bool CreateNewHeader(DocumentModel header)
        {
            try
            {
                // The row is always inserted with status TMP, and this command replaces whatever
                // SharedModel.SkyDBCommand held before.
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("INSERT INTO Document (CompanyID,DocNumber,DocumentID,DocTypeId,EntityID, EntityName,EntityFiscalNumber,EntityCountryID, DocTypeDescription,DocTypeOperationType,Observation,CreationUser,UpdateUser,UserID,DocumentStatus, rowGUID) VALUES (@CompanyID, @DocNumber, @DocumentID, @DocTypeId, @EntityID, @EntityName, @EntityFiscalNumber, @EntityCountryID, @DocTypeDescription, @DocTypeOperationType, @Observation, @CreationUser, @UpdateUser, @UserID, 'TMP', @rowGUID)", SharedModel.SkyDBConnection, null);

                AddParameter(SharedModel.SkyDBCommand, "@CompanyID", SharedModel.currentCompany.CompanyID);
                // Builds a temporary number from document type, entity and current user: type 5,
                // entity 12 and user 3 give #DOCTMP_5_12_3, so the same three values give the same
                // number on every call.
                AddParameter(SharedModel.SkyDBCommand, "@DocNumber", "#DOCTMP_" + header.DocumentType.DocumentTypeId + "_" + header.EntityId + "_" + SharedModel.currentUser.UserID);
                AddParameter(SharedModel.SkyDBCommand, "@DocumentID", header.DocumentID.ToString());
                AddParameter(SharedModel.SkyDBCommand, "@DocTypeId", header.DocumentType.DocumentTypeId);
                AddParameter(SharedModel.SkyDBCommand, "@EntityID", header.EntityId);
                AddParameter(SharedModel.SkyDBCommand, "@EntityName", header.EntityName);
                AddParameter(SharedModel.SkyDBCommand, "@EntityFiscalNumber", header.EntityFiscalNumber);
                AddParameter(SharedModel.SkyDBCommand, "@EntityCountryID", header.EntityCountryID);
                AddParameter(SharedModel.SkyDBCommand, "@DocTypeDescription", header.DocumentType.Description);
                AddParameter(SharedModel.SkyDBCommand, "@DocTypeOperationType", header.DocumentType.OperationType);
                AddParameter(SharedModel.SkyDBCommand, "@Observation", header.Observation);
                AddParameter(SharedModel.SkyDBCommand, "@CreationUser", SharedModel.currentUser.UserID);
                AddParameter(SharedModel.SkyDBCommand, "@UpdateUser", SharedModel.currentUser.UserID);
                AddParameter(SharedModel.SkyDBCommand, "@UserID", SharedModel.currentUser.UserID);
                // A fresh GUID on each call keeps rowGUID distinct even when the temporary
                // DocNumber repeats.
                AddParameter(SharedModel.SkyDBCommand, "@rowGUID", Guid.NewGuid().ToString());
                
                SharedModel.SkyDBCommand.ExecuteNonQuery();

                return true;
            }
            catch
            {

                // Any exception is swallowed and reported only as false, including a failed insert
                // or a null DocumentType, currentCompany or currentUser.
                return false;
            }
        }

        private static void AddParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // Every value is sent as a string, and Convert.ToString turns null into an empty
            // string, so missing fields are stored as empty text rather than database null.
            parameter.Value = Convert.ToString(value) ?? string.Empty;
            command.Parameters.Add(parameter);
        }


        /// <summary>
        /// Atualiza os valores do documento (face ás linhas)
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        public static bool CalculateTotalValues(DocumentModel header)
        {
            // Lines flagged IsDeleted are skipped, so they are neither recalculated nor passed to
            // AddLine.
            foreach (DocumentLineModel line in header.DocumentLines.Where(w => w.IsDeleted == false))
            {
                // Logging runs only when FullLogRegister is set, recording each line before and
                // after it is processed.
                if (SharedModel.FullLogRegister) GeneralHelpers.SaveToLog("CalculateTotalValues: "+ line.ToString(), "DocumentRepository", true);

                line.CalculateValues();

                // EditMode is raised only around the AddLine call and lowered afterwards, so each
                // line leaves this loop out of edit mode.
                line.EditMode = true;

                if (SharedModel.FullLogRegister) GeneralHelpers.SaveToLog("CalculateTotalValues AddLine: " + line.ToString(), "DocumentRepository", true);

                //verifica se tem de ser realizado agrupamento
                AddLine(header, line, true, header.DocumentType.GroupLinesByArticle, true, decimal.Zero, true);
               
                line.EditMode = false;

                if (SharedModel.FullLogRegister) GeneralHelpers.SaveToLog("CalculateTotalValues AddLine End: " + line.ToString(), "DocumentRepository", true);
            }

            if (SharedModel.FullLogRegister) GeneralHelpers.SaveToLog("CalculateTotalValues OK", "DocumentRepository", true);

            // Always returns true, because errors from CalculateValues or AddLine are not caught
            // here and reach the caller as exceptions.
            return true;
        }
    }
}
