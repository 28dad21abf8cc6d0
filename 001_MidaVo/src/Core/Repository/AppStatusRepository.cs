/*
 * Writes one AppStatusHistory row per call, stamping the given action and update type with the
 * shared application versions, the current time and the current user's ID.
 */
using System;
using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
    /// <summary>
    /// The application's status: the history of the updates installed.
    /// </summary>
    public static class AppStatusRepository
    {
        /// <summary>
        /// Records an update with the application and data versions it left installed.
        /// </summary>
        public static void UpdateHistory(string action, string updateType)
        {
            // Replaces the shared SharedModel.SkyDBCommand, so any command another caller built
            // there is lost. The parameters below are added to this new command through the ref
            // argument.
            SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("INSERT INTO AppStatusHistory (Action, UpdateType, AppVersion, AppUpdateVersion, CreationDate, CreationUser) VALUES (@Action, @UpdateType, @AppVersion, @AppUpdateVersion, @CreationDate, @CreationUser)");
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Action", action);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UpdateType", updateType);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@AppVersion", SharedModel.appVersion);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@AppUpdateVersion", SharedModel.appUpdateVersion);
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CreationDate", DateTime.Now);
            // A null SharedModel.currentUser throws here, before the insert runs.
            SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CreationUser", SharedModel.currentUser.UserID);
            SharedModel.SqlExecuteCommand(SharedModel.SkyDBCommand);
        }
    }
}
