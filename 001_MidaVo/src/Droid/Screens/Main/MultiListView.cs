/*
 * The caller fills the statics before starting this screen, and it then lists the items of ListID
 * for the current user's profile. Each tap toggles the tapped item's ID in SelectedItems and
 * reloads the whole list, so the repository can mark the new selection in the rows it returns.
 * LoadList uses the list's default search query, or its first one if none is default, and stores
 * the list definition in SharedModel.current2ndList. When a caller assigns its own list to
 * SelectedItems, its edits are seen there directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using MidaVo.Droid.Adapters;

namespace MidaVo.Droid.Screens.Main
{
    /// <summary>
    /// Picks items of the list ListID: a tap adds or removes the item's ID in SelectedItems (the
    /// caller's list), Back returns to the caller.
    /// </summary>
    [Activity(Label = "MidaVo.MultiList")]
    public class MultiListView : Activity
    {
        public static string BackPageID = string.Empty;
        public static Type BackPageType;
        /// <summary>
        /// ID of the list definition whose items are shown; LoadList reads it on every reload.
        /// </summary>
        public static string ListID = string.Empty;
        /// <summary>
        /// False makes the picker single-choice: adding an ID first clears every other selection.
        /// </summary>
        public static bool MultiSelect;
        public static IList<string> SelectedItems;

        ListView lstMultiList;
        /// <summary>
        /// The rows given to the current adapter, so a tap's position indexes this list.
        /// </summary>
        IList<GenericItemModel> items;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MultiListView);
            lstMultiList = FindViewById<ListView>(Resource.Id.lstMultiList);
            // With no caller list a new empty one is used, so the first tap can add to it.
            if (SelectedItems == null) SelectedItems = new List<string>();
            lstMultiList.ItemClick += (sender, e) =>
            {
                string id = items[e.Position].ID;
                if (SelectedItems.Contains(id)) SelectedItems.Remove(id);
                else
                {
                    // Example in single-choice mode: with ["A"] selected, a tap on B gives ["B"];
                    // a second tap on B removes it and leaves the list empty.
                    if (!MultiSelect) SelectedItems.Clear();
                    SelectedItems.Add(id);
                }
                // The adapter is rebuilt from the repository after every tap rather than updating
                // one row.
                LoadList();
            };
            LoadList();
        }

        void LoadList()
        {
            SearchListModel.SearchList list = SearchListModel.getList(ListID, SharedModel.currentUser.ProfileID);
            Title = list.Lists_displayName;
            // With no search definitions only the title is set and no rows are loaded.
            if (list.List_SearchListItems == null) return;

            SearchListModel.SearchListItems search = list.List_SearchListItems.FirstOrDefault(s => s.IsDefault);
            if (search.Query == null) search = list.List_SearchListItems[0];
            SharedModel.current2ndList = list;
            // SelectedItems and MultiSelect go to the repository so the returned items reflect the
            // current picks.
            items = GenericListRepository.LoadGenericMultiListItems(ListID, search.Query, SelectedItems, MultiSelect);
            lstMultiList.Adapter = new GenericOptionItemListAdapter(this, items);
        }
    }
}
