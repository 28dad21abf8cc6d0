/*
 * Checks the photo grid adapter and the tab descriptor parcel. The grid test writes two real PNGs
 * of distinct widths and names a third, missing file. The tab test writes a tab to a Parcel and
 * reads it back through the static creator.
 */
using System.IO;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using MidaVo.Droid.Adapters;
using MidaVo.Droid.Screens.Generic;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>The photo grid adapter and the tab descriptor's parcel.</summary>
    public class GridAndTabTests
    {
        [Fact]
        public void PhotoGridShowsSquareTilesAndEmptyOnesForMissingFiles()
        {
            string folder = Directory.CreateDirectory(Path.Combine(App.Home, "Photos")).FullName;
            string[] photos = { Path.Combine(folder, "a.png"), Path.Combine(folder, "b.png"), Path.Combine(folder, "missing.png") };
            // The widths 30 and 31 let each tile be matched to its own file. The file at index 2
            // is never written.
            for (int i = 0; i < 2; i++)
                using (var image = new System.Drawing.Bitmap(30 + i, 20)) image.Save(photos[i], System.Drawing.Imaging.ImageFormat.Png);

            App.Host.Run("start:MainView");
            // The tile size of 150 is applied to both the width and the height of every tile.
            var grid = new GridView(App.Host.CurrentActivity) { Adapter = new ImageAdapter(App.Host.CurrentActivity, photos, 150) };

            Assert.Equal(3, grid.ChildCount);
            for (int i = 0; i < 3; i++)
            {
                var tile = grid.GetChildAt(i).FindViewById<ImageView>(MidaVo.Droid.Resource.Id.imageButton);
                Assert.Equal(150, tile.LayoutParameters.Width);
                Assert.Equal(150, tile.LayoutParameters.Height);
                // Tiles 0 and 1 carry bitmaps 30 and 31 wide. The missing file leaves no
                // BitmapDrawable, so the check falls back to -1.
                Assert.Equal(i < 2 ? 30 + i : -1, (tile.Drawable as BitmapDrawable)?.Bitmap.Width ?? -1);
            }
            // The grid item is the file path itself, even for the missing file.
            Assert.Equal(photos[2], grid.GetItemAtPosition(2).ToString());
        }

        [Fact]
        public void TabComesBackFromItsParcelThroughTheCreator()
        {
            var tab = new GenericTabClass(3, "Linhas", "LINES|1", "sel.png", null);
            Parcel parcel = Parcel.Obtain();
            tab.WriteToParcel(parcel, ParcelableWriteFlags.None);
            // The position is rewound to 0 after writing, otherwise the creator would start
            // reading at the end of the data.
            parcel.SetDataPosition(0);

            var copy = (GenericTabClass)GenericTabClass.GetCreator().CreateFromParcel(parcel);

            // The null unselected image concatenates as an empty string, which is why the next
            // line checks for null explicitly.
            Assert.Equal("3|Linhas|LINES|1|sel.png|", copy.Id + "|" + copy.Name + "|" + copy.FunctionParameter + "|" + copy.ImageSelectedPath + "|" + copy.ImageUnselectedPath);
            Assert.Null(copy.ImageUnselectedPath);
            Assert.Equal(2, GenericTabClass.GetCreator().NewArray(2).Length);
        }
    }
}
