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
    /// The main screen every flow returns to: it shows the list SharedModel.MainViewListID as the
    /// list definitions describe it (UILists and its default search query).
    /// </summary>
    [Activity(Label = "MidaVo", MainLauncher = true)]
    public class MainView : Activity
    {
        /// <summary>
        /// Parameters of the function the main screen was opened for; callers clear it.
        /// </summary>
        public static string FunctionParameters { get; set; } = string.Empty;

        ListView lstMain;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MainView);
            lstMain = FindViewById<ListView>(Resource.Id.lstMain);
            LoadList();
        }

        void LoadList()
        {
            SearchListModel.SearchList list = SearchListModel.getList(SharedModel.MainViewListID, SharedModel.currentUser.ProfileID);
            Title = list.Lists_displayName;
            if (list.List_SearchListItems == null) return;

            SearchListModel.SearchListItems search = list.List_SearchListItems.FirstOrDefault(s => s.IsDefault);
            if (search.Query == null) search = list.List_SearchListItems[0];
            SharedModel.current2ndList = list;
            lstMain.Adapter = new GenericOptionItemListAdapter(this, GenericListRepository.LoadGenericListItems(list.ListID, search.Query));
        }
    }
}
