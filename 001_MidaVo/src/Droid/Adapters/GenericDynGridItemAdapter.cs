/*
 * Turns each GridViewItem into a horizontal row of cells built from its columns, skipping columns
 * of width -1. Every call builds new views and ignores convertView. A failing value or colour
 * conversion only leaves that cell unchecked or uncoloured.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using MidaVo.Droid.Helpers;
using MidaVo.Droid.Screens.DynPages;

namespace MidaVo.Droid.Adapters
{
    /// <summary>
    /// The rows of a page's list view: one cell per column with its width, back colour and
    /// alignment, a check box where the column asks for one. Columns of width -1 are hidden.
    /// </summary>
    public class GenericDynGridItemAdapter : BaseAdapter<GridViewItem>
    {
        protected Activity context;
        protected GridViewItem[] items;

        public GenericDynGridItemAdapter(Activity context, GridViewItem[] items)
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// Indexes straight into the array; an item's position and its ID are the same number.
        /// </summary>
        public override GridViewItem this[int position]
        {
            get { return items[position]; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return items.Length; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var row = new LinearLayout(context);
            foreach (GridViewColumn column in items[position].ColumnsList)
            {
                // -1 equals Android's MatchParent value, so these columns are skipped rather than
                // laid out. Other widths go to the layout as pixels.
                if (column.ColumnWidth == -1) continue;
                TextView cell;
                // CheckBox is a TextView subclass in Android, so one variable serves both kinds of
                // cell.
                if (column.IsCheckBox)
                {
                    cell = new CheckBox(context);
                    try { ((CheckBox)cell).Checked = MidaVo.Core.Helpers.GeneralHelpers.ConvertCharToBit(column.ColumnValue); }
                    catch (System.Exception) { }
                }
                else
                {
                    cell = new TextView(context);
                    cell.Text = column.ColumnValue;
                }
                cell.LayoutParameters = new LinearLayout.LayoutParams(column.ColumnWidth, ViewGroup.LayoutParams.WrapContent);
                try { cell.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(column.ColumnBackGroundColor)); }
                catch (System.Exception) { }
                // A null alignment becomes "" and falls through to left. Matching is on the
                // upper-cased text, so "dir" becomes "DIR" and aligns right.
                switch ((column.ColAlign ?? "").ToUpper())
                {
                    case "CENTER":
                    case "CENTRO":
                    case "C":
                        cell.Gravity = GravityFlags.CenterHorizontal;
                        break;
                    case "RIGHT":
                    case "DIR":
                    case "R":
                        cell.Gravity = GravityFlags.Right;
                        break;
                    default:
                        cell.Gravity = GravityFlags.Left;
                        break;
                }
                // Cells are added in column order, left to right.
                row.AddView(cell);
            }
            return row;
        }
    }
}
