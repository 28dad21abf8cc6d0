/*
 * Binds a list of GenericItemModel entries to Android list rows, and lets a fast-scroll list jump
 * between groups of rows that share an Index value. The constructor indexes the items once: it
 * maps each distinct Index to its first position and keeps string and Java-object copies of those
 * keys. The ISectionIndexer methods only read those structures. GetView inflates or reuses a row,
 * picking a full or compact layout from the smallItem flag. It fills the row's text in the shared
 * skin colour, asks ImageLoader for the picture and sizes it from the shared item height and zoom.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Java.Lang;
using Android.Runtime;
using MidaVo.Droid.Helpers;
using Android.Content.Res;
using MidaVo.Core.Model;

namespace MidaVo.Droid.Adapters
{
    public class GenericOptionItemListAdapter : BaseAdapter<MidaVo.Core.Model.GenericItemModel>, ISectionIndexer
    {
        protected Activity context;
        protected IList<GenericItemModel> items;
        private string[] sections;
        /// <summary>
        /// Same section keys wrapped as Java strings, built once in the constructor and returned as
        /// is by GetSections.
        /// </summary>
        private Java.Lang.Object[] sectionsO;
        /// <summary>
        /// Maps each distinct Index to the position of its first item: for Index values A, A, B at
        /// positions 0 to 2 it holds A at 0 and B at 2, and later items with a repeated key are
        /// skipped.
        /// </summary>
        private Dictionary<string, int> alphaIndexer;
        private bool SmallItem=false;
        public GenericOptionItemListAdapter(Activity context, IList<GenericItemModel> items, bool smallItem = false)
        {
            // This empty list is replaced by the caller's list just below, so a null argument
            // leaves items null.
            this.items = new List<GenericItemModel>();
            // Any exception in this block is swallowed; because SmallItem is set last, a failure
            // part way leaves the compact layout off and sections or sectionsO possibly unset, and
            // the section methods later read them as they are.
            try
            {
                this.context = context;
                this.items = items;
                alphaIndexer = new Dictionary<string, int>();
                for (int i = 0; i < items.Count; i++)
                {
                    var key = items[i].Index;

                    if (!alphaIndexer.ContainsKey(key))
                    {
                        alphaIndexer.Add(key, i);
                    }
                }

                // Section order is the enumeration order of the dictionary's keys, and both
                // GetPositionForSection and GetSectionForPosition rely on this same array.
                sections = new string[alphaIndexer.Keys.Count];
                alphaIndexer.Keys.CopyTo(sections, 0);
                sectionsO = new Java.Lang.Object[sections.Length];
                for (int i = 0; i < sections.Length; i++)
                {
                    sectionsO[i] = new Java.Lang.String(sections[i]);
                }
                SmallItem = smallItem;
            }
            catch { }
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
            get { return this.items.Count; }
        }

        /// <summary>
        /// Reuses convertView when one is given, otherwise inflates ListItemField or the compact
        /// ListItemField2; the compact row has no text3 or OptionsContainer, so those lookups are
        /// done only for the full layout.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            LinearLayout view;

            if (!SmallItem)
                view = (convertView ??
                    context.LayoutInflater.Inflate(
                    MidaVo.Droid.Resource.Layout.ListItemField,
                    parent,
                    false)) as LinearLayout;
            else
                view = (convertView ??
                    context.LayoutInflater.Inflate(
                    MidaVo.Droid.Resource.Layout.ListItemField2,
                    parent,
                    false)) as LinearLayout;

            var text2 = view.FindViewById<TextView>(Resource.Id.text2);
            LinearLayout linearLayout = null;
            if (!SmallItem)
            {
                var text3 = view.FindViewById<TextView>(Resource.Id.text3);
                linearLayout = view.FindViewById<LinearLayout>(Resource.Id.OptionsContainer);
                text3.SetText(items[position].TextDown, TextView.BufferType.Normal);
                text3.SetTextColor(AndroidHelpers.ConvertStringToColor(MidaVo.Core.Model.SharedModel.skin.ForeColor));
                text3.SetTextSize(Android.Util.ComplexUnitType.Dip, 10f);
            }

            var image1 = view.FindViewById<ImageView>(Resource.Id.image1);

            text2.SetText(items[position].TextTop, TextView.BufferType.Normal);

            text2.SetTextColor(AndroidHelpers.ConvertStringToColor(MidaVo.Core.Model.SharedModel.skin.ForeColor));
            text2.SetTextSize(Android.Util.ComplexUnitType.Dip, 14f);
            // Visibility is set on every call because a recycled row may have had its image hidden
            // by an earlier failed load.
            try
            {
                // System.Uri throws on a null or malformed ImageUrl, which sends the row to the
                // catch branch, where the image is hidden and the loader is purged.
                var image_URL = new System.Uri(items[position].ImageUrl);
                image1.Tag = image_URL.ToString();

                //Load the image to the image view
                var imgWrapper = new ImageWrapper(image1, context);

                var res = ImageLoader.DefaultRequestImage(image_URL, imgWrapper);
                // A null result from the loader shows the brokenimage drawable instead of an empty
                // view.
                if (res == null)
                {
                    image1.SetImageResource(Resource.Drawable.brokenimage);
                }
                else
                {
                    image1.SetImageDrawable(res);
                }
                image1.Visibility = ViewStates.Visible;
            }
            catch
            {
                image1.Visibility = ViewStates.Gone;
                ImageLoader.Purge();
            }
            if (!SmallItem)
            {
                // linearLayout is assigned only for the full layout, which is why this offset is
                // guarded by the same flag.
                linearLayout.SetY(1 * AndroidHelpers.Zoom);
            }
            // Makes the image square: with ItemHeight 40 and Zoom 1.5 both sides become 60 pixels,
            // and the cast truncates any fraction.
            image1.LayoutParameters.Height = (int)(SharedModel.current2ndList.ItemHeight * AndroidHelpers.Zoom);
            image1.LayoutParameters.Width = (int)(SharedModel.current2ndList.ItemHeight * AndroidHelpers.Zoom);
            return view;
        }


        public int GetPositionForSection(int section)
        {
            // Returns the first position of that section's key; a section number outside the
            // sections array throws.
            return alphaIndexer[sections[section]];
        }

        public int GetSectionForPosition(int position)
        {
            // Linear search over the keys; an item whose Index is not among them gives -1.
            return Array.IndexOf(sections, items[position].Index);
        }

        public Java.Lang.Object[] GetSections()
        {
            return sectionsO;
        }

        /// <summary>
        /// Same result as the indexer, offered as a named method.
        /// </summary>
        public GenericItemModel GetItemAtPosition(int position)
        {
            return items[position];
        }
    }
}
