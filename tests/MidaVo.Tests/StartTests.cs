/*
 * Tests the app's start and main list. The first test starts the host twice on a new home folder
 * and checks that the first start makes the database and skin, and that the second start shows
 * rows added to it. The second test seeds a main-menu list in the shared session and checks the
 * rows and arrow images of lstMain. The third test checks the index sections that the option list
 * adapter derives from each item's first letter.
 */
using System.IO;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Widget;
using MidaVo.Core.Model;
using MidaVo.Droid.Adapters;
using MidaVo.Droid.Helpers;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>The start (Application, then MainView) and the main list.</summary>
    public class StartTests
    {
        /// <summary>
        /// Builds SQL for a MAINMENU list, 80 high, with one default search listing Entity rows by
        /// Name. The doubled quotes escape the literal [#COMPANY#] inside the query string. The
        /// first start test expects that placeholder to show as the current CompanyID C1. The
        /// profile is spliced in as text: "" for the first start and "P1" for the main list test.
        /// </summary>
        static string MainMenu(string profile) => "INSERT INTO UILists (ID, ProfileID, DisplayName, TemplateIndex, SelectedTemplateIndex, ItemHeight, DisplaymaximumSearchItems) VALUES ('MAINMENU', '" + profile + "', 'Menu', 0, 0, 80, 50); " +
            "INSERT INTO UIListSearchesItems (ListID, ProfileID, ID, IsActive, DisplayOrder, DisplayName, Query, IsDefault, AutoSearch) VALUES " +
            "('MAINMENU', '" + profile + "', 'S1', 1, 1, 'Tudo', 'SELECT EntityID AS ID, Name AS LINE1, ''[#COMPANY#]'' AS LINE2 FROM Entity ORDER BY Name', 1, 0)";

        [Fact]
        public void FirstStartMakesTheDatabaseAndTheNextStartKeepsItAndLoadsTheSession()
        {
            // A GUID-named folder makes sure the first RunHost finds no database and has to create
            // one.
            string home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MidaVo.Start." + System.Guid.NewGuid())).FullName;
            string database = Path.Combine(home, "MidaVo.db");

            Assert.Contains("== MainView", App.RunHost(home));
            Assert.True(File.Exists(database));
            Assert.True(File.Exists(Path.Combine(home, "SKIN", "LightFlatBlue", "NavigationBar.png")));

            // Seeds the database file directly, between the two starts, and passes no parameters.
            // The second start can only show these rows if it kept the database it found.
            App.SqlOn(database, MainMenu("") + "; INSERT INTO Entity (EntityID, Name) VALUES ('E1', 'Ana'), ('E2', 'Bruno'); " +
                "INSERT INTO Company (CompanyID, CompanyName) VALUES ('C1', 'Company 1'); UPDATE AppStatus SET CompanyID = 'C1'", new object[0]);
            // The same home is used again, so the asserts below check both the data that was kept
            // and the company session that was loaded.
            string screen = App.RunHost(home);

            Assert.Contains("== MainView \"Menu\"", screen);
            Assert.Contains("#text2 \"Ana\"", screen);
            Assert.Contains("#text2 \"Bruno\"", screen);
            Assert.Contains("#text3 \"C1\"", screen);
            Assert.DoesNotContain("CRASH", screen);
        }

        [Fact]
        public void MainViewListsTheRowsOfItsList()
        {
            Session.Load();
            // Clears the lists, searches and entities first, so MAINMENU is the only list and only
            // the two rows below exist.
            App.Sql("DELETE FROM UILists; DELETE FROM UIListSearchesItems; DELETE FROM Entity; " + MainMenu("P1"));
            // E2 is inserted first, so the expected order Maria, Zeca comes from the search's
            // ORDER BY Name and not from the insert order.
            App.Sql("INSERT INTO Entity (EntityID, Name) VALUES ('E2', 'Zeca'), ('E1', 'Maria')");

            ImageLoader.Purge();
            App.Host.Run("start:MainView");
            // Gives the list time to fill before its child rows are read.
            App.Host.Run("wait:200");
            ListView list = (ListView)App.Host.FindView("lstMain");

            Assert.Equal("Menu", App.Host.CurrentActivity.Title);
            Assert.Equal(new[] { "Maria", "Zeca" }, Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(MidaVo.Droid.Resource.Id.text2).Text));
            // Both rows have no icon, so both ask for the skin's arrow: each gets it, at the list's item height.
            Assert.All(Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<ImageView>(MidaVo.Droid.Resource.Id.image1)), image =>
            {
                // The arrow bitmap is 8 px wide, but its view is sized to the list's ItemHeight of
                // 80 from MainMenu.
                Assert.Equal(8, ((BitmapDrawable)image.Drawable).Bitmap.Width);
                Assert.Equal(80, image.LayoutParameters.Width);
                Assert.Equal(80, image.LayoutParameters.Height);
            });
        }

        [Fact]
        public void ListSectionsFollowTheFirstLetters()
        {
            // The items are not sorted (Ana comes before Alice), so sections follow the list
            // order. Sections are A, B, C, starting at positions 0, 2 (Bruno) and 3 (Carla).
            // Position 4 (Carlos) therefore maps to section 2.
            var items = new[] { "Ana", "Alice", "Bruno", "Carla", "Carlos" }.Select(n => new GenericItemModel("LISTS") { TextTop = n }).ToList();
            var adapter = new GenericOptionItemListAdapter(App.Host.CurrentActivity, items);

            Assert.Equal(new[] { "A", "B", "C" }, adapter.GetSections().Select(s => s.ToString()));
            Assert.Equal(2, adapter.GetPositionForSection(1));
            Assert.Equal(3, adapter.GetPositionForSection(2));
            Assert.Equal(0, adapter.GetSectionForPosition(1));
            Assert.Equal(1, adapter.GetSectionForPosition(2));
            Assert.Equal(2, adapter.GetSectionForPosition(4));
        }
    }
}
