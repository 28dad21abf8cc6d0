/*
 * Reads and writes rows of the ForumMsg table through the command and reader kept in SharedModel's
 * static fields, so each call replaces whatever command was there before. LoadMsg turns one row
 * into a ForumMsgModel. AddNewMsg writes one row for one recipient, stamping the current company,
 * the current user as sender and the local time.
 */
using System;
using System.Collections.Generic;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;

namespace MidaVo.Droid.Core.Repository
{
    /// <summary>
    /// Forum messages: one ForumMsg row per recipient, sent by the current user.
    /// </summary>
    public static class ForumMsgRepository
    {
        public static ForumMsgModel LoadMsg(Guid msgID)
        {
            // MsgID is set before the query, so when no row matches, the caller still gets a model
            // that carries the requested id and nothing else.
            var msg = new ForumMsgModel { MsgID = msgID };
            SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("SELECT * FROM ForumMsg WHERE MsgID = @MsgID");
            // The id is bound in its string form, the same form AddNewMsg stores.
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@MsgID", msgID.ToString());
            SharedModel.SkyDBDataReader = SharedModel.SkyDBCommand.ExecuteReader();
            // If several rows share this MsgID, only the first one is read.
            if (SharedModel.SkyDBDataReader.Read())
            {
                // A NULL parent becomes Guid.Empty rather than an exception.
                msg.ParentMsgID = SharedModel.SkyDBDataReader["ParentMsgID"] is DBNull ? Guid.Empty : Guid.Parse(SharedModel.SkyDBDataReader["ParentMsgID"].ToString());
                msg.Subject = SharedModel.SkyDBDataReader["Subject"].ToString();
                msg.Description = SharedModel.SkyDBDataReader["Description"].ToString();
                msg.FromUserID = SharedModel.SkyDBDataReader["FromUserID"].ToString();
                // The list holds only the recipient of the row that was read.
                msg.ToUserID = new List<string> { SharedModel.SkyDBDataReader["ToUserID"].ToString() };
            }
            // The shared reader is closed on both paths, whether a row was found or not.
            SharedModel.SkyDBDataReaderClose();
            return msg;
        }

        /// <summary>
        /// Stores the message for one recipient; false when it could not be stored.
        /// </summary>
        public static bool AddNewMsg(ForumMsgModel msg, string toUserID)
        {
            try
            {
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("INSERT INTO ForumMsg (MsgID, ParentMsgID, CompanyID, FromUserID, ToUserID, Subject, Description, CreationDate) VALUES (@MsgID, @ParentMsgID, @CompanyID, @FromUserID, @ToUserID, @Subject, @Description, @CreationDate)");
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@MsgID", msg.MsgID.ToString());
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ParentMsgID", msg.ParentMsgID.ToString());
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CompanyID", SharedModel.currentCompany.CompanyID);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@FromUserID", SharedModel.currentUser.UserID);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ToUserID", toUserID);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Subject", msg.Subject);
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Description", msg.Description);
                // This is the device's local time, not UTC.
                SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CreationDate", DateTime.Now);
                // The call succeeds only when exactly one row is affected; any other count returns
                // false.
                return SharedModel.SqlExecuteCommand(SharedModel.SkyDBCommand) == 1;
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name and swallowed, so callers see
                // only false.
                GeneralHelpers.SaveToLog(ex.Message, "AddNewMsg", true);
                return false;
            }
        }
    }
}
