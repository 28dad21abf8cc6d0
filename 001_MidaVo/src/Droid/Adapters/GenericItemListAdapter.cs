/*
 * Binds GenericItemModel items to the ListItemField layout, reusing the recycled view when there
 * is one. The image is always hidden, and both texts take the skin's fore colour on each bind.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using MidaVo.Core.Model;
using MidaVo.Droid.Helpers;

namespace MidaVo.Droid.Adapters
{
    /// <summary>
    /// Rows of items with their top and bottom text, each itemHeight (times Zoom) high.
    /// </summary>
    public class GenericItemListAdapter : BaseAdapter<GenericItemModel>
    {
        protected Activity context;
        protected IList<GenericItemModel> items;
        /// <summary>
        /// Base row height before GetView scales it by AndroidHelpers.Zoom.
        /// </summary>
        readonly int itemHeight;

        public GenericItemListAdapter(Activity context, IList<GenericItemModel> items, int itemHeight)
        {
            this.context = context;
            this.items = items;
            this.itemHeight = itemHeight;
        }

        public override GenericItemModel this[int position]
        {
            get { return items[position]; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The inflated or recycled view is cast with as, so a root that is not a LinearLayout
            // gives null and the next line throws.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListItemField, parent, false)) as LinearLayout;
            var text2 = view.FindViewById<TextView>(Resource.Id.text2);
            var text3 = view.FindViewById<TextView>(Resource.Id.text3);
            text2.SetText(items[position].TextTop, TextView.BufferType.Normal);
            // The colour is re-read from SharedModel.skin at every bind, so a skin change shows on
            // rows drawn afterwards.
            text2.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.ForeColor));
            text3.SetText(items[position].TextDown, TextView.BufferType.Normal);
            text3.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.ForeColor));
            view.FindViewById<ImageView>(Resource.Id.image1).Visibility = ViewStates.Gone;
            // The int cast truncates the product: a height of 45 at Zoom 1.5 gives 67.5 and so 67.
            view.LayoutParameters.Height = (int)(itemHeight * AndroidHelpers.Zoom);
            return view;
        }

        /// <summary>
        /// Same result as the indexer.
        /// </summary>
        public GenericItemModel GetItemAtPosition(int position)
        {
            return items[position];
        }
    }
}
