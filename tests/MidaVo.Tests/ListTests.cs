/*
 * Checks how GenericListRepository builds list, multi-select and combo items from SQL, and how
 * SearchListModel reads a UILists definition with its searches. The constructor stores two C1
 * entities and one C2 entity, so queries filtered on the session company return only E1 and E2.
 */
using System.Collections.Generic;
using System.Linq;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>Generic lists from SQL and the list definitions (UILists).</summary>
    public class ListTests
    {
        public ListTests()
        {
            Session.Load();
            App.Sql("DELETE FROM Entity; DELETE FROM UILists; DELETE FROM UIListSearchesItems;" +
                    "INSERT INTO Entity (CompanyID, EntityID, Name, PaymentConditions) VALUES ('C1', 'E1', 'Ana', 'P30'), ('C1', 'E2', 'Bruno', ''), ('C2', 'E3', 'Carla', '')");
        }

        [Fact]
        public void ListItemsComeFromTheirQueryWithSessionValues()
        {
            // [#COMPANY#] is replaced with the session company, which leaves out E3 of C2. ORDER
            // BY Name gives Ana before Bruno.
            var items = GenericListRepository.LoadGenericListItems("LISTS", "SELECT EntityID AS ID, Name AS LINE1, PaymentConditions AS LINE2, '7' AS ICON FROM Entity WHERE CompanyID = '[#COMPANY#]' ORDER BY Name");

            Assert.Equal(new[] { "E1:Ana:P30:7", "E2:Bruno::7" }, items.Select(i => i.ID + ":" + i.TextTop + ":" + i.TextDown + ":" + i.Icon));
            // The query has no Info column, so Info is empty.
            Assert.Equal("", items[0].Info);
            // The ICON value 7 becomes a two-digit file name, LISTS_07.png, under the LISTS
            // folder.
            Assert.EndsWith("/LISTS/LISTS_07.png", items[0].ImageUrl);
        }

        [Fact]
        public void MultiListMarksTheSelectedItems()
        {
            const string query = "SELECT EntityID AS ID, Name AS LINE1, '' AS LINE2, '3' AS ICON FROM Entity WHERE CompanyID = 'C1' ORDER BY Name";
            var multi = GenericListRepository.LoadGenericMultiListItems("LISTS", query, new List<string> { "E2" }, true);
            // In multi-select mode the query ICON of 3 is replaced: 25 for an unselected item and
            // 26 for a selected one.
            Assert.Equal(new[] { "E1:False:25", "E2:True:26" }, multi.Select(i => i.ID + ":" + i.Selected + ":" + i.Icon));

            var single = GenericListRepository.LoadGenericMultiListItems("LISTS", query, new List<string> { "E2" }, false);
            Assert.Equal(new[] { "3", "3" }, single.Select(i => i.Icon));
            // With the flag off, the icons stay as queried, but the selected item is still marked.
            Assert.True(single[1].Selected);
        }

        [Fact]
        public void ComboItemsTakeTheirOptionalColumns()
        {
            var items = GenericListRepository.LoadGenericComboboxItems("LISTS", "SELECT '[#CANCEL#]' AS ID, -1 AS ordem UNION SELECT EntityID, 0 FROM Entity WHERE CompanyID = 'C1' ORDER BY ordem, ID");

            // Without a LINE1 column, TextTop falls back to the ID, except for [#CANCEL#], which
            // shows Cancelar. The ordem value of -1 puts it first.
            Assert.Equal(new[] { "[#CANCEL#]:Cancelar", "E1:E1", "E2:E2" }, items.Select(i => i.ID + ":" + i.TextTop));
            Assert.Equal("P30", GenericListRepository.GetGeneralField("Entity", "EntityID", "PaymentConditions", "E1"));
            // A key with no row gives an empty string rather than null.
            Assert.Equal("", GenericListRepository.GetGeneralField("Entity", "EntityID", "PaymentConditions", "NONE"));
        }

        [Fact]
        public void ListDefinitionHasItsActiveSearchesInOrder()
        {
            // Three searches are stored out of order, and C is inactive.
            App.Sql("INSERT INTO UILists (ID, ProfileID, DisplayName, DefaultValue, TemplateIndex, SelectedTemplateIndex, ItemHeight, DisplaymaximumSearchItems, SecondListWidth, PopUpFilter01MultiSelect) " +
                    "VALUES ('CLIENTS', 'P1', 'Clientes', 'x', 1, 2, 60, 40, -1, 1);" +
                    "INSERT INTO UIListSearchesItems (ListID, ProfileID, ID, IsActive, DisplayOrder, DisplayName, Query, IsDefault, AutoSearch, KeyboardInputType) VALUES " +
                    "('CLIENTS', 'P1', 'B', 1, 2, 'Por nome', 'q2', 0, 1, 'TEXT'), ('CLIENTS', 'P1', 'A', 1, 1, 'Todos', 'q1', 1, 0, ''), ('CLIENTS', 'P1', 'C', 0, 3, 'Inativa', 'q3', 0, 0, '')");

            SearchListModel.SearchList list = SearchListModel.getList("CLIENTS", "P1");

            Assert.Equal("Clientes", list.Lists_displayName);
            // ItemHeight is read as a float.
            Assert.Equal(60f, list.ItemHeight);
            // A stored SecondListWidth of -1 is replaced by the skin's SecoundListWidth.
            Assert.Equal(SharedModel.skin.SecoundListWidth, list.SecondListWidth);
            Assert.True(list.PopUpFilter01MultiSelect);
            // Only active searches are kept, ordered by DisplayOrder, so A (1) comes before B (2)
            // and C is dropped.
            Assert.Equal(new[] { "Todos:q1:True:False", "Por nome:q2:False:True" }, list.List_SearchListItems.Select(i => i.displayName + ":" + i.Query + ":" + i.IsDefault + ":" + i.autoSearch));
            // A profile with no definition gives an empty ListID and a null search list rather
            // than throwing.
            Assert.Equal("", SearchListModel.getList("CLIENTS", "OTHER").ListID);
            Assert.Null(SearchListModel.getList("CLIENTS", "OTHER").List_SearchListItems);
        }
    }
}
