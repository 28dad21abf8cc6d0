using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using MidaVo.Droid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MidaVo.Tests
{
    /// <summary>
    /// The app as Android runs it, once per test process: a fresh data folder ($HOME, set by
    /// test.runsettings), the Application start through the host, and SQL on the app's database
    /// for the data a test writes.
    /// </summary>
    public static class App
    {
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly DroidHost.Host Host;

        static App()
        {
            foreach (var file in Directory.GetFiles(Home)) File.Delete(file);
            foreach (var dir in Directory.GetDirectories(Home)) Directory.Delete(dir, true);
            Host = DroidHost.Host.Start(typeof(MainApplication).Assembly);
        }

        public static string AppAssembly => new Uri(typeof(MainApplication).Assembly.CodeBase).LocalPath;
        public static string AppDirectory => Path.GetDirectoryName(AppAssembly);
        public static string Database => Path.Combine(Home, "MidaVo.db");

        /// <summary>Runs SQL on the app's database (or another); values are given as @p0, @p1, ...</summary>
        public static void Sql(string sql, params object[] values) { SqlOn(Database, sql, values); }

        public static object Scalar(string sql, params object[] values) => SqlOn(Database, sql, values, true);

        public static object SqlOn(string database, string sql, object[] values, bool scalar = false)
        {
            _ = Host;
            // The app's own database is written through the app's connection, as its screens do.
            bool own = database == Database && MidaVo.Core.Model.SharedModel.openConn();
            var connection = own ? MidaVo.Core.Model.SharedModel.SkyDBConnection : new SqliteConnection("Data Source=" + database);
            try
            {
                if (!own) connection.Open();
                using (var command = new SqliteCommand(sql, connection))
                {
                    for (int i = 0; i < values.Length; i++) command.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
                    if (scalar) return command.ExecuteScalar();
                    command.ExecuteNonQuery();
                    return null;
                }
            }
            finally
            {
                if (!own) connection.Dispose();
            }
        }

        /// <summary>Runs the host program as a user does: mono DroidHost.exe app steps..., in home.</summary>
        public static string RunHost(string home, params string[] steps)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDirectory, "DroidHost.exe") + "\" \"" + AppAssembly + "\" "
                + string.Join(" ", steps.Select(s => "\"" + s + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["HOME"] = home;
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
