using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using student_demo_app;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataGridView.Tests
{
    /// <summary>The grid control on the Android stand-in, driven by touch events through the host.</summary>
    public class DataGridViewTests
    {
        /// <summary>
        /// Static, so the host and its activity persist from test to test; the collection attribute
        /// above keeps two tests from using it at the same time.
        /// </summary>
        static readonly DroidHost.Host Host = DroidHost.Host.Start(typeof(DataGridViewExample.MainActivity).Assembly);

        /// <summary>
        /// xUnit makes a new instance of this class for each test, so EnsureStarted runs before
        /// every test.
        /// </summary>
        public DataGridViewTests()
        {
            Host.EnsureStarted();
        }

        /// <summary>
        /// Encodes a blank PNG of the given width and 10 pixels high; tests tell photos apart by
        /// the width of the decoded bitmap.
        /// </summary>
        static byte[] Png(int width)
        {
            using (var image = new System.Drawing.Bitmap(width, 10))
            using (var stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Row i is named Maria, Ana, Rui and then "S" + i, is active when i is even, has Since one
        /// day later than the row before, and has a PNG 20 + i pixels wide except row 2, whose
        /// photo is DBNull; row 1, for example, gives Ana, false and a 21-pixel image.
        /// </summary>
        static DataTable Students(int rows = 3)
        {
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Active", typeof(bool));
            table.Columns.Add("Since", typeof(DateTime));
            table.Columns.Add("Photo", typeof(byte[]));
            string[] names = { "Maria", "Ana", "Rui" };
            for (int i = 0; i < rows; i++)
                table.Rows.Add(i < 3 ? names[i] : "S" + i, i % 2 == 0, new DateTime(2024, 1, 1 + i), i == 2 ? (object)DBNull.Value : Png(20 + i));
            return table;
        }

        /// <summary>
        /// Builds, configures and shows the grid inside RunOnUiThread with 100-pixel cells and a 20
        /// ms long-click time; settings runs before DGV_Show, so it shapes the first build. The
        /// returned reference is set only if the action has run by the time RunOnUiThread returns.
        /// </summary>
        static student_demo_app.DataGridView Show(DataTable table, Action<student_demo_app.DataGridView> settings = null)
        {
            student_demo_app.DataGridView grid = null;
            Host.RunOnUiThread(() =>
            {
                grid = new student_demo_app.DataGridView(Host.CurrentActivity, table) { DGV_Width_Cell = 100, DGV_MSecond_Long_Click = 20 };
                settings?.Invoke(grid);
                grid.DGV_Show();
                Host.CurrentActivity.SetContentView(grid);
            });
            return grid;
        }

        /// <summary>
        /// The grid's first child holds the header scroller, whose single child is the header row;
        /// its children alternate a title and a handle, so column c has its title at 2c and its
        /// handle at 2c + 1.
        /// </summary>
        static ViewGroup Header(student_demo_app.DataGridView grid) => (ViewGroup)((ViewGroup)((ViewGroup)grid.GetChildAt(0)).GetChildAt(0)).GetChildAt(0);
        static Hscroll HeaderScroller(student_demo_app.DataGridView grid) => (Hscroll)((ViewGroup)grid.GetChildAt(0)).GetChildAt(0);
        static ViewGroup Rows(student_demo_app.DataGridView grid) => (ViewGroup)((ViewGroup)((ViewGroup)grid.GetChildAt(1)).GetChildAt(0)).GetChildAt(0);
        /// <summary>
        /// Rows keep their cells at even positions, like the header, so column 3 of a row is child
        /// 6.
        /// </summary>
        static View Cell(student_demo_app.DataGridView grid, int row, int column) => ((ViewGroup)Rows(grid).GetChildAt(row)).GetChildAt(column * 2);
        /// <summary>
        /// The first-column texts from top to bottom, which show the current sort order.
        /// </summary>
        static string[] Names(student_demo_app.DataGridView grid) => Enumerable.Range(0, Rows(grid).ChildCount).Select(r => ((TextView)Cell(grid, r, 0)).Text).ToArray();

        /// <summary>
        /// A Down and an Up at the same point with no Move between them.
        /// </summary>
        static void Tap(View view)
        {
            Host.Touch(view, MotionEventActions.Down, 1, 1);
            Host.Touch(view, MotionEventActions.Up, 1, 1);
        }

        [Fact]
        public void ExampleAppShowsItsStudents()
        {
            // Starts the example app's own activity and checks the screen dump for the header and
            // the first student.
            Host.Run("start:MainActivity");
            string screen = Host.Screen();
            Assert.Contains("== MainActivity", screen);
            Assert.Contains("TextView \"Name\"", screen);
            Assert.Contains("TextView \"Maria\"", screen);
            Assert.Contains("TextView \"12/09/2023\"", screen);
        }

        [Fact]
        public void GridShowsTheHeaderAndEveryRowWithTheirSettings()
        {
            var table = Students(12);
            // Row 3 gets DBNull in both Active and Since, to check how empty values are shown.
            table.Rows[3]["Active"] = table.Rows[3]["Since"] = DBNull.Value;
            var grid = Show(table, g => { g.DGV_FormatDateTime = "yyyy-MM-dd"; g.DGV_Rows_TextColor = Color.Gray; g.DGV_Row_Typeface = Typeface.Monospace; g.DGV_height_Cell_Image = 30; });

            // Four titles, each followed by a one-space handle.
            Assert.Equal(new[] { "Name", " ", "Active", " ", "Since", " ", "Photo", " " }, Enumerable.Range(0, Header(grid).ChildCount).Select(i => ((TextView)Header(grid).GetChildAt(i)).Text));
            Assert.Equal(Color.Blue, Header(grid).GetChildAt(1).BackgroundColor);
            Assert.Equal(12, Rows(grid).ChildCount);
            var name = (TextView)Cell(grid, 0, 0);
            Assert.Equal("Maria", name.Text);
            Assert.Equal(100, name.LayoutParameters.Width);
            Assert.Equal(Color.Gray, name.TextColor);
            Assert.Same(Typeface.Monospace, name.Typeface);
            // The Active cell is coloured, not written: row 0 (true) is blue and row 1 (false) is
            // red, and row 3's DBNull is also red.
            Assert.Equal(Color.Blue, Cell(grid, 0, 1).BackgroundColor);
            Assert.Equal(Color.Red, Cell(grid, 1, 1).BackgroundColor);
            Assert.Equal("2024-01-02", ((TextView)Cell(grid, 1, 2)).Text);
            var photo = (ImageView)Cell(grid, 1, 3);
            Assert.Equal(21, ((BitmapDrawable)photo.Drawable).Bitmap.Width);
            Assert.Equal(30, photo.LayoutParameters.Height);
            // Row 2's DBNull photo still gets an ImageView, with no bitmap in its drawable.
            Assert.Null(((BitmapDrawable)((ImageView)Cell(grid, 2, 3)).Drawable)?.Bitmap);
            Assert.Equal(Color.Red, Cell(grid, 3, 1).BackgroundColor);
            Assert.Equal("", ((TextView)Cell(grid, 3, 2)).Text);

            // Sorting by name compares strings, so S10 and S11 come before S3 and the twelve rows
            // run Ana, Maria, Rui, S10, S11, S3 and so on up to S9 last.
            Tap(Header(grid).GetChildAt(0));
            Assert.Equal(12, Rows(grid).ChildCount);
            Assert.Equal("S9", Names(grid)[11]);
        }

        [Fact]
        public void NewDataReplacesTheRows()
        {
            var grid = Show(Students());
            // Four rows less the first leaves Ana, Rui and S3; the header keeps its eight children
            // because the columns are unchanged.
            var table = Students(4);
            table.Rows.RemoveAt(0);
            Host.RunOnUiThread(() => grid.DGV_Table_DGV = table);

            Assert.Equal(new[] { "Ana", "Rui", "S3" }, Names(grid));
            Assert.Equal(8, Header(grid).ChildCount);

            // A drag after the row pressed last is gone.
            Tap(Rows(grid).GetChildAt(2));
            Host.RunOnUiThread(() => grid.DGV_Table_DGV = Students(1));
            // Row index 2 was pressed last, but the new table has one row; the 35-pixel drag on
            // the rows area must leave Maria shown.
            Host.Touch(grid.GetChildAt(1), MotionEventActions.Down, 5, 5);
            Host.Touch(grid.GetChildAt(1), MotionEventActions.Move, 5, 40);
            Host.Touch(grid.GetChildAt(1), MotionEventActions.Up, 5, 40);
            Assert.Equal(new[] { "Maria" }, Names(grid));
        }

        [Fact]
        public void HeaderTapsSortUpThenDownAndAScrollOnlyReArms()
        {
            var grid = Show(Students());
            View name = Header(grid).GetChildAt(0);

            // The first tap sorts up and the second sorts down.
            Tap(name);
            Assert.Equal(new[] { "Ana", "Maria", "Rui" }, Names(grid));
            Tap(name);
            Assert.Equal(new[] { "Rui", "Maria", "Ana" }, Names(grid));

            // Pressing at x 50 and moving the header scroller to x 20 scrolls it by 50 - 20 = 30
            // pixels.
            Host.Touch(name, MotionEventActions.Down, 50, 1);
            Host.Touch(HeaderScroller(grid), MotionEventActions.Move, 20, 1);
            Host.Touch(HeaderScroller(grid), MotionEventActions.Up, 20, 1);
            Assert.Equal(30, HeaderScroller(grid).ScrollX);
            // After the scroll, the first tap leaves the descending order as it was; only the tap
            // after it switches back to ascending.
            Tap(name);
            Assert.Equal(new[] { "Rui", "Maria", "Ana" }, Names(grid));
            Tap(name);
            Assert.Equal(new[] { "Ana", "Maria", "Rui" }, Names(grid));
        }

        [Fact]
        public void DraggingAHandleResizesItsColumnAndCells()
        {
            foreach (bool rtl in new[] { false, true })
            {
                var grid = Show(Students(), g => g.DGV_layoutDirection_rtl = rtl);
                // Child 7 is the handle of Photo, the fourth column, whose title is child 6.
                View handle = Header(grid).GetChildAt(7);

                Host.Touch(handle, MotionEventActions.Down, 10, 1);
                Assert.Equal(Color.Red, handle.BackgroundColor);
                Host.Touch(HeaderScroller(grid), MotionEventActions.Move, 40, 1);
                Host.Touch(HeaderScroller(grid), MotionEventActions.Move, 50, 1);
                Host.Touch(HeaderScroller(grid), MotionEventActions.Up, 50, 1);

                // The width changes by the distance from the Down point, 50 - 10 = 40: it becomes
                // 100 + 40 = 140 left to right, and 100 - 40 = 60 right to left, where dragging
                // right narrows the column.
                int width = rtl ? 60 : 140;
                Assert.Equal(width, Header(grid).GetChildAt(6).LayoutParameters.Width);
                Assert.Equal(width, Cell(grid, 0, 3).LayoutParameters.Width);
                Assert.Equal(Color.Blue, handle.BackgroundColor);

                // The new width survives a sort, which also scrolls the header back to 0, and it
                // survives a new table.
                Tap(Header(grid).GetChildAt(0));
                Assert.Equal(width, Cell(grid, 0, 3).LayoutParameters.Width);
                Assert.Equal(0, HeaderScroller(grid).ScrollX);
                Host.RunOnUiThread(() => grid.DGV_Table_DGV = Students());
                Assert.Equal(width, Cell(grid, 0, 3).LayoutParameters.Width);
            }
        }

        [Fact]
        public void LongPressGivesThatRowsValuesInTheShownOrder()
        {
            var grid = Show(Students());
            object[] pressed = null;
            grid.DGV_OnLongClick_Item += () => pressed = grid.DGV_GetItemsLongClick();

            // Sorting up first puts Maria in row 1, so the press checks that the values follow the
            // shown order, not the table's order.
            Tap(Header(grid).GetChildAt(0));
            Host.Touch(Rows(grid).GetChildAt(1), MotionEventActions.Down, 5, 30);
            // A one-pixel Move while the row is held; the row turns light green while pressed.
            Host.Touch(Rows(grid).GetChildAt(1), MotionEventActions.Move, 5, 31);
            Assert.Equal(Color.LightGreen, Rows(grid).GetChildAt(1).BackgroundColor);
            // Polls for up to two seconds (100 × 20 ms) for the event, which is due after the 20
            // ms long-click time.
            for (int i = 0; i < 100 && pressed == null; i++) Thread.Sleep(20);
            Host.Run("wait:10");

            // Both the value the handler read and the property give the pressed row's values with
            // Name first, and the row's colour is white again afterwards.
            Assert.Equal("Maria", pressed[0]);
            Assert.Equal("Maria", grid.DGV_GetItemLongClick[0]);
            Assert.Equal(Color.White, Rows(grid).GetChildAt(1).BackgroundColor);

            pressed = null;
            // A Down and an Up with no pause and no Move raise no long-click event within 400 ms.
            Host.Touch(Rows(grid).GetChildAt(0), MotionEventActions.Down, 5, 5);
            Host.Touch(Rows(grid).GetChildAt(0), MotionEventActions.Up, 5, 5);
            Thread.Sleep(400);
            Assert.Null(pressed);

            // A short press does not count toward the next one.
            grid = Show(Students(), g => g.DGV_MSecond_Long_Click = 100);
            grid.DGV_OnLongClick_Item += () => pressed = grid.DGV_GetItemsLongClick();
            // With a 100 ms long-click time and no Move events, neither the 850 ms hold nor the
            // 450 ms hold after it raises the event; the final Up ends the second press.
            Host.Touch(Rows(grid).GetChildAt(0), MotionEventActions.Down, 5, 5);
            Thread.Sleep(850);
            Host.Touch(Rows(grid).GetChildAt(0), MotionEventActions.Up, 5, 5);
            Host.Touch(Rows(grid).GetChildAt(0), MotionEventActions.Down, 5, 5);
            Thread.Sleep(450);
            Host.Run("wait:10");
            Assert.Null(pressed);
            Host.Touch(Rows(grid).GetChildAt(0), MotionEventActions.Up, 5, 5);
        }

        [Fact]
        public void BytesBecomeAnImageOrAnEmptyDrawable()
        {
            // Valid PNG bytes decode to a bitmap of their width; bytes that are not an image, and
            // null, give a drawable with no bitmap rather than a null drawable.
            Assert.Equal(25, student_demo_app.DataGridView.ConvertByteToImage(Png(25)).Bitmap.Width);
            Assert.Null(student_demo_app.DataGridView.ConvertByteToImage(new byte[] { 1, 2, 3 }).Bitmap);
            Assert.Null(student_demo_app.DataGridView.ConvertByteToImage(null).Bitmap);
        }
    }
}
