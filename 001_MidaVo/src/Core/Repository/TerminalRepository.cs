/*
 * Loads and stores terminal records in the Terminal table for the current company, using the
 * connection, reader and command fields shared on SharedModel. GetTerminal fills the shared
 * current terminal object in place from the matching row. SaveTerminal writes a terminal by trying
 * an UPDATE first and falling back to an INSERT. SetTerminal only derives an identity from the
 * machine's host name.
 */
using System;

using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
	public class TerminalRepository
	{
		/// <summary>
		/// Names the terminal after the local host name and copies that name into Description;
		/// nothing is written to the database here.
		/// </summary>
		public string SetTerminal (TerminalModel terminal)
		{
			terminal.TerminalID = System.Net.Dns.GetHostName ();
			terminal.Description = terminal.TerminalID;

			return terminal.TerminalID;
		}

		public static TerminalModel GetTerminal (string terminalID)
		{
			// When SharedModel.currentTerminal can be read, the returned object is that same
			// instance, so loaded values overwrite the shared current terminal. With no matching
			// row it comes back unchanged.
			TerminalModel terminal = null;

			try {
				terminal = SharedModel.currentTerminal;
			} catch {
				terminal = new TerminalModel ();
			}

			var val = SharedModel.currentCompany.CompanyID;

			SharedModel.SkyDBDataReader = SharedModel.SqlReader ("SELECT * FROM Terminal WHERE TerminalID='" + (terminalID ?? "").Replace ("'", "''") + "' and CompanyID='" + (val ?? "").Replace ("'", "''") + "'", ref SharedModel.SkyDBDataReader);
			if (SharedModel.SkyDBDataReader.Read ()) {
				terminal.CompanyID = SharedModel.SkyDBDataReader ["CompanyID"].ToString ();
				terminal.TerminalID = SharedModel.SkyDBDataReader ["TerminalID"].ToString ();
				terminal.HardwareID = SharedModel.SkyDBDataReader ["HardwareID"].ToString ();
				terminal.Description = SharedModel.SkyDBDataReader ["Description"].ToString ();
				terminal.LicenceKey = SharedModel.SkyDBDataReader ["LicenceKey"].ToString ();
				// Boolean.Parse accepts only True or False text (any case), so any other stored
				// form throws.
				terminal.IsActive = Boolean.Parse (SharedModel.SkyDBDataReader ["IsActive"].ToString ());
			}
			SharedModel.SkyDBDataReaderClose ();
			return terminal;
		}

		public bool SaveTerminal (TerminalModel terminal)
		{
			try {

				var CompanyID = terminal.CompanyID;
				var TerminalID = terminal.TerminalID;
				var HardwareID = terminal.HardwareID;
				var Description = terminal.Description;
				var LicenceKey = terminal.LicenceKey;
				var IsActive = terminal.IsActive;
				var UpdateDate = DateTime.Now;
				var User = SharedModel.currentUser.UserID;
				;

				SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand ("UPDATE Terminal SET " +
				" TerminalID=@TerminalID, " +
				" HardwareID=@HardwareID, " +
				" Description=@Description, " +
				" LicenceKey=@LicenceKey, " +
				" IsActive=@IsActive, " +
				" UpdateDate=@UpdateDate, UpdateUser=@User " +
				" WHERE TerminalID=@TerminalID and CompanyID=@CompanyID", SharedModel.SkyDBConnection);

				SharedModel.AddSkyDBParameter (ref SharedModel.SkyDBCommand, "@CompanyID", CompanyID);
				SharedModel.AddSkyDBParameter (ref SharedModel.SkyDBCommand, "@TerminalID", TerminalID);
				SharedModel.AddSkyDBParameter (ref SharedModel.SkyDBCommand, "@HardwareID", HardwareID);
				SharedModel.AddSkyDBParameter (ref SharedModel.SkyDBCommand, "@Description", Description);
				SharedModel.AddSkyDBParameter (ref SharedModel.SkyDBCommand, "@LicenceKey", LicenceKey);
				SharedModel.AddSkyDBParameter (ref SharedModel.SkyDBCommand, "@IsActive", IsActive);
				SharedModel.AddSkyDBParameter (ref SharedModel.SkyDBCommand, "@UpdateDate", UpdateDate);
				SharedModel.AddSkyDBParameter (ref SharedModel.SkyDBCommand, "@User", User);


				// Zero affected rows means no row with this TerminalID exists for the company. The
				// same command and its parameters are then reused for an INSERT, where @UpdateDate
				// and @User also fill the creation columns.
				if (SharedModel.SqlExecuteCommand (SharedModel.SkyDBCommand) <= 0) {
					SharedModel.SkyDBCommand.CommandText = "INSERT INTO Terminal " +
					"(CompanyID,TerminalID,HardwareID,Description,LicenceKey,IsActive,CreationDate,CreationUser,UpdateDate,UpdateUser) " +
					"VALUES (@CompanyID,@TerminalID,@HardwareID,@Description,@LicenceKey,@IsActive,@UpdateDate,@User,@UpdateDate,@User)";
					SharedModel.SqlExecuteCommand (SharedModel.SkyDBCommand);
				}

				return true;

			} catch (Exception ex) {
				// Closes the shared reader before rethrowing, keeping only the exception message.
				SharedModel.SkyDBDataReaderClose ();
				throw new Exception (ex.Message);
			}

		}

	}
}
