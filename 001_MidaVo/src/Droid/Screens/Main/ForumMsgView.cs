/*
 * An Android screen for writing a new forum message or viewing an existing one, with subject,
 * recipient and message fields and a navigation bar built in code. Callers set the static fields
 * (IsNew, ForumMessage, BackPageType, BackPageID) before starting it, since OnCreate reads them
 * directly. Recipients are chosen in MultiListView through the shared static SelectedItems list,
 * which OnResume reads back and turns into names in the To field. The next button saves a new
 * message once per recipient. Both the next and back buttons then restart the activity named by
 * BackPageType and close this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using MidaVo.Droid.Core;
using MidaVo.Droid.Helpers;
using MidaVo.Core.Model;
using MidaVo.Core.Helpers;
using MidaVo.Core.Repository;
using Android.Views;
using Android.Widget;
using MidaVo.Droid.Core.Repository;
using Android.OS;
using Android.Util;
using MidaVo.Core.Core.Model;

namespace MidaVo.Droid.Screens.Main
{
    [Activity(Label = "MidaVo.ForumMsg")]
    public class ForumMsgView : Activity
    {
        private TextView txtTitle;
        private ImageButton btnNavNext;
        private ImageButton btnNavBack;
        private TableLayout operationLayout;
        private TextView lblSubject;
        private EditText txtMessageSubject;
        private TextView lblTo;
        private EditText txtTo;
        private ImageButton btnTo;
        private TextView lblAppointMessage;
        private EditText txtMessage;
        /// <summary>
        /// When false, OnCreate reloads ForumMessage from the repository by its MsgID, so
        /// ForumMessage must already hold that ID.
        /// </summary>
        public static bool IsNew = false;
        /// <summary>
        /// Shared with the calling screen. NextPressed writes the edited fields into it, and its
        /// MsgID and ParentMsgID change while it is being saved.
        /// </summary>
        public static ForumMsgModel ForumMessage;
        /// <summary>
        /// Recipient user IDs as strings. In OnResume this can become the same list object as
        /// MultiListView.SelectedItems, so changes made there show up here.
        /// </summary>
        IList<string> SelectedUsers;
        public static string BackFunctionParameter;
        /// <summary>
        /// Only used when BackPageType is MainView, where BackPressed copies it into
        /// SharedModel.MainViewListID.
        /// </summary>
        public static String BackPageID = string.Empty;
        /// <summary>
        /// Kept in a field so OnPause can detach the exact delegate that OnResume attached.
        /// </summary>
        EventHandler btnToClickHandler;
        IList<GenericItemModel> UsersList = new List<GenericItemModel>();

        public static Type BackPageType;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The theme is chosen before SetContentView so the inflated layout uses the selected
            // skin.
            base.OnCreate(savedInstanceState);
            //Skin
            if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
            {
                this.SetTheme(Resource.Style.CustomTheme_WhiteNew);
            }
            else if (SharedModel.skinEnum == SharedModel.SkinEnum.defaultSkin)
            {
                this.SetTheme(Resource.Style.CustomTheme_ConGesPlus);
            }
            RequestedOrientation = AndroidHelpers.GetScreenOrentation(this);
            SetContentView(Resource.Layout.ForumMsgView);

            operationLayout = FindViewById<TableLayout>(Resource.Id.operationLayout);
            lblSubject = FindViewById<TextView>(Resource.Id.lblSubject);
            txtMessageSubject = FindViewById<EditText>(Resource.Id.txtMessageSubject);
            lblTo = FindViewById<TextView>(Resource.Id.lblTo);
            txtTo = FindViewById<EditText>(Resource.Id.txtTo);
            btnTo = FindViewById<ImageButton>(Resource.Id.btnTo);
            lblAppointMessage = FindViewById<TextView>(Resource.Id.lblAppointMessage);
            txtMessage = FindViewById<EditText>(Resource.Id.txtMessage);

            if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
            {
                txtMessage.SetBackgroundResource(Resource.Drawable.multiline_edittext_background);
            }
            else if (SharedModel.skinEnum == SharedModel.SkinEnum.defaultSkin)
            {
                txtMessage.SetBackgroundColor(new Android.Graphics.Color(226, 237, 203));
            }

            btnTo.SetBackgroundColor(Android.Graphics.Color.Transparent);
            // The recipient button image is read from the skin folder on disk rather than from app
            // resources.
            using (
                Android.Graphics.Bitmap bmp = Android.Graphics.BitmapFactory.DecodeFile(
                    SharedModel.appSkinImagesPath + @"/BUTTONS/obs.png")
            )
            {
                btnTo.SetImageBitmap(bmp);
                btnTo.SetScaleType(ImageView.ScaleType.FitCenter);
                bmp.Dispose();
            }



            lblSubject.Text = GeneralHelpers.translate("assunto");
            lblTo.Text = GeneralHelpers.translate("para");
            lblAppointMessage.Text = GeneralHelpers.translate("mensagem");

            // Both fields start empty; for an existing message, loadMsg2Screen fills them below.
            txtMessage.Text = "";
            txtMessageSubject.Text = "";

            SelectedUsers = new List<string>();

            #region Décor

            // Everything sized here is scaled by AndroidHelpers.Zoom; for example, a Zoom of 1.5
            // makes the 92-unit bar 138 pixels tall.
            DisplayMetrics screen = this.Resources.DisplayMetrics;
            TableLayout ContentLayoutHolder = new TableLayout(this);
            ViewGroup.LayoutParams TableLayout_LayoutParams = new ViewGroup.LayoutParams(screen.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
            ContentLayoutHolder.SetBackgroundColor(Android.Graphics.Color.Transparent);
            ContentLayoutHolder.SetPadding(0, 0, 0, 0);

            using (
                Android.Graphics.Bitmap bmp = Android.Graphics.BitmapFactory.DecodeFile(
                                    SharedModel.appSkinImagesPath + @"/NavigationBar.png")
            )
            {
                using (
                    Android.Graphics.Drawables.Drawable drawable = new Android.Graphics.Drawables.BitmapDrawable(bmp)
                )
                {
                    ContentLayoutHolder.SetBackgroundDrawable(drawable);
                    drawable.Dispose();
                    bmp.Dispose();
                }
            }
            TableRow mNavigationActionBarLayout = new TableRow(this);
            mNavigationActionBarLayout.SetBackgroundColor(Android.Graphics.Color.Transparent);
            mNavigationActionBarLayout.LayoutParameters = new TableRow.LayoutParams(screen.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
            mNavigationActionBarLayout.LayoutParameters = new TableRow.LayoutParams(screen.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
            mNavigationActionBarLayout.SetPadding(0, 0, 0, 0);
            btnNavBack = new ImageButton(this);
            btnNavBack.SetBackgroundColor(Android.Graphics.Color.Transparent);
            using (
                Android.Graphics.Bitmap bmp = Android.Graphics.BitmapFactory.DecodeFile(
                                    SharedModel.appSkinImagesPath + @"/btnNavBack.png")
            )
            {
                using (
                    Android.Graphics.Drawables.Drawable drawable = new Android.Graphics.Drawables.BitmapDrawable(bmp)
                )
                {
                    btnNavBack.SetBackgroundDrawable(drawable);
                    drawable.Dispose();
                    bmp.Dispose();
                }
            }
            btnNavNext = new ImageButton(this);
            btnNavNext.SetBackgroundColor(Android.Graphics.Color.Transparent);
            using (
                Android.Graphics.Bitmap bmp = Android.Graphics.BitmapFactory.DecodeFile(
                                    SharedModel.appSkinImagesPath + @"/btnNavNext.png")
            )
            {
                using (
                    Android.Graphics.Drawables.Drawable drawable = new Android.Graphics.Drawables.BitmapDrawable(bmp)
                )
                {
                    btnNavNext.SetBackgroundDrawable(drawable);
                    drawable.Dispose();
                    bmp.Dispose();
                }
            }
            txtTitle = new TextView(this);
            txtTitle.SetX(4f * AndroidHelpers.Zoom);
            txtTitle.SetY(40f * AndroidHelpers.Zoom);
            txtTitle.Text = GeneralHelpers.translate("nova mensagem");
            txtTitle.SetTextSize(Android.Util.ComplexUnitType.Px, (float)(24f * AndroidHelpers.Zoom));
            txtTitle.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.NavLblForeColor));
            txtTitle.SetBackgroundColor(Android.Graphics.Color.Transparent);
            txtTitle.SetSingleLine(true);
            btnNavBack.SetX(8f * AndroidHelpers.Zoom);
            btnNavBack.SetY(0);
            btnNavNext.SetX(4f * AndroidHelpers.Zoom);
            btnNavNext.SetY(0);
            // The title gets the screen width minus 204 zoomed units, which leaves room for the
            // back (108) and next (92) buttons. At 1080 pixels wide and Zoom 1, the title is 876
            // pixels wide.
            mNavigationActionBarLayout.AddView(txtTitle, new TableRow.LayoutParams((screen.WidthPixels) - (int)(204f * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            mNavigationActionBarLayout.AddView(btnNavBack, new TableRow.LayoutParams((int)(108f * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            mNavigationActionBarLayout.AddView(btnNavNext, new TableRow.LayoutParams((int)(92f * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            ContentLayoutHolder.AddView(mNavigationActionBarLayout);
            // AddContentView lays the bar over the inflated layout instead of replacing it, so the
            // form below must be moved out from under it.
            AddContentView(ContentLayoutHolder, TableLayout_LayoutParams);


            operationLayout.SetX(0);
            // The form starts just below the bar. Its height subtracts a fixed 500 pixels that is
            // not scaled by Zoom.
            operationLayout.SetY(ContentLayoutHolder.LayoutParameters.Height);
            operationLayout.LayoutParameters = new TableLayout.LayoutParams(screen.WidthPixels, screen.HeightPixels - 500);

            // Next saves and then leaves; back leaves without saving.
            btnNavNext.Click += (object sender, EventArgs e) => { NextPressed(); };
            btnNavBack.Click += (object sender, EventArgs e) => { BackPressed(); };

            #endregion

            if (!IsNew)
            {
                ForumMessage = ForumMsgRepository.LoadMsg((Guid)ForumMessage.MsgID);
                loadMsg2Screen();
            }

        }

        /// <summary>
        /// Fills the form from the reloaded message and shows its recipients. The screen becomes
        /// read-only when the current user is not the sender.
        /// </summary>
        private void loadMsg2Screen()
        {
            txtMessage.Text = ForumMessage.Description;
            txtMessageSubject.Text = ForumMessage.Subject;
            // This assigns the message's own ToUserID list, not a copy, so later edits to
            // SelectedUsers change that list too.
            SelectedUsers = ForumMessage.ToUserID;
            LoadMultiUsers();
            if ((ForumMessage.FromUserID != SharedModel.currentUser.UserID) && !IsNew)
            {
                txtMessage.Enabled = false;
                txtMessageSubject.Enabled = false;
                txtTo.Enabled = false;
                btnTo.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the To field from the users of the current company, keeping only those in
        /// SelectedUsers. If nothing is selected, every company user is listed.
        /// </summary>
        private void LoadMultiUsers()
        {
            UsersList = new List<GenericItemModel>();
            // Single quotes in the company ID are doubled so the value stays inside its SQL string
            // literal.
            string SQL = "SELECT UserID AS ID, UserName AS LINE1, '' AS LINE2, '' as LIST_NAME, '' as CANCEL_LBL, 0 as ordem"
                       + "  FROM ForumMsgUsers"
                       + " where companyID = '" + (SharedModel.currentCompany.CompanyID + "").Replace("'", "''") + "' "
                       + " order by UserID";
            UsersList = GenericListRepository.LoadGenericListItems("", SQL);
            if (SelectedUsers.Count() > 0)
            {
                // IDs are matched as strings against GenericItemModel.ID.
                UsersList = UsersList.Where(w => SelectedUsers.Any(z => z.ToString() == w.ID)).ToList();
            }

            txtTo.Text = "";
            // With several matches the text becomes "A;B;", including the trailing semicolon. With
            // exactly one selected ID it is just the name, and the loop stops after the first
            // match.
            foreach (GenericItemModel u in UsersList)
            {
                txtTo.Text += u.TextTop + ";";
                // This checks the number of selected IDs, not matched users. One selected ID with
                // no matching user leaves the field empty.
                if (SelectedUsers.Count() == 1)
                {
                    txtTo.Text = u.TextTop;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the form into ForumMessage and saves only when IsNew. For an existing message
        /// nothing is written, and the screen simply returns.
        /// </summary>
        private void NextPressed()
        {
            ForumMessage.Description = txtMessage.Text;
            ForumMessage.Subject = txtMessageSubject.Text;
            // Copies the selection, so the loop below is not affected when SelectedUsers is later
            // replaced.
            ForumMessage.ToUserID = SelectedUsers.ToList();

            if (IsNew)
            {
                // A new message needs a recipient; without one nothing is saved and the screen stays.
                if (ForumMessage.ToUserID.Count == 0)
                {
                    ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível guardar a Mensagem!"), "");
                    return;
                }
                // Saves one record per recipient. After each save, the next record takes the saved
                // MsgID as its parent and gets a fresh ID. With recipients X and Y, Y's record
                // points to X's record.
                foreach (string UserID in ForumMessage.ToUserID)
                {
                    // A failure stops the loop and keeps the screen open. Records already added
                    // for earlier recipients are not undone here.
                    if (!ForumMsgRepository.AddNewMsg(ForumMessage, UserID))
                    {
                        ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível guardar a Mensagem!"), "");
                        return;
                    }
                    // Se estamos a falar de uma nova mensagem, colocamos a respectiva parentMSg
                    ForumMessage.ParentMsgID = (Guid)ForumMessage.MsgID;
                    // Geramos um novo MsgID
                    ForumMessage.MsgID = Guid.NewGuid();
                }
            }
            BackPressed();
        }

        /// <summary>
        /// Runs on first show and again after returning from the recipient picker. The click
        /// handler is created and attached each time because OnPause removes it.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            // Opens the multi-select user list, passing the current selection through
            // MultiListView's static fields so the picker can show and change it.
            btnToClickHandler = (object s, EventArgs args) =>
            {
                MultiListView.BackPageID = "";
                MultiListView.BackPageType = null;
                MultiListView.ListID = "FORUM_USERS_LIST";
                MultiListView.MultiSelect = true;
                MultiListView.SelectedItems = SelectedUsers;
                Intent screen = new Intent(this, typeof(MultiListView));
                screen.AddFlags(ActivityFlags.ClearTop);
                screen.AddFlags(ActivityFlags.NewTask);
                StartActivity(screen);
                // Detaches the click handler before leaving, so a second tap cannot start the
                // picker again.
                OnPause();
            };

            // A non-null list from the picker replaces the local selection. The To field is
            // refreshed only when that list is not empty.
            if (MultiListView.SelectedItems == null)
            {
                MultiListView.SelectedItems = new List<string>();
            }
            else
            {
                SelectedUsers = MultiListView.SelectedItems;
                if (SelectedUsers.Count() > 0)
                {
                    LoadMultiUsers();
                }
            }
            btnTo.Click += btnToClickHandler;
        }


        /// <summary>
        /// Without this removal, each OnResume would add another subscription, and one tap would
        /// open the picker several times.
        /// </summary>
        protected override void OnPause()
        {
            btnTo.Click -= btnToClickHandler;
            base.OnPause();
        }


        /// <summary>
        /// Clears both the local and the shared selection, so the next message starts with no
        /// recipients.
        /// </summary>
        private void BackPressed()
        {
            SelectedUsers = new List<string>();
            MultiListView.SelectedItems = new List<string>();
            if (BackPageType == typeof(MainView))
            {
                SharedModel.MainViewListID = BackPageID;
            }
            SharedModel.CurrentView = string.Empty;
            // ClearTop with NewTask brings the target screen forward, and Finish removes this one
            // from the back stack.
            Intent screen = new Intent(this, BackPageType);
            screen.AddFlags(ActivityFlags.ClearTop);
            screen.AddFlags(ActivityFlags.NewTask);
            StartActivity(screen);
            Finish();
        }

        /// <summary>
        /// The hardware back key follows the same path as the on-screen back button and discards
        /// unsaved edits.
        /// </summary>
        public override void OnBackPressed()
        {
            BackPressed();
        }

    }
}
