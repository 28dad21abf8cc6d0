/*
 * Tests the web updates screen against a local update site. UpdateSite starts python3's
 * http.server and pyftpdlib on free loopback ports, both over one temp folder whose Android
 * subfolder holds the update lists and zips. Each test starts GetWebUpdatesView through App.Host
 * and seeds AppStatusHistory and session parameters. Synchronize clicks the button and waits for
 * the dialogs to close. The asserts then read the history rows, the zips unpacked into App.Home,
 * the files left on the site and the screen labels. Version ordering is also tested directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Droid.Screens.Communication;
using MidaVo.Droid.Screens.Main;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>The update site: a folder served over HTTP and FTP on this machine (Debian's python3).</summary>
    public sealed class UpdateSite : IDisposable
    {
        /// <summary>
        /// Unique per site. Put and PutZip write under its Android subfolder, which holds STANDARD,
        /// company and company/user levels.
        /// </summary>
        public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MidaVo.Site." + Guid.NewGuid())).FullName;
        readonly Process http, ftp;

        public UpdateSite()
        {
            // Each port is taken by binding to port 0 and reading the port the system assigned.
            int httpPort = FreePort(), ftpPort = FreePort();
            string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
            http = Start(python, "-m http.server --bind 127.0.0.1 --directory \"" + Folder + "\" " + httpPort, httpPort);
            // The FTP server logs in with the app's own FTP username and password constants, and
            // -w grants write access. The chain test expects the app to leave UPDATE_LIST_*.txt in
            // place of UPDATE_LIST.txt on the site.
            ftp = Start(python, "-m pyftpdlib -i 127.0.0.1 -p " + ftpPort + " -d \"" + Folder + "\" -u " + SharedModel.WEBUPDATES_FTP_USERNAME + " -P " + SharedModel.WEBUPDATES_FTP_PASSWORD + " -w", ftpPort);
            HttpUrl = "http://127.0.0.1:" + httpPort + "/";
            // HttpUrl ends with a slash and FtpUrl does not.
            FtpUrl = "ftp://127.0.0.1:" + ftpPort;
        }

        public string HttpUrl { get; }
        public string FtpUrl { get; }

        public void Put(string path, string content)
        {
            string file = Path.Combine(Folder, "Android", path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, content);
        }

        /// <summary>An update's zip: a file at the top named after it and PrintData/labels.txt naming it.</summary>
        public void PutZip(string path)
        {
            // Put is used only to create the folders. The empty file is deleted because
            // ZipFile.Open in Create mode fails when the file already exists.
            Put(path, "");
            File.Delete(Path.Combine(Folder, "Android", path));
            // Both entries hold the zip's own path. For example, C1/U1/2.10.zip writes that text
            // into 2.10.txt and PrintData/labels.txt, so labels.txt names the last zip unpacked.
            using (var zip = ZipFile.Open(Path.Combine(Folder, "Android", path), ZipArchiveMode.Create))
                foreach (string entry in new[] { Path.GetFileNameWithoutExtension(path) + ".txt", "PrintData/labels.txt" })
                    using (var writer = new StreamWriter(zip.CreateEntry(entry).Open())) writer.Write(path);
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static Process Start(string python, string arguments, int port)
        {
            var process = Process.Start(new ProcessStartInfo(python, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Polls up to 100 times at 100 ms (about 10 s). It returns as soon as a TCP connection
            // to the port succeeds, and otherwise throws with the server's stderr.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return process; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException(python + " " + arguments + " did not start: " + process.StandardError.ReadToEnd());
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, and that
            // is ignored.
            foreach (var p in new[] { http, ftp }) { try { p.Kill(); } catch (InvalidOperationException) { } }
        }
    }

    /// <summary>The web updates screen: versions, the update chain and back.</summary>
    public class WebUpdateTests
    {
        public WebUpdateTests()
        {
            Session.Load();
        }

        static string Text(string view) => ((TextView)App.Host.FindView(view)).Text;

        static void Synchronize()
        {
            App.Host.Run("click:btnSynchronize");
            // Waits up to 200 × 50 ms (10 s) while any dialog is open, then gives the screen a
            // short wait to settle.
            for (int i = 0; i < 200 && App.Host.Dialogs.Any(); i++) Thread.Sleep(50);
            App.Host.Run("wait:50");
        }

        [Fact]
        public void ScreenShowsTheInstalledVersionsAndKeepsTheScreenOn()
        {
            App.Sql("INSERT INTO AppStatusHistory (Action, UpdateType, AppUpdateVersion) VALUES ('Install', '', '3.1')");
            Session.Parameter("ANDROID_KEEP_SCREEN_ON", "", true);

            App.Host.Run("start:GetWebUpdatesView");

            // The label shows the app's own version, then a new line, then the installed version
            // from the history row.
            Assert.Equal("MidaVo® - Android edition Versão instalada:" + SharedModel.appVersion + Environment.NewLine + "3.1", Text("lblAppVersion"));
            Assert.Equal(WindowManagerFlags.KeepScreenOn, App.Host.CurrentActivity.Window.Flags & WindowManagerFlags.KeepScreenOn);
        }

        [Fact]
        public void UpdateChainInstallsEachNewerVersionInOrderAcrossTheLevels()
        {
            using (var site = new UpdateSite())
            {
                // The user level lists versions out of order. The company level repeats 2.10 and
                // adds 2.11, and the standard level adds 2.12.
                site.Put("C1/U1/UPDATE_LIST.txt", "APPVERSION|2.10\nAPPVERSION|1.2\nAPPVERSION|2.9\n");
                site.Put("C1/UPDATE_LIST.txt", "APPVERSION|2.11\nAPPVERSION|2.10\n");
                site.Put("STANDARD/UPDATE_LIST.txt", "APPVERSION|2.12\n");
                foreach (var zip in new[] { "C1/U1/2.9.zip", "C1/U1/2.10.zip", "C1/U1/1.2.zip", "C1/2.11.zip", "STANDARD/2.12.zip" }) site.PutZip(zip);
                // Installed version 2.0. Expected chain: 2.9 and 2.10 from the user level, 2.11
                // from the company level, then 2.12 from the standard level. 1.2 is older than
                // 2.0, and the company's 2.10 is not newer, so neither is installed.
                App.Sql("INSERT INTO AppStatusHistory (Action, UpdateType, AppUpdateVersion) VALUES ('Install', '', '2.0')");
                Session.Parameter("WEBUPDATES_URL", site.HttpUrl);
                Session.Parameter("WEBUPDATES_FTP_URL", site.FtpUrl);
                // Removes leftover zips so that the check below sees only this run's downloads.
                foreach (var zip in Directory.GetFiles(App.Home, "*.zip")) File.Delete(zip);

                App.Host.Run("start:GetWebUpdatesView");
                Synchronize();

                Assert.Equal(new[] { "User:2.9", "User:2.10", "Company:2.11", "Standard:2.12" },
                    SharedModel.GetDataQueryWithColumns("SELECT UpdateType, AppUpdateVersion FROM AppStatusHistory WHERE HistoryID > 1 ORDER BY HistoryID").Item2.Select(r => r["UpdateType"] + ":" + r["AppUpdateVersion"]));
                // The ordinal sort puts 2.9.zip last. 1.2.zip is absent because it was never
                // fetched.
                Assert.Equal(new[] { "2.10.zip", "2.11.zip", "2.12.zip", "2.9.zip" }, Directory.GetFiles(App.Home, "*.zip").Select(Path.GetFileName).OrderBy(f => f));
                Assert.Equal("C1/U1/2.10.zip", File.ReadAllText(Path.Combine(App.Home, "2.10.txt")));
                // labels.txt holds the standard zip's path, which shows that 2.12 was unpacked
                // last.
                Assert.Equal("STANDARD/2.12.zip", File.ReadAllText(Path.Combine(App.Home, "PrintData", "labels.txt")));
                Assert.EndsWith(Environment.NewLine + "2.12", Text("lblAppVersion"));
                Assert.StartsWith("O seu equipamento já se encontra actualizado", Text("lblStatus"));
                Assert.False(File.Exists(Path.Combine(site.Folder, "Android", "C1", "U1", "UPDATE_LIST.txt")));
                Assert.Single(Directory.GetFiles(Path.Combine(site.Folder, "Android", "C1", "U1"), "UPDATE_LIST_*.txt"));

                // Second round: 2.13 has no zip on the site, and app version 0.1 is not newer. The
                // test expects no dialog, still five history rows (the seed plus four), and a
                // hidden web view.
                site.Put("C1/UPDATE_LIST.txt", "APPVERSION|2.13\n");
                site.Put("C1/U1/APP_UPDATE_LIST.txt", "EXECVERSION|0.1\n");
                Synchronize();
                Assert.Empty(App.Host.Dialogs);
                Assert.Equal(5L, App.Scalar("SELECT count(*) FROM AppStatusHistory"));
                Assert.EndsWith(Environment.NewLine + "2.12", Text("lblAppVersion"));
                Assert.Equal(ViewStates.Gone, App.Host.FindView("WebView[0]").Visibility);

                // A newer app version is expected to open an https page in the web view and to log
                // an "Update App" history row.
                site.Put("C1/U1/APP_UPDATE_LIST.txt", "EXECVERSION|99.0\n");
                Synchronize();
                var page = (WebView)App.Host.FindView("WebView[0]");
                Assert.Equal(ViewStates.Visible, page.Visibility);
                Assert.StartsWith("https://", page.Url);
                Assert.Equal("Atualização: App v:99.0", Text("lblStatus"));
                Assert.Equal("Update App", App.Scalar("SELECT Action FROM AppStatusHistory ORDER BY HistoryID DESC LIMIT 1"));
            }
            // The site is disposed and its servers killed. Synchronizing again is expected to end
            // without a dialog and show the up-to-date status.
            Synchronize();
            Assert.Empty(App.Host.Dialogs);
            Assert.StartsWith("O seu equipamento já se encontra actualizado", Text("lblStatus"));
        }

        [Fact]
        public void VersionsCompareAsNumbersPartByPart()
        {
            // Parts are compared as numbers: 17 is greater than 9, 10 is greater than 9, and 2 is
            // less than 10. An empty version is lower than "1", and a trailing .0 does not change
            // equality.
            Assert.True(GeneralHelpers.CompareVersions("2.4.0.17", "2.4.0.9") > 0);
            Assert.True(GeneralHelpers.CompareVersions("2.10", "2.9") > 0);
            Assert.True(GeneralHelpers.CompareVersions("1", "") > 0);
            Assert.Equal(0, GeneralHelpers.CompareVersions("2.4", "2.4.0"));
            Assert.True(GeneralHelpers.CompareVersions("1.2", "1.10") < 0);
        }

        [Fact]
        public void BackReturnsToTheMainScreen()
        {
            MainView.FunctionParameters = "X";
            App.Host.Run("start:GetWebUpdatesView");
            // The back button is the first ImageButton. It is expected to open MainView and reset
            // FunctionParameters from "X" to "".
            App.Host.Run("click:ImageButton[0]");
            Assert.IsType<MainView>(App.Host.CurrentActivity);
            Assert.Equal("", MainView.FunctionParameters);
        }
    }
}
