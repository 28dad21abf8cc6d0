/*
 * Opens an SQLite connection built from the given database stream and returns a list of
 * GenericItemModel items, which stays empty in every path shown.
 */
using Mono.Data.Sqlite;
using MidaVo.Core.Model;
using System;
using System.Collections.Generic;
using System.IO;

namespace MidaVo.Core.Repository
{
    public class LoginRepository
    {

        public static IList<GenericItemModel> ValidateLogin(string username, string passwords, Stream dataBase)
        {
            SqliteConnection databaseConnection;
            IList<GenericItemModel> returnValue = new List<GenericItemModel>();

            try
            {

                using (databaseConnection = new SqliteConnection(RepositoryCore.GetConnection(dataBase)))
                {
                    databaseConnection.Open();
                    using (var command = databaseConnection.CreateCommand())
                    {
                        databaseConnection.Close();
                    }

                    return returnValue;
                }
            }

            catch (Exception)
            {
                // Any exception, such as failing to open the connection, is swallowed and returned
                // as an empty list, so callers cannot tell an error from an empty result.
                return new List<GenericItemModel>();
            }

        }


    }
}
