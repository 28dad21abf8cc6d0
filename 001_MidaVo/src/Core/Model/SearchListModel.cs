/*
 * Loads one search-list definition and its active search items for a given list ID and profile ID,
 * and returns them as a SearchList value. getList runs a single joined query through
 * SharedModel.SqlReader and keeps the reader in the shared static SharedModel.SkyDBDataReader.
 * List-level settings come from the first row only, and every row, the first included, adds one
 * SearchListItems entry in display order. The shared reader is closed before the result is
 * returned, and SharedModel.skin supplies the default second-list width.
 */
using System;
using MidaVo.Core.Model;
namespace MidaVo.Core.Model
{
    public class SearchListModel
    {

        /// <summary>
        /// A struct, so assigning a SearchList copies its fields. The List_SearchListItems array is
        /// still shared between the copies, because arrays are reference types.
        /// </summary>
        public struct SearchList
        {
            public string ListID;
            public string Lists_displayName;
            public string Lists_displayDescription;
            public string DefaultValue;
            public float ItemHeight;
            public string ListClickParameters;
            public string ListClickFunction;
            public string NextFunction;
            public string NextFunctionParameters;
            public string BackFunction;
            public string BackFunctionParameters;
            public string LineButton1Function;
            public string LineButton2Function;
            public string LineButton3Function;
            public bool FixSelection;
            public int TemplateIndex;
            public int SelectedTemplateIndex;
            public int Lists_DisplaymaximumSearchItems;
            /// <summary>
            /// getList grows this by one element per row. It stays null when the query returns no
            /// rows.
            /// </summary>
            public SearchListItems[] List_SearchListItems;
            /// <summary>
            /// getList sets this to "OPTIONS_MAINMENU" for the MAINMENU list when the column can't
            /// be read, and to "" for any other list.
            /// </summary>
            public string SecoundListID;
            /// <summary>
            /// A stored value of -1, an unreadable column or a non-numeric value all make getList
            /// use SharedModel.skin.SecoundListWidth instead.
            /// </summary>
            public int SecondListWidth;
            public string PreLoadScript;
            public string PostLoadScript;
            public string PopUpFilter01;
            public string PopUpFilter01Label;
            public bool PopUpFilter01MultiSelect;
            public string PopUpFilter02;
            public string PopUpFilter02Label;
            public bool PopUpFilter02MultiSelect;
            public string PopUpFilter02Parents;
            public string PopUpFilter03;
            public string PopUpFilter03Label;
            public bool PopUpFilter03MultiSelect;
            public string PopUpFilter03Parents;
            public bool SavePopUpFiltersHistory;
            public bool SaveTextFiltersHistory;
            /// <summary>
            /// These three are always reset to "" by getList and are not read from the database.
            /// </summary>
            public string PopUpFilter01SelectedValue;
            public string PopUpFilter02SelectedValue;
            public string PopUpFilter03SelectedValue;
            public string ExtendedTagOptions;
            
        }

        /// <summary>
        /// One active row of UIListSearchesItems for the list. getList always starts CurrentQuery
        /// as "".
        /// </summary>
        public struct SearchListItems
        {
            public int displayOrder;
            public string displayDescription;
            public string displayName;
            public string Query;
            public string KeyboardInputType;
            public string CurrentQuery;
            public bool autoSearch;
            public bool IsDefault;

        }

        public enum MenuEnum
        {
            MainMenu
        };

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. For
        /// example, it's becomes it''s. A null input returns null, and concatenating null into the
        /// query adds nothing between the quotes.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns an empty-ID SearchList when no rows match. In that case ListID is "", the items
        /// array is null and the other list fields keep their defaults.
        /// </summary>
        public static SearchList getList(string listID, string ProfileID)
        {
            SearchList SL = new SearchList();
            // The join repeats the UILists columns on every item row. Both IDs pass through
            // SqlQuote. Only items with IsActive = 1 are included, ordered by displayOrder, so
            // array order follows display order.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT UILists.*,  UIListSearchesItems.ID ItemID, UIListSearchesItems.IsActive ItemIsActive, UIListSearchesItems.DisplayOrder  ItemDisplayOrder,UIListSearchesItems.DisplayName  ItemDisplayName, UIListSearchesItems.DisplayDescription  ItemDisplayDescription,  UIListSearchesItems.Query, UIListSearchesItems.IsDefault,  UIListSearchesItems.AutoSearch, UIListSearchesItems.Type, UIListSearchesItems.* FROM UILists,UIListSearchesItems where UILists.ProfileID=UIListSearchesItems.ProfileID and UILists.ProfileID='" + SqlQuote(ProfileID) + "' and UILists.ID=UIListSearchesItems.ListID and UILists.ID= '" + SqlQuote(listID) + "' and UIListSearchesItems.IsActive = 1 order by displayOrder", ref SharedModel.SkyDBDataReader);
            // i is both the row counter and the index of the next item. i == 0 marks the first
            // row, which is the only one that fills the list-level fields.
            int i = 0;
            SL.FixSelection = false;
            SL.ListID = "";
            while (SharedModel.SkyDBDataReader.Read())
            {
                // The list columns are the same on every joined row, so they are read once.
                if (i == 0)
                {
                    SL.ListID = SharedModel.SkyDBDataReader["ID"].ToString();
                    SL.Lists_displayName = SharedModel.SkyDBDataReader["DisplayName"].ToString();
                    SL.Lists_displayDescription = SharedModel.SkyDBDataReader["DisplayDescription"].ToString();
                    SL.DefaultValue = SharedModel.SkyDBDataReader["DefaultValue"].ToString();
                    SL.ListClickFunction = SharedModel.SkyDBDataReader["ListClickFunction"].ToString();
                    SL.ListClickParameters = SharedModel.SkyDBDataReader["ListClickParameters"].ToString();
                    SL.NextFunction = SharedModel.SkyDBDataReader["NextFunction"].ToString();
                    SL.NextFunctionParameters = SharedModel.SkyDBDataReader["NextFunctionParameters"].ToString();
                    SL.BackFunction = SharedModel.SkyDBDataReader["BackFunction"].ToString();
                    SL.BackFunctionParameters = SharedModel.SkyDBDataReader["BackFunctionParameters"].ToString();
                    SL.LineButton1Function = SharedModel.SkyDBDataReader["LineButton1Function"].ToString();
                    SL.LineButton2Function = SharedModel.SkyDBDataReader["LineButton2Function"].ToString();
                    SL.LineButton3Function = SharedModel.SkyDBDataReader["LineButton3Function"].ToString();
                    // These four parses have no try block. A null or non-numeric column throws out
                    // of getList. ItemHeight is parsed as an int and then widened to float, so a
                    // value like "40.5" throws rather than being kept.
                    SL.TemplateIndex = int.Parse(SharedModel.SkyDBDataReader["TemplateIndex"].ToString());
                    SL.SelectedTemplateIndex = int.Parse(SharedModel.SkyDBDataReader["SelectedTemplateIndex"].ToString());
                    SL.ItemHeight = int.Parse(SharedModel.SkyDBDataReader["ItemHeight"].ToString());
                    SL.Lists_DisplaymaximumSearchItems = int.Parse(SharedModel.SkyDBDataReader["DisplaymaximumSearchItems"].ToString());
                    // The optional columns below are each read in their own try. If the column is
                    // absent or its value won't parse, the field gets a fallback instead of
                    // stopping the load.
                    try { SL.SecoundListID = SharedModel.SkyDBDataReader["SecoundListID"].ToString(); }
                    catch
                    {
                        // The MAINMENU list alone gets a hard-coded companion list when
                        // SecoundListID can't be read.
                        if (SL.ListID == "MAINMENU")
                        {
                            SL.SecoundListID = "OPTIONS_MAINMENU";
                        }
                        else
                        {
                            SL.SecoundListID = "";
                        }
                    }
                    // Example: a stored 250 is kept, while a stored -1 becomes the skin's width.
                    try { SL.SecondListWidth = int.Parse(SharedModel.SkyDBDataReader["SecondListWidth"].ToString()); if (SL.SecondListWidth == -1) { SL.SecondListWidth = SharedModel.skin.SecoundListWidth; } }
                    catch { SL.SecondListWidth = SharedModel.skin.SecoundListWidth; }
                    try { SL.PreLoadScript = SharedModel.SkyDBDataReader["PreLoadScript"].ToString(); }
                    catch { SL.PreLoadScript = ""; }
                    try { SL.PostLoadScript = SharedModel.SkyDBDataReader["PostLoadScript"].ToString(); }
                    catch { SL.PostLoadScript = ""; }
                    try { SL.PopUpFilter01 = SharedModel.SkyDBDataReader["PopUpFilter01"].ToString(); }
                    catch { SL.PopUpFilter01 = ""; }
                    try { SL.PopUpFilter01Label = SharedModel.SkyDBDataReader["PopUpFilter01Label"].ToString(); }
                    catch { SL.PopUpFilter01Label = ""; }
                    // bool.Parse accepts only "True" or "False", in any letter case. A text value
                    // such as "1" throws here and the flag falls back to false.
                    try { SL.PopUpFilter01MultiSelect = bool.Parse(SharedModel.SkyDBDataReader["PopUpFilter01MultiSelect"].ToString()); }
                    catch { SL.PopUpFilter01MultiSelect = false; }
                    try { SL.PopUpFilter02 = SharedModel.SkyDBDataReader["PopUpFilter02"].ToString(); }
                    catch { SL.PopUpFilter02 = ""; }
                    try { SL.PopUpFilter02Label = SharedModel.SkyDBDataReader["PopUpFilter02Label"].ToString(); }
                    catch { SL.PopUpFilter02Label = ""; }
                    try { SL.PopUpFilter02MultiSelect = bool.Parse(SharedModel.SkyDBDataReader["PopUpFilter02MultiSelect"].ToString()); }
                    catch { SL.PopUpFilter02MultiSelect = false; }
                    try { SL.PopUpFilter02Parents = SharedModel.SkyDBDataReader["PopUpFilter02Parents"].ToString(); }
                    catch { SL.PopUpFilter02Parents = ""; }
                    try { SL.PopUpFilter03 = SharedModel.SkyDBDataReader["PopUpFilter03"].ToString(); }
                    catch { SL.PopUpFilter03 = ""; }
                    try { SL.PopUpFilter03Label = SharedModel.SkyDBDataReader["PopUpFilter03Label"].ToString(); }
                    catch { SL.PopUpFilter03Label = ""; }
                    try { SL.PopUpFilter03MultiSelect = bool.Parse(SharedModel.SkyDBDataReader["PopUpFilter03MultiSelect"].ToString()); }
                    catch { SL.PopUpFilter03MultiSelect = false; }
                    try { SL.PopUpFilter03Parents = SharedModel.SkyDBDataReader["PopUpFilter03Parents"].ToString(); }
                    catch { SL.PopUpFilter03Parents = ""; }
                    try { SL.SavePopUpFiltersHistory = bool.Parse(SharedModel.SkyDBDataReader["SavePopUpFiltersHistory"].ToString()); }
                    catch { SL.SavePopUpFiltersHistory = false; }
                    try { SL.SaveTextFiltersHistory = bool.Parse(SharedModel.SkyDBDataReader["SaveTextFiltersHistory"].ToString()); }
                    catch { SL.SaveTextFiltersHistory = false; }
                    try { SL.ExtendedTagOptions = SharedModel.SkyDBDataReader["ExtendedTagOptions"].ToString(); }
                    catch { SL.ExtendedTagOptions = ""; }
                    // Selections are cleared on every load, so no previously chosen filter value
                    // survives a call to getList.
                    SL.PopUpFilter01SelectedValue = "";
                    SL.PopUpFilter02SelectedValue = "";
                    SL.PopUpFilter03SelectedValue = "";
                }
                // Built for every row, including the first, so N matching rows give N items.
                SearchListItems li = new SearchListItems();
                li.displayOrder = int.Parse(SharedModel.SkyDBDataReader["ItemDisplayOrder"].ToString());
                li.displayName = SharedModel.SkyDBDataReader["ItemDisplayName"].ToString();
                li.displayDescription = SharedModel.SkyDBDataReader["ItemDisplayDescription"].ToString();
                // Unlike KeyboardInputType, these two parses have no fallback and throw on a null
                // or non-boolean column.
                li.autoSearch = bool.Parse(SharedModel.SkyDBDataReader["autoSearch"].ToString());
                li.IsDefault = bool.Parse(SharedModel.SkyDBDataReader["IsDefault"].ToString());
                li.Query = SharedModel.SkyDBDataReader["query"].ToString();
                // KeyboardInputType becomes "" when its column can't be read.
                try { li.KeyboardInputType = SharedModel.SkyDBDataReader["KeyboardInputType"].ToString(); }
                catch (Exception) { li.KeyboardInputType = ""; }
                li.CurrentQuery = "";
                // Array.Resize on a null array creates a new array of length 1. Each later row
                // copies the array into one that is one element longer: three rows give lengths 1,
                // 2, then 3.
                Array.Resize(ref SL.List_SearchListItems, i + 1);
                SL.List_SearchListItems[i] = li;
                i++;
            }
            // The reader lives in a shared static field, so it is closed here once every row has
            // been consumed.
            SharedModel.SkyDBDataReaderClose();
            return SL;
        }

        public void Dispose()
        {
        }
    }
}
