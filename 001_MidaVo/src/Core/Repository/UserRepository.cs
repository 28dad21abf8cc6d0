/*
 * Reads and writes rows of the Users table for the current company through the reader, command and
 * connection shared on SharedModel. GetUsers turns the company's users into list items, and
 * GetUser refreshes the shared current user object from one row. SaveUser updates an existing row
 * without ever inserting. SaveUserPassword encrypts a password before handing the user to
 * SaveUser, and SaveInitialUser rewrites UserID and then reloads through GetUser.
 */
using System;
using System.Collections.Generic;

using MidaVo.Core.Model;
using MidaVo.Core.Helpers;
using System.Data.Common;

namespace MidaVo.Core.Repository
{
	public class UserRepository
	{
		/// <summary>
		/// Each user becomes an item built with menuID, with UserName as the top text and
		/// CompleteName as the lower text; a company with no users gives an empty list.
		/// </summary>
		public static IList<GenericItemModel> GetUsers(string menuID)
		{
			var val = SharedModel.currentCompany.CompanyID;

				SharedModel.SkyDBDataReader = SharedModel.SqlReader(
					"SELECT UserID, UserName, CompleteName FROM Users WHERE CompanyID='" + (val ?? "").Replace("'", "''") + "'",
					ref SharedModel.SkyDBDataReader);



			IList<GenericItemModel> list = new List<GenericItemModel>();

			while (SharedModel.SkyDBDataReader.Read())
			{
				list.Add(new GenericItemModel(menuID)
				{
					ID = SharedModel.SkyDBDataReader["UserID"].ToString(),
					TextTop = SharedModel.SkyDBDataReader["UserName"].ToString(),
					TextDown = SharedModel.SkyDBDataReader["CompleteName"].ToString()
				});
			}
			SharedModel.SkyDBDataReaderClose();
			return list;
		}

		public static UserModel GetUser (string userID)
		{

			// When SharedModel.currentUser can be read, that same object is filled and returned,
			// so fields not reloaded below keep their earlier values. With no matching row it is
			// returned unchanged.
			UserModel user = null;

			try {
				user = SharedModel.currentUser;
			} catch {
				user = new UserModel ();
			}

			// Tries to add the NotificationsToken column on every call; any failure is ignored so
			// the read below still goes ahead.
			try
			{
				SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand(
					"ALTER TABLE users ADD NotificationsToken text not null default ''",
					SharedModel.SkyDBConnection);

				SharedModel.SqlExecuteCommand(SharedModel.SkyDBCommand, true, false);
			}
			catch (Exception)
			{
			}

			SharedModel.SkyDBDataReader = SharedModel.SqlReader (
				"SELECT * FROM Users WHERE UserID='" + (userID ?? "").Replace ("'", "''") + "' and CompanyID='" + (SharedModel.currentCompany.CompanyID ?? "").Replace ("'", "''") + "'", ref SharedModel.SkyDBDataReader);
			if (SharedModel.SkyDBDataReader.Read ()) {
				user.CompanyID = SharedModel.SkyDBDataReader ["CompanyID"].ToString ();
				user.UserID = SharedModel.SkyDBDataReader ["userID"].ToString ();
				user.UserName = SharedModel.SkyDBDataReader ["userName"].ToString ();
				user.CompleteName = SharedModel.SkyDBDataReader ["CompleteName"].ToString ();
				user.Password = SharedModel.SkyDBDataReader ["Password"].ToString ();
				user.LicenceKey = SharedModel.SkyDBDataReader ["LicenceKey"].ToString ();
				user.DefaultLanguage = SharedModel.SkyDBDataReader ["DefaultLanguage"].ToString ();
				user.DefaultVehiclePlateNumber = SharedModel.SkyDBDataReader ["DefaultVehiclePlateNumber"].ToString ();
				user.ProfileID = SharedModel.SkyDBDataReader ["ProfileID"].ToString ();
				user.IsBackOfficeUser = Boolean.Parse (SharedModel.SkyDBDataReader ["IsBackOfficeUser"].ToString ());
				user.IsAdminUser = Boolean.Parse (SharedModel.SkyDBDataReader ["IsAdminUser"].ToString ());
				user.ContactMobilePhone = SharedModel.SkyDBDataReader ["ContactMobilePhone"].ToString ();
				user.TerminalID = SharedModel.SkyDBDataReader ["TerminalID"].ToString ();
				user.DefaultWarehouseID = SharedModel.SkyDBDataReader ["DefaultWarehouseID"].ToString ();
				// These columns are read inside try blocks so a row without them still loads:
				// AllowedDocumentTypes falls back to * and ContactEmail to an empty string.
				try {
					user.AllowedDocumentTypes = SharedModel.SkyDBDataReader ["AllowedDocumentTypes"].ToString ();
				} catch (Exception) {
					user.AllowedDocumentTypes = "*";
				}
				try {
					user.ContactEmail = SharedModel.SkyDBDataReader ["ContactEmail"].ToString ();
				} catch (Exception) {
					user.ContactEmail = "";
				}

				if (user.DefaultWarehouseID == "") {
					user.DefaultWarehouseID = "VIATURA";					
				}
				
				// If NotificationsToken or HeadWarehouseID can't be read, the user keeps whatever
				// value it already held. ExternalCode differs: it resets to an empty string.
				try
				{
					user.NotificationsToken = SharedModel.SkyDBDataReader["NotificationsToken"].ToString();
				}
				catch { }

				try
				{
					user.HeadWarehouseID = SharedModel.SkyDBDataReader["HeadWarehouseID"].ToString();
				}
				catch{}

				try
				{
					user.ExternalCode = SharedModel.SkyDBDataReader["ExternalCode"].ToString();
				}
				catch(Exception ){
					user.ExternalCode = "";
				}
			}
			SharedModel.SkyDBDataReaderClose ();

			return user;
		}

		/// <summary>
		/// Only updates, never inserts, and returns null when no row matches UserID and CompanyID;
		/// otherwise it returns the same user object. UpdateUser is recorded as the user's own ID,
		/// and the NotificationsToken column written here is the one GetUser tries to add.
		/// </summary>
		public static UserModel SaveUser(UserModel user)
		{
			try
			{
				SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("UPDATE users SET NotificationsToken=@NotificationsToken," +
				"UserName=@UserName, " +
				" CompleteName=@CompleteName, " +
				" Password=@Password, " +
				" DefaultVehiclePlateNumber=@DefaultVehiclePlateNumber, " +
				" DefaultLanguage=@DefaultLanguage, " +
				" LicenceKey=@LicenceKey, " +
				" ProfileID=@ProfileID, " +
				" IsBackOfficeUser=@IsBackOfficeUser, " +
				" IsAdminUser=@IsAdminUser, " +
				" UpdateDate=@UpdateDate, " +
				" UpdateUser=@UpdateUser, " +
				" ContactMobilePhone=@ContactMobilePhone WHERE UserID=@UserID and CompanyID=@CompanyID", SharedModel.SkyDBConnection);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UserName", user.UserName);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CompleteName", user.CompleteName);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@Password", user.Password);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DefaultVehiclePlateNumber", user.DefaultVehiclePlateNumber);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@DefaultLanguage", user.DefaultLanguage);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@LicenceKey", user.LicenceKey);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ProfileID", user.ProfileID);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@IsBackOfficeUser", user.IsBackOfficeUser);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@IsAdminUser", user.IsAdminUser);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@ContactMobilePhone", user.ContactMobilePhone);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UserID", user.UserID);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@CompanyID", user.CompanyID);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UpdateDate", DateTime.Now);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UpdateUser", user.UserID);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@NotificationsToken", user.NotificationsToken);

				if (SharedModel.SqlExecuteCommand(SharedModel.SkyDBCommand) == 0)
				{
					return null;
				}

				return user;

			}
			catch (Exception ex)
			{
				SharedModel.SkyDBDataReaderClose ();
				throw new Exception(ex.Message);
			}

		}

		/// <summary>
		/// The encrypted form replaces user.Password before the save, so the caller's object holds
		/// it even if saving fails. The returned value is that encrypted string, not the plain
		/// password.
		/// </summary>
		public static string SaveUserPassword(UserModel user,String password){

			user.Password = Security.getEncriptedString (password, "ENCRYPTION_KEY_PLACEHOLDER");
			return SaveUser (user).Password;

		}


		public static UserModel SaveInitialUser(string userID)
		{
			try
			{
				// The UPDATE has no WHERE clause, so userID is written to every row of users. Zero
				// affected rows returns null; otherwise the user is reloaded through GetUser with
				// its company filter.
				SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("UPDATE users SET  UserID=@UserID", SharedModel.SkyDBConnection);
				SharedModel.AddSkyDBParameter(ref SharedModel.SkyDBCommand, "@UserID", userID);


				if (SharedModel.SqlExecuteCommand(SharedModel.SkyDBCommand) == 0)
				{
					return null;
				}

				return GetUser(userID);

			}
			catch (Exception ex)
			{
				SharedModel.SkyDBDataReaderClose();
				throw new Exception(ex.Message);
			}

		}
	}
}
