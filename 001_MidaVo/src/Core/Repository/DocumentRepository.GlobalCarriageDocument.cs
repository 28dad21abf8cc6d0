/*
 * Creates a numbered global carriage document in three steps. It loads the document type and its
 * numbering series, then asks NumberingCountersRepository for the next number for the current
 * company, user, terminal and time. It then inserts the Document row and passes the series back to
 * UpdateCounter. The new document carries the header's entity and vehicle but none of its lines or
 * totals.
 */
using System;
using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
    public partial class DocumentRepository
    {
        /// <summary>
        /// Creates the global carriage (transport) document of the given type for the header:
        /// numbered from the type's series and stored as a Document row with the header's entity
        /// and vehicle. Returns "DocumentID|DocNumber".
        /// </summary>
        public static string GenerateNewGlobalCarriageDocument(DocumentModel header, string documentTypeId)
        {
            DocumentTypeModel docType = DocumentTypeRepository.LoadDocumentType(documentTypeId);
            NumberingSeriesModel serie = NumberingSeriesRepository.LoadNumberingSerie(docType.NumberSerieID);
            // The returned counter is stored on the series itself. The LastGeneratedID and
            // LastGeneratedSerie read below, and the series given to UpdateCounter, all come from
            // this call.
            serie.NumberingCounter = NumberingCountersRepository.GetNextNumber(SharedModel.currentCompany.CompanyID, SharedModel.currentUser.UserID, documentTypeId, SharedModel.currentTerminal.TerminalID, DateTime.Now, serie);

            string documentID = Guid.NewGuid().ToString();
            // CreationUser, UpdateUser and UserID are all bound to the single @UserID parameter,
            // and rowGUID is a second fresh GUID, separate from DocumentID.
            SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("INSERT INTO Document (CompanyID, DocumentID, DocTypeId, DocNumber, DocSerie, DocTypeDescription, DocTypeOperationType, EntityID, EntityName, EntityFiscalNumber, VehiclePlateNumber, DocumentDate, CreationUser, UpdateUser, UserID, rowGUID) VALUES (@CompanyID, @DocumentID, @DocTypeId, @DocNumber, @DocSerie, @DocTypeDescription, @DocTypeOperationType, @EntityID, @EntityName, @EntityFiscalNumber, @VehiclePlateNumber, @DocumentDate, @UserID, @UserID, @UserID, @rowGUID)");
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CompanyID", SharedModel.currentCompany.CompanyID);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocumentID", documentID);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocTypeId", documentTypeId);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocNumber", serie.NumberingCounter.LastGeneratedID);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocSerie", serie.NumberingCounter.LastGeneratedSerie);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocTypeDescription", docType.Description);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocTypeOperationType", docType.OperationType);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@EntityID", header.EntityId);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@EntityName", header.EntityName);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@EntityFiscalNumber", header.EntityFiscalNumber);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@VehiclePlateNumber", header.VehiclePlateNumber);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DocumentDate", DateTime.Now);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UserID", SharedModel.currentUser.UserID);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@rowGUID", Guid.NewGuid().ToString());
            // Runs on the shared command directly. If it throws, UpdateCounter is never reached
            // and no ID is returned.
            SharedModel.SkyDBCommand.ExecuteNonQuery();

            NumberingCountersRepository.UpdateCounter(serie, ref SharedModel.SkyDBCommand);

            // Example: a documentID "A" and a generated number "B" return "A|B". The ID is a GUID
            // string and so holds no '|'.
            return documentID + "|" + serie.NumberingCounter.LastGeneratedID;
        }
    }
}
