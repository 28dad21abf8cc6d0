/*
 * Shows image files, given as paths, as square cells in a grid, each panelWidth pixels on a side.
 * GetView keeps a GenericCatalogCellView in each cell's Tag, so recycled cells skip the inflate
 * and the view lookups. It then hides the cell's text, decodes the file into the image view and
 * sets the view's size, scale and padding.
 */
using System;


using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace MidaVo.Droid.Adapters
{
    public class ImageAdapter : BaseAdapter
    {
        protected Activity context;
        protected string[] items;

        private int panelWidth;
        public ImageAdapter(Activity context, string[] items, int panelWidth)
            : base()
        {
            this.context = context;
            this.items = items;
            this.panelWidth = panelWidth;
        }

        public override int Count
        {
            get { return items.Length; }
        }

        /// <summary>
        /// Wraps the path in a new Java string on each call, since the base adapter returns Java
        /// objects.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return new Java.Lang.String(items[position]);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            GenericCatalogCellView catalogCellView = null;
            var view = convertView;
            // A convertView whose Tag is not a cell holder is treated like no view at all, and a
            // fresh cell is inflated.
            if (view != null)
                catalogCellView = view.Tag as GenericCatalogCellView;

            if (catalogCellView == null)
            {
                catalogCellView = new GenericCatalogCellView();
                // Inflated without a parent, so the root's layout parameters are not applied; the
                // image view's size is set further down instead.
                view = context.LayoutInflater.Inflate(Resource.Layout.gridview_itemphotobutton, null);
                catalogCellView.TextView = view.FindViewById<TextView>(Resource.Id.text);
                catalogCellView.ImageView = view.FindViewById<ImageView>(Resource.Id.imageButton);
                view.Tag = catalogCellView;
            }

            catalogCellView.TextView.Visibility = ViewStates.Gone;
            LinearLayout.LayoutParams layoutParams;

            // DecodeFile gives null for a file it cannot decode, which leaves the image view
            // empty; the using block disposes the managed bitmap wrapper once it has been handed
            // to the view.
            using (var bitmap = BitmapFactory.DecodeFile(items[position]))
            {
                catalogCellView.ImageView.SetImageBitmap(bitmap);
                catalogCellView.ImageView.SetScaleType(ImageView.ScaleType.FitCenter);
                bitmap?.Dispose();
            }

            // With a panelWidth of 200 the image view becomes 200 by 200 pixels, centred
            // horizontally in its cell.
            layoutParams = new LinearLayout.LayoutParams(panelWidth, panelWidth);
            layoutParams.Gravity = GravityFlags.CenterHorizontal;
            catalogCellView.ImageView.LayoutParameters = layoutParams;
            // The following two lines are needed:
            // The scale type determines how the image is displayed.
            catalogCellView.ImageView.SetScaleType(ImageView.ScaleType.FitXy);
            // The padding attribute makes sure there's nice spacing
            // between each item in the GridView.
            catalogCellView.ImageView.SetPadding(8, 8, 8, 8);
            return view;
        }


    }

    /// <summary>
    /// Holds a cell's two views; it derives from Java.Lang.Object because View.Tag only accepts
    /// Java objects.
    /// </summary>
    public class GenericCatalogCellView : Java.Lang.Object
    {
        public TextView TextView { get; set; }
        public ImageView ImageView { get; set; }
    }
}
