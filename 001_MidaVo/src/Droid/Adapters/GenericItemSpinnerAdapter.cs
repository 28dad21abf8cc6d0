/*
 * Shows each cb_items entry of a combo box as a single TextView carrying its getName value in the
 * skin's fore colour.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using MidaVo.Core.Model;
using MidaVo.Droid.Helpers;
using MidaVo.Droid.Screens.DynPages;

namespace MidaVo.Droid.Adapters
{
    /// <summary>
    /// The items of a page's combo box; each row shows the item's name.
    /// </summary>
    public class GenericItemSpinnerAdapter : BaseAdapter<cb_items>
    {
        protected Activity context;
        protected IList<cb_items> items;

        public GenericItemSpinnerAdapter(Activity context, IList<cb_items> items)
        {
            this.context = context;
            this.items = items;
        }

        public override cb_items this[int position]
        {
            get { return items[position]; }
        }

        public override long GetItemId(int position)
        {
            // Item IDs are the positions, so they shift when the list changes.
            return position;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses convertView only when it is a TextView; any other recycled view is replaced
            // by a new one.
            var view = convertView as TextView ?? new TextView(context);
            view.Text = items[position].getName;
            // The colour is re-read from SharedModel.skin on every bind.
            view.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.ForeColor));
            return view;
        }
    }
}
