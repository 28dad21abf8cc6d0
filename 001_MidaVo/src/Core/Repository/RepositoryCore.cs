/*
 * Hands out SQLite connections to database files in the user's documents folder. One overload
 * copies a bundled database stream into place on first use. The other picks the file named by
 * SharedModel.currentDB and can first switch the native SQLite library into serialized threading
 * mode.
 */
using Mono.Data.Sqlite;
using MidaVo.Core.Model;
using System;
using System.Runtime.InteropServices;

namespace MidaVo.Core.Repository
{
    public class RepositoryCore
    {
        static string db_name = "MidaVoDB.db";

		[DllImport("libsqlite.so", EntryPoint = "sqlite3_shutdown")]
		internal static extern int sqlite3_shutdown();

        [DllImport("libsqlite.so", EntryPoint = "sqlite3_initialize")]
        internal static extern int sqlite3_initialize();

		/// <summary>
		/// The stream is copied only when MidaVoDB.db is absent, so later calls ignore it; the
		/// returned connection is not opened.
		/// </summary>
		public static SqliteConnection GetConnection(System.IO.Stream dataBase)
		{
			string dbPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), db_name);
			if (System.IO.File.Exists(dbPath) == false)
			{
				CreateDatabase(dbPath, dataBase);
			}
			return new SqliteConnection("Data Source=" + dbPath);
		}

		public static SqliteConnection GetConnection(bool forceToInitiateDatabase = false)
		{
			try
			{
				if (SharedModel.currentDB == null)
				{
					try
					{
						// SQLite accepts configuration changes only while the library is shut
						// down, hence shutdown, set serialized mode, then initialize. Failures
						// here, such as the native library not loading, are swallowed.
						sqlite3_shutdown();
						SqliteConnection.SetConfig(SQLiteConfig.Serialized);
						sqlite3_initialize();
					}
					catch (Exception ex)
					{}
					// With no current database, this returns a connection without a data source.
					return new SqliteConnection();
				}
				else
				{
					if (forceToInitiateDatabase)
					{
						sqlite3_shutdown();
						SqliteConnection.SetConfig(SQLiteConfig.Serialized);
						sqlite3_initialize();
					}
					return new SqliteConnection("Data Source=" + System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), SharedModel.currentDB + ".db"));
				}
			}
			catch (Exception ex)
			{
				return new SqliteConnection("Data Source=" + System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), SharedModel.currentDB + ".db"));
			}
		}

		/// <summary>
		/// CreateFile leaves an empty file at the path, and then the whole script runs as a single
		/// non-query command.
		/// </summary>
		public static void CreateDatabase(string script)
		{
			string pathToDatabase = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MidaVo.db");

			SqliteConnection.CreateFile(pathToDatabase);
			var connection = new SqliteConnection("Data Source=" + pathToDatabase);
			connection.Open();
			using (var command = connection.CreateCommand())
			{
				command.CommandText = script;
				command.ExecuteNonQuery();
			}
		}

		private static void CreateDatabase(string dbPath, System.IO.Stream dataBase)
		{
			System.IO.FileStream outputStream = null;
			outputStream = System.IO.File.Open(dbPath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
			byte[] buffer = new byte[1024];
			int length;
			// Copies in 1024-byte chunks until Read returns 0. Both streams are closed afterwards,
			// so the caller's stream cannot be reused.
			while ((length = dataBase.Read(buffer, 0, buffer.Length)) > 0)
			{
				outputStream.Write(buffer, 0, length);
			}
			outputStream.Flush();
			outputStream.Close();
			dataBase.Close();
		}
	}
}
