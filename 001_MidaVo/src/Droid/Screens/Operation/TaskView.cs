/*
 * The caller sets a mode flag and CurrentTask, then starts this screen. OnCreate applies the skin
 * theme, inflates the form, builds a navigation bar in code on top of it, fills the fields from
 * CurrentTask and enables them by mode. Saving either schedules a new task or stores the contact
 * and notes of an existing one, then leaves, or shows an error and stays. Both navigation buttons,
 * the system Back and a successful save all leave through BackPressed, which restarts the calendar
 * when it opened this screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using MidaVo.Droid.Helpers;
using MidaVo.Droid.Screens.Main;

namespace MidaVo.Droid.Screens.Operation
{
    /// <summary>
    /// The task screen. Its callers set what it opens for before starting it: a new task, a
    /// task's detail, its notes, a completed task or a new task for the current entity.
    /// </summary>
    [Activity(Label = "MidaVo.Task")]
    public class TaskView : Activity
    {
        /// <summary>
        /// NewTask and NewTaskFromEntity act the same here: either one picks the "new task" title,
        /// an editable description and scheduling on save.
        /// </summary>
        public static bool NewTask;
        public static bool TaskDetail;
        public static bool TaskObservation;
        /// <summary>
        /// Makes the screen read-only: the contact and notes are disabled and Save is hidden.
        /// </summary>
        public static bool CompletedTask;
        public static bool NewTaskFromEntity;
        /// <summary>
        /// Must be set before the screen starts, because OnCreate reads it at once. SaveTask writes
        /// the edited fields back into this same object before handing it to the repository.
        /// </summary>
        public static TaskModel CurrentTask;

        private TextView txtTitle;
        private ImageButton btnNavNext;
        private ImageButton btnNavBack;
        private TableLayout operationLayout;
        private EditText txtTaskDescription;
        private TextView txtTaskStartTime;
        private EditText txtContactName;
        private EditText txtObservations;
        private ImageView btnSave;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The theme is applied before SetContentView, so the inflated views use it.
            if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
                SetTheme(Resource.Style.Theme_LightFlatBlue);
            RequestedOrientation = AndroidHelpers.GetScreenOrentation(this);
            SetContentView(Resource.Layout.TaskView);

            operationLayout = FindViewById<TableLayout>(Resource.Id.operationLayout);
            txtTaskDescription = FindViewById<EditText>(Resource.Id.txtTaskDescription);
            txtTaskStartTime = FindViewById<TextView>(Resource.Id.txtTaskStartTime);
            txtContactName = FindViewById<EditText>(Resource.Id.txtContactName);
            txtObservations = FindViewById<EditText>(Resource.Id.txtObservations);
            btnSave = FindViewById<ImageView>(Resource.Id.btnSave);

            FindViewById<TextView>(Resource.Id.lblTaskDescription).Text = GeneralHelpers.translate("descrição");
            FindViewById<TextView>(Resource.Id.lblTaskStartTime).Text = GeneralHelpers.translate("início");
            FindViewById<TextView>(Resource.Id.lblContactName).Text = GeneralHelpers.translate("contacto");
            FindViewById<TextView>(Resource.Id.lblObservations).Text = GeneralHelpers.translate("observações");

            // The skin's save image is loaded from the skin image folder for the current skin.
            AndroidHelpers.SetImageBackgroud(ref btnSave, SharedModel.appSkinImagesPath + "/BUTTONS/btnSave.png");

            #region Navigation bar

            // The bar's sizes use the screen width and the Zoom factor, so it scales with the
            // display.
            DisplayMetrics screen = Resources.DisplayMetrics;
            TableLayout navBarLayout = new TableLayout(this);
            navBarLayout.SetPadding(0, 0, 0, 0);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/NavigationBar.png"))
                navBarLayout.SetBackgroundDrawable(new BitmapDrawable(bitmap));
            TableRow navBarRow = new TableRow(this);
            navBarRow.SetBackgroundColor(Color.Transparent);
            btnNavBack = new ImageButton(this);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavBack.png"))
                btnNavBack.SetBackgroundDrawable(new BitmapDrawable(bitmap));
            btnNavNext = new ImageButton(this);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavNext.png"))
                btnNavNext.SetBackgroundDrawable(new BitmapDrawable(bitmap));
            txtTitle = new TextView(this);
            // The title sits 4 px from the left and 40 px down, scaled by Zoom.
            txtTitle.SetX(4 * AndroidHelpers.Zoom);
            txtTitle.SetY(40 * AndroidHelpers.Zoom);
            txtTitle.Text = GeneralHelpers.translate(NewTask || NewTaskFromEntity ? "nova tarefa" : "tarefa");
            txtTitle.SetTextSize(ComplexUnitType.Px, 24 * AndroidHelpers.Zoom);
            txtTitle.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.NavLblForeColor));
            txtTitle.SetSingleLine(true);
            // The title takes the width left after the two buttons and a margin (108 + 92 + 4).
            navBarRow.AddView(txtTitle, new TableRow.LayoutParams(screen.WidthPixels - (int)(204 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            // Example: with Zoom 1.5 the Back button is 162 px and Next is 138 px wide. On a 1080
            // px screen the title gets 1080 - 306 = 774 px.
            navBarRow.AddView(btnNavBack, new TableRow.LayoutParams((int)(108 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            navBarRow.AddView(btnNavNext, new TableRow.LayoutParams((int)(92 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            navBarLayout.AddView(navBarRow);
            // AddContentView lays the bar over the inflated layout as another top-level view, with
            // a height of (int)(92 * Zoom).
            AddContentView(navBarLayout, new ViewGroup.LayoutParams(screen.WidthPixels, (int)(92 * AndroidHelpers.Zoom)));
            // The form is moved down by the bar's height, so the bar does not cover its first
            // rows.
            operationLayout.SetY(navBarLayout.LayoutParameters.Height);

            // As on the calendar, both navigation buttons leave the screen the way Back does.
            btnNavBack.Click += (sender, e) => BackPressed();
            btnNavNext.Click += (sender, e) => BackPressed();
            btnSave.Click += (sender, e) => SaveTask();

            #endregion

            // Every mode fills the fields from CurrentTask, so a new task arrives with its start
            // time and any defaults already set.
            txtTaskDescription.Text = CurrentTask.TaskDescription;
            // "g" is the general short date and short time pattern of the current culture.
            txtTaskStartTime.Text = CurrentTask.TaskStartTime.ToString("g");
            txtContactName.Text = CurrentTask.ContactName;
            txtObservations.Text = CurrentTask.Observations;

            // A new task is described; a stored one gets its contact and notes; a completed one is
            // only shown.
            bool isNew = NewTask || NewTaskFromEntity;
            // New task: only the description is editable. Stored task: only the contact and notes
            // are editable. Completed task: nothing is editable and Save is hidden.
            txtTaskDescription.Enabled = isNew;
            txtContactName.Enabled = txtObservations.Enabled = !isNew && !CompletedTask;
            if (CompletedTask) btnSave.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// A new task is scheduled on its day; a stored task gets its contact and notes. After a
        /// save the screen closes.
        /// </summary>
        private void SaveTask()
        {
            bool saved;
            try
            {
                if (NewTask || NewTaskFromEntity)
                {
                    CurrentTask.TaskDescription = txtTaskDescription.Text;
                    // A new task is given the status "SCHEDULED" before the repository schedules
                    // it.
                    CurrentTask.TaskStatus = "SCHEDULED";
                    saved = TaskRepository.ScheduleNewTask(CurrentTask);
                }
                else
                {
                    CurrentTask.ContactName = txtContactName.Text;
                    CurrentTask.Observations = txtObservations.Text;
                    // For a stored task only the contact and notes are taken from the form; the
                    // description field is disabled in that mode.
                    saved = TaskRepository.SaveTaskObservations(CurrentTask);
                }
            }
            catch (Exception ex)
            {
                // A thrown error is logged and treated like a false result, so the user sees the
                // same message either way.
                GeneralHelpers.SaveToLog(ex.Message, "TaskView SaveTask", true);
                saved = false;
            }

            // On success the screen leaves just as Back would; on failure it stays open with the
            // user's input.
            if (saved)
                BackPressed();
            else
                ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível gravar a tarefa!"));
        }

        /// <summary>
        /// The calendar closed itself when it opened this screen, so it is started again.
        /// </summary>
        private void BackPressed()
        {
            // Only a screen opened from the calendar appointment view restarts the calendar.
            if (SharedModel.CurrentView == "CALENDAR_APPOINTMENT")
            {
                Intent calendar = new Intent(this, typeof(CalendarView));
                // ClearTop reuses an existing CalendarView in the task and closes the activities
                // above it, and NewTask lets the start run as a new task if needed.
                calendar.AddFlags(ActivityFlags.ClearTop);
                calendar.AddFlags(ActivityFlags.NewTask);
                StartActivity(calendar);
            }
            // Reset on every exit, whether or not the calendar was started.
            SharedModel.CurrentView = string.Empty;
            Finish();
        }

        /// <summary>
        /// The system Back takes the same path, so the calendar restart also happens here;
        /// base.OnBackPressed is not called, and Finish closes the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            BackPressed();
        }
    }
}
