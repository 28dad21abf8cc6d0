/*
 * Shows a calendar for the current company with the days that have scheduled tasks highlighted,
 * and lets the user create, open or delete tasks for a chosen day. OnCreate applies the skin
 * theme, loads the layout and skin images, builds a navigation bar in code and sets up the
 * calendar over a two-year window. OnResume attaches the click and selection handlers and OnPause
 * detaches them, so they only run while the screen is in the foreground. The chosen day reaches
 * new tasks through currentDate and reaches the detail or delete list through
 * calendar.SelectedDate. Opening a task sets static fields on TaskView, starts it, then disposes
 * the calendar and finishes this activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using MonoDroid.TimesSquare;
using Java.Util;
using MidaVo.Droid.Helpers;
using MidaVo.Core.Repository;
using MidaVo.Core.Model;
using MidaVo.Core.Helpers;
using System.IO;
using Android.Webkit;
using Android.Graphics;
using MidaVo.Droid.Screens.Operation;

namespace MidaVo.Droid.Screens.Main
{
    [Activity(Label = "MidaVo.Calendar")]
    public class CalendarView : Activity
    {
        private TextView txtTitle;
        private ImageButton btnNavNext;
        private ImageButton btnNavBack;
        private LinearLayout operationLayout;
        /// <summary>
        /// Date shown on btnToday and used to seed the date picker; only HandleDateSet changes it
        /// after creation.
        /// </summary>
        DateTime date = DateTime.Now;
        /// <summary>
        /// Short date text of the last day tapped in the calendar, starting as today; the new-task
        /// handler parses it back with DateTime.Parse, so both conversions depend on the same
        /// current culture.
        /// </summary>
        string currentDate = DateTime.Now.ToShortDateString();
        private Button btnToday;
        private ImageButton btnDetail;
        private ImageButton btnNew;
        private ImageButton btnDelete;
        private TextView lblDetail;
        private TextView lblNew;
        private TextView lblDelete;
        /// <summary>
        /// Handlers are kept in fields so OnPause can remove exactly the delegates that OnResume
        /// added.
        /// </summary>
        EventHandler todayDateClickHandler;
        DatePickerDialog datePicker;
        EventHandler<DateSelectedEventArgs> selectedDateHandler;
        CalendarPickerView calendar;
        EventHandler newClickHandler;
        EventHandler detailClickHandler;
        EventHandler deleteClickHandler;
        /// <summary>
        /// Days that have scheduled tasks, passed to the calendar for highlighting.
        /// </summary>
        List<DateTime> listDates;
        /// <summary>
        /// Adapter of the most recent detail dialog; its item click handler reads rows from it by
        /// position.
        /// </summary>
        Adapters.GenericItemListAdapter adapterGeneric;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The theme is set before SetContentView so the inflated layout picks up the skin's
            // styles; any other skin keeps the activity's default theme.
            if (MidaVo.Core.Model.SharedModel.skinEnum == MidaVo.Core.Model.SharedModel.SkinEnum.lightflatblue)
                SetTheme(Resource.Style.Theme_LightFlatBlue);
            else if (MidaVo.Core.Model.SharedModel.skinEnum == MidaVo.Core.Model.SharedModel.SkinEnum.basicdark)
                SetTheme(Resource.Style.Theme_BasicDark);

            RequestedOrientation = AndroidHelpers.GetScreenOrentation(this);
            System.Threading.Thread.Sleep(100);                     
            SetContentView(Resource.Layout.Calendar);
            // DatePickerDialog takes zero-based months, hence Month - 1: March (3) is passed as 2.
            datePicker = new DatePickerDialog(this, HandleDateSet, date.Year, date.Month - 1, date.Day);
            this.operationLayout = FindViewById<LinearLayout>(Resource.Id.operationLayout);

            btnToday = FindViewById<Button>(Resource.Id.btnToday);
            btnDetail = FindViewById<ImageButton>(Resource.Id.btnDetail);
            btnNew = FindViewById<ImageButton>(Resource.Id.btnNew);
            btnDelete = FindViewById<ImageButton>(Resource.Id.btnDelete);
            lblDetail = FindViewById<TextView>(Resource.Id.lblDetail);
            lblNew = FindViewById<TextView>(Resource.Id.lblNew);
            lblDelete = FindViewById<TextView>(Resource.Id.lblDelete);

            lblDetail.Text = GeneralHelpers.translate("detalhe");
            lblNew.Text = GeneralHelpers.translate("nova");
            lblDelete.Text = GeneralHelpers.translate("apagar");
            btnDetail.SetBackgroundColor(Android.Graphics.Color.Transparent);
            // Each button image is decoded from the skin folder for the current skin rather than
            // taken from app resources.
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/BUTTONS/btnCalDetail.png"))
            { 
                btnDetail.SetImageBitmap(bitmap);
                btnDetail.SetScaleType(ImageView.ScaleType.FitCenter);
                bitmap.Dispose();
            }
            btnNew.SetBackgroundColor(Android.Graphics.Color.Transparent);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/BUTTONS/btnCalAdd.png"))
            { 
                btnNew.SetImageBitmap(bitmap);
                btnNew.SetScaleType(ImageView.ScaleType.FitCenter);
                bitmap.Dispose();
            }
            btnDelete.SetBackgroundColor(Android.Graphics.Color.Transparent);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/BUTTONS/btnCalDel.png"))
            { 
                btnDelete.SetImageBitmap(bitmap);
                btnDelete.SetScaleType(ImageView.ScaleType.FitCenter);
                bitmap.Dispose();
            }
            
            // Format "d" is the current culture's short date pattern.
            btnToday.Text = DateTime.Now.ToString("d");
            Android.Util.DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;
            // This local TableLayout is the navigation bar and hides the operationLayout field
            // inside this method, so this.operationLayout below means the view found in the
            // layout.
            TableLayout operationLayout = new TableLayout(this);
            // Bar height is 92 scaled by Zoom; with Zoom 1.5 it is 138 px.
            ViewGroup.LayoutParams paramsOperation = new ViewGroup.LayoutParams(displayMetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
            operationLayout.SetBackgroundColor(Android.Graphics.Color.Transparent);
            operationLayout.SetPadding(0, 0, 0, 0);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/NavigationBar.png"))
            { 
                Drawable d = new BitmapDrawable(bitmap);
                operationLayout.SetBackgroundDrawable(d);
                d.Dispose();
                bitmap.Dispose();
            }
            
            TableRow row1 = new TableRow(this);
            row1.SetBackgroundColor(Android.Graphics.Color.Transparent);
            row1.LayoutParameters = new TableRow.LayoutParams(displayMetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
            row1.LayoutParameters = new TableRow.LayoutParams(displayMetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
            row1.SetPadding(0, 0, 0, 0);
            btnNavBack = new ImageButton(this);
            btnNavBack.SetBackgroundColor(Android.Graphics.Color.Transparent);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavBack.png"))
            { 
                Drawable d = new BitmapDrawable(bitmap);
                btnNavBack.SetBackgroundDrawable(d);
                d.Dispose();
                bitmap.Dispose();
            }

            btnNavNext = new ImageButton(this);
            btnNavNext.SetBackgroundColor(Android.Graphics.Color.Transparent);
            using (Bitmap bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavNext.png"))
            { 
                Drawable d = new BitmapDrawable(bitmap);
                btnNavNext.SetBackgroundDrawable(d);
                d.Dispose();
                bitmap.Dispose();
            }

            txtTitle = new TextView(this);
            txtTitle.SetX(4 * AndroidHelpers.Zoom);
            txtTitle.SetY(40 * AndroidHelpers.Zoom);
            txtTitle.Text = GeneralHelpers.translate("calendário");
            txtTitle.SetTextSize(Android.Util.ComplexUnitType.Px, (24 * AndroidHelpers.Zoom));
            txtTitle.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.NavLblForeColor));
            txtTitle.SetBackgroundColor(Android.Graphics.Color.Transparent);
            txtTitle.SetSingleLine(true);            
            btnNavBack.SetX(8 * AndroidHelpers.Zoom);
            btnNavBack.SetY(0);
            btnNavNext.SetX(4 * AndroidHelpers.Zoom);
            btnNavNext.SetY(0);
            // The title takes the width left after the two buttons (108 + 92) plus 4: on a 1080 px
            // screen with Zoom 1.5 the title gets 1080 - 306 = 774 px and the buttons get 162 and
            // 138 px.
            row1.AddView(txtTitle, new TableRow.LayoutParams(displayMetrics.WidthPixels - (int)(204 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            row1.AddView(btnNavBack, new TableRow.LayoutParams((int)(108 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            row1.AddView(btnNavNext, new TableRow.LayoutParams((int)(92 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            operationLayout.AddView(row1);
            // AddContentView lays the bar over the inflated content instead of replacing it.
            this.AddContentView(operationLayout, paramsOperation);
            this.operationLayout.SetX(0);
            // The content layout is moved down by the bar's height and shrunk by the same amount,
            // so it sits below the bar: with a 1920 px screen and a 138 px bar it gets 1782 px.
            this.operationLayout.SetY(operationLayout.LayoutParameters.Height);
            this.operationLayout.LayoutParameters = new TableLayout.LayoutParams(displayMetrics.WidthPixels, displayMetrics.HeightPixels - operationLayout.LayoutParameters.Height);     
            
            operationLayout.Dispose();
            row1.Dispose();

           
            // Both navigation buttons only close this screen.
            btnNavNext.Click += delegate
            {
                BackPressed();
            };

            btnNavBack.Click += delegate
            {
                BackPressed();
            };

            calendar = FindViewById<CalendarPickerView>(Resource.Id.calendarTimeSquare);
            // The scheduled dates of the current company are copied into a list for highlighting.
            listDates = new List<DateTime>(TaskRepository.LoadAllScheduledTasks(SharedModel.currentCompany.CompanyID));
            // Selectable range is one year before to one year after now, with today selected and
            // task days highlighted.
            calendar.Init(DateTime.Now.AddYears(-1), DateTime.Now.AddYears(1)).WithSelectedDate(DateTime.Now).WithHighlightedDateByList(listDates);
        }


        protected override void OnResume()
        {
            // Handlers are rebuilt on each resume; OnPause removes them, so repeated resumes don't
            // stack them.
            todayDateClickHandler = (s, args) =>
            {
               // Dialog id 0 reaches OnCreateDialog, which returns the date picker.
               ShowDialog(0);
            };

            selectedDateHandler = (s, args) =>
            {

                // Only the date part is kept, so the new task starts at midnight of the chosen
                // day.
                currentDate = args.SelectedDate.ToShortDateString();
                
            };

            newClickHandler = (s, args) =>
            {
                // TaskView reads these static flags to decide its mode, so every flag is set on
                // each run and none carries over from an earlier task.
                SharedModel.CurrentView = "CALENDAR_APPOINTMENT";
                TaskView.NewTask = true;
                TaskView.TaskDetail = false;
                TaskView.TaskObservation = false;
                TaskView.CompletedTask = false;
                TaskView.NewTaskFromEntity = false;
                TaskView.CurrentTask = new TaskModel();
                TaskView.CurrentTask.TaskID = Guid.Empty.ToString();
                // Parsing the short date string yields midnight of the chosen day.
                TaskView.CurrentTask.TaskStartTime = DateTime.Parse(currentDate);
                Intent intent = new Intent(this, typeof(TaskView));
                // The task screen is started with ClearTop and NewTask, then this activity
                // disposes its calendar and closes.
                intent.AddFlags(ActivityFlags.ClearTop);
                intent.AddFlags(ActivityFlags.NewTask);
                StartActivity(intent);                
                calendar.Dispose();
                Finish();                
            };

            detailClickHandler = (s, args) =>
            {                
                LoadDetail(false);
            };

            deleteClickHandler = (s, args) =>
            {                
                LoadDetail(true);
            };

            calendar.OnDateSelected += selectedDateHandler;
            btnToday.Click += todayDateClickHandler;
            btnNew.Click += newClickHandler;
            btnDetail.Click += detailClickHandler;
            btnDelete.Click += deleteClickHandler;            

            // The calendar is a list with one row per month starting a year back, so position 12
            // is the current month; the call is posted to the UI thread.
            base.RunOnUiThread(new Action(() => { calendar.SetSelection(12); }));

            base.OnResume();
        }

        protected override void OnPause()
        {
            // Removing the same delegate instances keeps a later OnResume from adding duplicate
            // handlers.
            btnToday.Click -= todayDateClickHandler;
            calendar.OnDateSelected -= selectedDateHandler;
            btnNew.Click -= newClickHandler;
            btnDetail.Click -= detailClickHandler;
            btnDelete.Click -= deleteClickHandler;            
            base.OnPause();
        }

        void HandleDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // Only the button text and date change; the calendar selection and currentDate stay as
            // they were.
            date = e.Date;  
            btnToday.Text = date.ToString("d");
        }

        /// <summary>
        /// The same date picker is returned for every dialog id.
        /// </summary>
        protected override Dialog OnCreateDialog(int id, Bundle args)
        {
            return datePicker;
        }

        void LoadDetail(bool toDeleteTask)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            ListView lv = new ListView(this);
            alert.SetView(lv);
            lv.SetBackgroundColor(Android.Graphics.Color.White);
            // The query template comes from an app parameter; its placeholder is replaced with the
            // selected day as zero-padded yyyy-MM-dd HH:mm:ss, so month 3 becomes 03 and a
            // midnight selection gives 00:00:00.
            String SQLstr = SharedModel.GetAppParameter("TASKS_DETAIL_QUERY").StringValue;
            SQLstr = SQLstr.Replace("[#TASKSTARTTIME#]", calendar.SelectedDate.Year.ToString().PadLeft(4, '0') + "-" + calendar.SelectedDate.Month.ToString().PadLeft(2, '0') + "-" + calendar.SelectedDate.Day.ToString().PadLeft(2, '0') + " " + calendar.SelectedDate.Hour.ToString().PadLeft(2, '0') + ":" + calendar.SelectedDate.Minute.ToString().PadLeft(2, '0') + ":" + calendar.SelectedDate.Second.ToString().PadLeft(2, '0'));
            // Rows for the list come from running the built query; the item height comes from the
            // shared default.
            adapterGeneric = new Adapters.GenericItemListAdapter(this, GenericListRepository.LoadGenericListItems(String.Empty, SQLstr), SharedModel.DefaultListItemHeight);
            lv.Adapter = adapterGeneric;
               
            // toDeleteTask is captured, so the same list serves both the delete and the detail
            // buttons.
            lv.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e) {
                if (toDeleteTask)
                {
                    // The task is deleted only when the question call returns true; the prompt
                    // shows the row's top text.
                    if (ErrorHandler.HandleQuestionMessageSync(this, GeneralHelpers.translate("Deseja eliminar a tarefa: ") + adapterGeneric.GetItemAtPosition(e.Position).TextTop + "?"))
                    {
                            // A message is shown whether the delete succeeds or fails; the open
                            // list is not reloaded.
                            if (TaskRepository.DeleteTask(adapterGeneric.GetItemAtPosition(e.Position).ID))
                                ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Tarefa eliminada!"));
                            else
                                ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível eliminar a tarefa!"));
                    }
                }
                else
                {
                    SharedModel.CurrentView = "CALENDAR_APPOINTMENT";               
                    // The full task is loaded by the row's ID before TaskView opens in detail
                    // mode.
                    TaskView.CurrentTask = TaskRepository.LoadTask(adapterGeneric.GetItemAtPosition(e.Position).ID);
                    TaskView.TaskDetail = true;
                    TaskView.NewTask = false;
                    TaskView.TaskObservation = false;
                    TaskView.NewTaskFromEntity = false;
                    TaskView.CompletedTask = false;
                    Intent intent = new Intent(this, typeof(TaskView));
                    intent.AddFlags(ActivityFlags.ClearTop);
                    intent.AddFlags(ActivityFlags.NewTask);
                    StartActivity(intent);                    
                    calendar.Dispose();
                    Finish();                    
                }
            };

            // The dialog is shown at once; the builder is disposed after Show.
            alert.Create();
            alert.Show();
            alert.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Disposes the calendar before finishing; the hardware back key and both navigation
        /// buttons all close the screen through this method.
        /// </summary>
        private void BackPressed()
        {
            this.calendar.Dispose();
            this.Finish();
        }

        /// <summary>
        /// Replaces the default back behaviour so the calendar is disposed before the activity
        /// finishes.
        /// </summary>
        public override void OnBackPressed() 
        {
            BackPressed();
        }
    }
}
