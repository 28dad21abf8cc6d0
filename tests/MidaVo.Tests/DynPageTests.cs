/*
 * Drives a dynamic page screen through the test host and checks what it shows. Each test gets a
 * freshly built set of Client, Country, City and ClientOrder tables, and the page layout is stored
 * as the CLIENT entry of DynamicFileSettings. The page ID and the #CLIENT# parameter are set on
 * DynPageView before the screen is started. The tests cover the values of each view, how combos
 * fill from their queries, how a parent combo reloads its child, how Enter runs box tokens and
 * moves focus, how objects are read by page and object number, and how page navigation works.
 */
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MidaVo.Core.Model;
using MidaVo.Droid.Screens.DynPages;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>
    /// A dynamic page read from DynamicFileSettings (DynPage.xml): page 1 a client's name, note,
    /// town, active flag, country and city combos and a logo; page 2 the client's orders.
    /// </summary>
    public class DynPageTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor rebuilds every table and
        /// restarts the screen before each one, and no test sees another's changes.
        /// </summary>
        public DynPageTests()
        {
            Session.Load();
            // The XML layout is read from DynPage.xml next to the test assembly and bound as @p0.
            // The '*' company, profile and user values make it the only CLIENT page stored.
            App.Sql("DROP TABLE IF EXISTS Client; DROP TABLE IF EXISTS Country; DROP TABLE IF EXISTS City; DROP TABLE IF EXISTS ClientOrder;" +
                    "CREATE TABLE Client (ClientID TEXT, Name TEXT, Note TEXT, Town TEXT, Active INTEGER, CountryID TEXT, City TEXT);" +
                    "CREATE TABLE Country (CountryID TEXT, Name TEXT); CREATE TABLE City (CountryID TEXT, Name TEXT);" +
                    "CREATE TABLE ClientOrder (ClientID TEXT, OrderNo TEXT, Total REAL);" +
                    "INSERT INTO Client VALUES ('CL1', 'Maria Sousa', 'Cliente antigo', 'Braga', 1, 'PT', 'Lisboa'), ('CL2', 'Rui Lopes', '', 'Porto', 0, 'ES', 'Vigo');" +
                    "INSERT INTO Country VALUES ('ES', 'Espanha'), ('PT', 'Portugal'), ('CH', 'Suíça');" +
                    "INSERT INTO City VALUES ('PT', 'Lisboa'), ('PT', 'Braga'), ('ES', 'Madrid'), ('ES', 'Vigo'), ('ES', 'Sevilha');" +
                    "INSERT INTO ClientOrder VALUES ('CL1', 'E-001', 12.5), ('CL1', 'E-002', 40), ('CL2', 'E-003', 7);" +
                    "DELETE FROM DynamicFileSettings; INSERT INTO DynamicFileSettings (DynFileID, DynFileType, CompanyID, ProfileID, UserID, DynFileContent) VALUES ('CLIENT', 'DYN_PAGE', '*', '*', '*', @p0)",
                    File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new System.Uri(typeof(DynPageTests).Assembly.CodeBase).LocalPath), "DynPage.xml")));
            // The logo is a copy of a bundled image saved as logo.png in the skin images folder,
            // so picLogo has a file to load. The overwrite flag lets the copy succeed on every
            // run.
            File.Copy(System.IO.Path.Combine(App.AppDirectory, "Resources/drawable/brokenimage.png"), SharedModel.appSkinImagesPath + "logo.png", true);
            // The page ID and the #CLIENT# parameter are set before start, so they are in place
            // when the activity opens on client CL1.
            App.Host.Run("set:MidaVo.Droid.Screens.DynPages.DynPageView.PageID=CLIENT");
            App.Host.Run("set:MidaVo.Droid.Screens.DynPages.DynPageView.DynPageParameters[#CLIENT#]=CL1");
            App.Host.Run("start:DynPageView");
        }

        /// <summary>
        /// Finds a view by its name and casts it. Asking for the wrong view type throws instead of
        /// returning null.
        /// </summary>
        static T View<T>(string name) where T : View => (T)App.Host.FindView(name);
        /// <summary>
        /// Casts the current activity, so it only works while the dynamic page is the screen on
        /// top.
        /// </summary>
        static DynPageView Page => (DynPageView)App.Host.CurrentActivity;

        static string[] Items(string combo)
        {
            var adapter = View<Spinner>(combo).Adapter;
            // Each adapter item arrives wrapped in a Java object, so it is unwrapped to cb_items
            // before its display name is read.
            return Enumerable.Range(0, adapter.Count).Select(i => ((Android.Runtime.JavaObject)adapter.GetItem(i)).Instance).Cast<cb_items>().Select(c => c.getName).ToArray();
        }

        [Fact]
        public void PageShowsEveryObjectWithTheDataOfItsQuery()
        {
            var name = View<EditText>("txtName");
            Assert.Equal("Maria Sousa", name.Text);
            Assert.Equal(GravityFlags.Right | GravityFlags.CenterVertical, name.Gravity);
            Assert.Equal(12f, name.TextSize);
            Assert.Equal(TypefaceStyle.Bold, name.TypefaceStyle);
            Assert.Equal(new Color(0, 0, 128), name.TextColor);
            Assert.Equal(new Color(255, 255, 200), name.BackgroundColor);
            Assert.Equal(40, ((Android.Text.InputFilterLengthFilter)name.Filters.Single()).Max);
            Assert.Equal("Cliente antigo", View<EditText>("txtNote").Text);
            Assert.False(View<EditText>("txtNote").SingleLine);
            Assert.Equal(3, View<EditText>("txtNote").MaxLines);
            Assert.Equal(Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress, View<EditText>("txtMail").InputType);
            Assert.Equal(Android.Text.InputTypes.ClassDatetime | Android.Text.InputTypes.DatetimeVariationDate, View<EditText>("txtSince").InputType);
            Assert.Equal("105", View<TextView>("lblTotal").Text);
            Assert.Equal("Braga", View<TextView>("lblTown").Text);
            Assert.True(View<CheckBox>("chkActive").Checked);
            Assert.Equal(GravityFlags.Right | GravityFlags.Bottom, View<CheckBox>("chkActive").Gravity);
            // Position 1 of this list is Portugal, which matches CL1's CountryID PT.
            Assert.Equal(new[] { "Espanha", "Portugal", "Suíça" }, Items("cbCountry"));
            Assert.Equal(1, View<Spinner>("cbCountry").SelectedItemPosition);
            // CL1 has two orders, and their numbers are joined with a newline.
            Assert.Equal("E-001\nE-002", View<TextView>("lblOrderList").Text);
            Assert.NotNull(View<ImageView>("picLogo").Drawable);
            Assert.DoesNotContain("txtOff", App.Host.Screen());

            var orders = View<ListView>("lstOrders");
            // There is one row per CL1 order. Row 1 is E-002, whose REAL total 40 is shown without
            // decimals.
            Assert.Equal(2, orders.ChildCount);
            var row = (ViewGroup)orders.GetChildAt(1);
            Assert.Equal(new[] { "E-002", "40" }, Enumerable.Range(0, row.ChildCount).Select(i => ((TextView)row.GetChildAt(i)).Text));
            Assert.Equal(GravityFlags.Right | GravityFlags.Top, ((TextView)row.GetChildAt(1)).Gravity);

            Assert.Equal("Cliente", View<TextView>("TextView[0]").Text);
            // Page 2 holds the orders list and starts hidden, so its container is Gone while page
            // 1 is shown.
            Assert.Equal(ViewStates.Gone, ((View)View<ListView>("lstOrders").Parent).Visibility);
        }

        [Fact]
        public void StartValuesReadOtherObjectsAndShowTheSavedChild()
        {
            Assert.Equal("Portugal", View<TextView>("lblCountry").Text);
            // PT has two cities in the fixture, Lisboa and Braga, which gives the count of 2.
            Assert.Equal("2 cidades", View<TextView>("lblCities").Text);
            Assert.Equal(new[] { "Cidade de Braga", "Cidade de Lisboa" }, Items("cbCity"));
            // Position 1 of the city list is Lisboa, the City saved for CL1.
            Assert.Equal(1, View<Spinner>("cbCity").SelectedItemPosition);
        }

        [Fact]
        public void ChoosingAParentItemReloadsTheItemsOfItsChild()
        {
            App.Host.Run("item:cbCountry=0");
            // ES has three cities, which are listed here in alphabetical order.
            Assert.Equal(new[] { "Cidade de Madrid", "Cidade de Sevilha", "Cidade de Vigo" }, Items("cbCity"));

            App.Host.Run("item:cbCountry=2");
            // CH has no cities, so the child combo falls back to a single empty item and the count
            // label drops to 0.
            Assert.Equal(new[] { "" }, Items("cbCity"));
            Assert.Equal("0 cidades", View<TextView>("lblCities").Text);
        }

        [Fact]
        public void EnterMovesToTheNextBoxAndRunsTheBoxTokens()
        {
            App.Host.Run("key:txtName=Enter");
            Assert.True(View<EditText>("txtNote").IsFocused);
            // #FXFORM_NOTE fills the child with the opened form's result, which is empty here.
            Assert.Equal("", View<EditText>("txtNote").Text);
            // The unknown token on txtName does not stop the move to the next box. It is written
            // to the application log instead.
            Assert.Contains("[run_skyfunc] CLIENT: #UNKNOWN_FUNC", File.ReadAllText(System.IO.Path.Combine(SharedModel.appResourcesPath, "MidaVo.log")));

            App.Host.Run("text:txtNote=ligar");
            App.Host.Run("key:txtNote=Enter");
            // The note that was typed does not survive the second Enter, which again fills the box
            // from the form result.
            Assert.Equal("", View<EditText>("txtNote").Text);

            App.Host.Run("key:txtMail=Enter");
            // Exactly one log line may name #MAIL_FUNC after Enter on txtMail.
            Assert.Single(File.ReadAllLines(System.IO.Path.Combine(SharedModel.appResourcesPath, "MidaVo.log")), l => l.Contains("#MAIL_FUNC"));

            App.Host.Run("click:picLogo");
            // In this layout, clicking the logo runs an action that empties the town label.
            Assert.Equal("", View<TextView>("lblTown").Text);
        }

        [Fact]
        public void ObjectsAreReadByPageAndObjectNumberAndInQueries()
        {
            // Object 5 of page 1 yields the stored country code rather than the shown name, and
            // the checkbox yields "1". The page 2 list yields the #VAZIO marker.
            Assert.Equal("PT", Page.get_value_from_object("#PG_01|#OB_05", ""));
            Assert.Equal("Maria Sousa", Page.get_value_from_object("#PG_01|#OB_01", ""));
            Assert.Equal("1", Page.get_value_from_object("#PG_01|#OB_04", ""));
            Assert.Equal("#VAZIO", Page.get_value_from_object("#PG_02|#OB_01", ""));
            Assert.Equal("Portugal", Page.get_text_from_object("cbCountry"));

            App.Host.Run("item:cbCountry=0");
            // The object reads follow the current combo selection, so picking ES (three cities)
            // changes the count.
            Assert.Equal("3 cidades", View<TextView>("lblCities").Text);
        }

        [Fact]
        public void NavigationShowsOnePageAndItsTitle()
        {
            DynPageView page = Page;
            // ImageButton[1] moves forward to page 2. Only one page container is visible at a
            // time, and the title TextView[0] follows the current page.
            App.Host.Run("click:ImageButton[1]");
            Assert.Equal("Encomendas", View<TextView>("TextView[0]").Text);
            Assert.Equal(ViewStates.Gone, ((View)View<EditText>("txtName").Parent).Visibility);
            Assert.Equal(ViewStates.Visible, ((View)View<ListView>("lstOrders").Parent).Visibility);

            App.Host.Run("click:ImageButton[0]");
            Assert.Equal("Cliente", View<TextView>("TextView[0]").Text);
            // ImageButton[0] on the first page leaves the screen, so a different activity becomes
            // current.
            App.Host.Run("click:ImageButton[0]");
            Assert.NotSame(page, App.Host.CurrentActivity);
        }
    }
}
