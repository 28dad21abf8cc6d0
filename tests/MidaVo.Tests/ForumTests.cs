/*
 * Tests the forum message screen and the multi-select users list it opens to pick recipients. Each
 * test starts from one stored message from U2 to U1, three forum users, and a FORUM_USERS_LIST
 * definition whose search lists the company's users. MultiListView.SelectedItems and the back
 * target of ForumMsgView are static, so the constructor resets them. The tests cover read-only
 * opening, picking recipients, storing one row per recipient, and a failed store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using MidaVo.Core.Model;
using MidaVo.Droid.Screens.Main;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>The forum message screen and the users' multi-select list.</summary>
    public class ForumTests
    {
        /// <summary>
        /// The id is static, so all tests in the class reuse it. The constructor deletes ForumMsg
        /// before each insert, so the id is never stored twice.
        /// </summary>
        static readonly Guid Stored = Guid.NewGuid();

        public ForumTests()
        {
            Session.Load();
            // @p0 is the stored id and @p1 is a null ParentMsgID. The doubled quotes inside the
            // search query are SQL escapes within the string literal.
            App.Sql("DELETE FROM ForumMsg; DELETE FROM ForumMsgUsers; DELETE FROM UILists; DELETE FROM UIListSearchesItems;" +
                    "INSERT INTO ForumMsgUsers (CompanyID, UserID, UserName) VALUES ('C1', 'U1', 'Ana'), ('C1', 'U2', 'Rui'), ('C1', 'U3', 'Eva');" +
                    "INSERT INTO UILists (ID, ProfileID, DisplayName, TemplateIndex, SelectedTemplateIndex, ItemHeight, DisplaymaximumSearchItems) VALUES ('FORUM_USERS_LIST', 'P1', 'Utilizadores', 0, 0, 60, 50);" +
                    "INSERT INTO UIListSearchesItems (ListID, ProfileID, ID, IsActive, DisplayOrder, DisplayName, Query, IsDefault, AutoSearch) VALUES " +
                    "('FORUM_USERS_LIST', 'P1', 'S', 1, 1, 'Todos', 'SELECT UserID AS ID, UserName AS LINE1, '''' AS LINE2 FROM ForumMsgUsers WHERE CompanyID = ''[#COMPANY#]'' ORDER BY UserID', 1, 0);" +
                    "INSERT INTO ForumMsg (MsgID, ParentMsgID, CompanyID, FromUserID, ToUserID, Subject, Description) VALUES (@p0, @p1, 'C1', 'U2', 'U1', 'Stock', 'Falta papel')", Stored.ToString(), DBNull.Value);
            // The selection is static and outlives each test, so it is cleared here.
            MultiListView.SelectedItems = null;
            ForumMsgView.BackPageType = typeof(MainView);
            ForumMsgView.BackPageID = "FORUM";
        }

        static string Text(string view) => ((TextView)App.Host.FindView(view)).Text;

        static void Open(bool isNew, Guid id)
        {
            ForumMsgView.IsNew = isNew;
            ForumMsgView.ForumMessage = new ForumMsgModel { MsgID = id };
            App.Host.Run("start:ForumMsgView");
        }

        [Fact]
        public void StoredMessageOpensReadOnlyUnlessTheUserSentIt()
        {
            Open(false, Stored);
            Assert.Equal("Stock|Falta papel|Ana", Text("txtMessageSubject") + "|" + Text("txtMessage") + "|" + Text("txtTo"));
            // The message was sent by U2, not the session user, so every field and the recipient
            // button are disabled.
            Assert.All(new[] { "txtMessageSubject", "txtMessage", "txtTo", "btnTo" }, v => Assert.False(App.Host.FindView(v).Enabled));

            App.Sql("UPDATE ForumMsg SET FromUserID = 'U1'");
            Open(false, Stored);
            // Once U1 is the sender, the same message opens editable, which shows that the session
            // user is U1.
            Assert.True(App.Host.FindView("txtMessage").Enabled);
        }

        [Fact]
        public void RecipientsArePickedFromTheUsersList()
        {
            Open(true, Guid.NewGuid());
            App.Host.Run("click:btnTo");
            Assert.IsType<MultiListView>(App.Host.CurrentActivity);
            Assert.Equal("Utilizadores", App.Host.CurrentActivity.Title);
            App.Host.Run("item:lstMultiList=0");
            App.Host.Run("item:lstMultiList=2");
            App.Host.Run("item:lstMultiList=0");
            App.Host.Run("item:lstMultiList=1");
            // The clicks 0, 2, 0 and 1 select U1, select U3, deselect U1 and select U2, leaving
            // [U3, U2] in click order.
            Assert.Equal(new[] { "U3", "U2" }, MultiListView.SelectedItems);

            App.Host.Run("back");
            Assert.IsType<ForumMsgView>(App.Host.CurrentActivity);
            // The recipient text lists the names in the users list order (U2 then U3), each
            // followed by a semicolon, not in the order of the clicks.
            Assert.Equal("Rui;Eva;", Text("txtTo"));
        }

        [Fact]
        public void NewMessageIsStoredOncePerRecipientThenTheScreenReturns()
        {
            MultiListView.SelectedItems = new List<string> { "U2", "U3" };
            Open(true, Guid.NewGuid());
            App.Host.Run("text:txtMessageSubject=Reunião");
            App.Host.Run("text:txtMessage=Amanhã");
            // ImageButton[2] stores the message. One row per selected recipient is written, and
            // the screen returns to the back target with the FORUM list.
            App.Host.Run("click:ImageButton[2]");

            Assert.IsType<MainView>(App.Host.CurrentActivity);
            Assert.Equal("FORUM", SharedModel.MainViewListID);
            Assert.Equal("U1:U2:Reunião|U1:U3:Reunião", string.Join("|", SharedModel.GetDataQueryWithColumns("SELECT FromUserID, ToUserID, Subject FROM ForumMsg WHERE Subject = 'Reunião' ORDER BY ToUserID").Item2.Select(r => r["FromUserID"] + ":" + r["ToUserID"] + ":" + r["Subject"])));
            // MainViewListID is shared state, so it is restored for later tests.
            SharedModel.MainViewListID = "MAINMENU";
        }

        [Fact]
        public void FailedStoreIsShownAndTheScreenStays()
        {
            // Renaming the table makes the store fail. The finally block restores it even when an
            // assertion throws, so later tests find ForumMsg.
            App.Sql("ALTER TABLE ForumMsg RENAME TO ForumMsgAway");
            try
            {
                MultiListView.SelectedItems = new List<string> { "U2" };
                Open(true, Guid.NewGuid());
                App.Host.Run("click:ImageButton[2]");
                Assert.IsType<ForumMsgView>(App.Host.CurrentActivity);
                Assert.Equal("Não foi possível guardar a Mensagem!", ((AlertDialog)App.Host.Dialogs.Single()).Message);
            }
            finally
            {
                App.Sql("ALTER TABLE ForumMsgAway RENAME TO ForumMsg");
            }
            // Answering the dialog clears it, so the next Dialogs.Single() only sees the new one.
            App.Host.Run("answer:OK");

            MultiListView.SelectedItems = null;
            // With no recipients selected, the store fails as well and shows the same message.
            Open(true, Guid.NewGuid());
            App.Host.Run("text:txtMessage=Olá");
            App.Host.Run("click:ImageButton[2]");
            Assert.IsType<ForumMsgView>(App.Host.CurrentActivity);
            Assert.Equal("Não foi possível guardar a Mensagem!", ((AlertDialog)App.Host.Dialogs.Single()).Message);
        }
    }
}
