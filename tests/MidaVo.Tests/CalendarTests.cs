/*
 * Drives the calendar screen through App.Host commands and checks what it shows and what it writes
 * to the Tasks table. Dates are built from the first of the current month, so the seeded tasks
 * (days 3 and 5 for C1, day 7 for C2) land in the month whose name the header must show. The
 * constructor reseeds Tasks, sets the detail query and starts CalendarView, so each test begins on
 * that screen. App.Host and the database are shared by all tests, which run one at a time.
 */
using System;
using System.Linq;
using Android.App;
using Android.Widget;
using MidaVo.Droid.Screens.Main;
using MidaVo.Droid.Screens.Operation;
using MonoDroid.TimesSquare;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>The calendar of scheduled tasks.</summary>
    public class CalendarTests
    {
        /// <summary>
        /// First is midnight on the first of this month. Day(n) is n − 1 days later, formatted
        /// yyyy-MM-dd, so Day(3) is the 3rd.
        /// </summary>
        static readonly DateTime First = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        static string Day(int day) => First.AddDays(day - 1).ToString("yyyy-MM-dd");

        public CalendarTests()
        {
            Session.Load();
            App.Sql("DELETE FROM Tasks; INSERT INTO Tasks (CompanyID, TaskID, TaskDescription, TaskStatus, TaskCompleted, TaskStartTime) VALUES " +
                    "('C1', 'T1', 'Visita Ana', 'SCHEDULED', 0, @p0), ('C1', 'T2', 'Visita Rui', 'SCHEDULED', 0, @p1), ('C1', 'T3', 'Entrega', 'SCHEDULED', 0, @p2), ('C2', 'T4', 'Outra', 'SCHEDULED', 0, @p3)",
                    Day(3) + " 09:00:00", Day(3) + " 15:00:00", Day(5) + " 10:00:00", Day(7) + " 10:00:00");
            // [#TASKSTARTTIME#] stands for the selected day. Rows come out in start-time order, so
            // Visita Ana (09:00) comes before Visita Rui (15:00), and list row 1 is Visita Rui.
            Session.Parameter("TASKS_DETAIL_QUERY", "SELECT TaskID AS ID, TaskDescription AS LINE1, '' AS LINE2 FROM Tasks WHERE date(TaskStartTime) = date('[#TASKSTARTTIME#]') ORDER BY TaskStartTime");
            App.Host.Run("start:CalendarView");
        }

        /// <summary>
        /// Each day cell is found by its yyyy-MM-dd name. Its ContentDescription carries words such
        /// as selected and highlighted.
        /// </summary>
        static string State(string day) => App.Host.FindView(day).ContentDescription;

        static string[] DialogRows()
        {
            var list = (ListView)App.Host.FindView("ListView[0]");
            // Reads the text2 view of each row of the first ListView; the tests expect it to hold
            // the query's LINE1.
            return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(MidaVo.Droid.Resource.Id.text2).Text).ToArray();
        }

        [Fact]
        public void CalendarShowsTodayAndTheDaysWithScheduledTasks()
        {
            var calendar = (CalendarPickerView)App.Host.FindView("calendarTimeSquare");
            Assert.Equal(DateTime.Today, calendar.SelectedDate);
            Assert.Contains("selected", State(DateTime.Today.ToString("yyyy-MM-dd")));
            // Replace strips selected in case today is the 3rd, leaving exactly highlighted. Day
            // 7's only task belongs to C2, so that day must stay unhighlighted.
            Assert.Equal("highlighted", State(Day(3)).Replace("selected", "").Trim());
            Assert.Contains("highlighted", State(Day(5)));
            Assert.DoesNotContain("highlighted", State(Day(7)));
            Assert.Equal(First.ToString("MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture), ((TextView)calendar.GetChildAt(0)).Text);

            Activity shown = App.Host.CurrentActivity;
            // Both ImageButton[3] and back must leave the calendar for another activity;
            // start:CalendarView reopens it in between.
            App.Host.Run("click:ImageButton[3]");
            Assert.NotSame(shown, App.Host.CurrentActivity);
            App.Host.Run("start:CalendarView");
            shown = App.Host.CurrentActivity;
            App.Host.Run("back");
            Assert.NotSame(shown, App.Host.CurrentActivity);
        }

        [Fact]
        public void NewTaskIsScheduledOnTheSelectedDay()
        {
            App.Host.Run("click:" + Day(9));
            App.Host.Run("click:btnNew");
            Assert.IsType<TaskView>(App.Host.CurrentActivity);
            // A new task starts at midnight of the selected day, shown in general short format. It
            // is stored as 00:00:00 with company C1, status SCHEDULED and not completed.
            Assert.Equal(DateTime.Parse(Day(9)).ToString("g"), ((TextView)App.Host.FindView("txtTaskStartTime")).Text);
            App.Host.Run("text:txtTaskDescription=Reunião");
            App.Host.Run("click:btnSave");

            Assert.IsType<CalendarView>(App.Host.CurrentActivity);
            Assert.Equal("C1|SCHEDULED|0|" + Day(9) + " 00:00:00", App.Scalar("SELECT CompanyID || '|' || TaskStatus || '|' || TaskCompleted || '|' || TaskStartTime FROM Tasks WHERE TaskDescription = 'Reunião'"));
            Assert.Contains("highlighted", State(Day(9)));
        }

        [Fact]
        public void DetailListsTheDaysTasksAndOpensOne()
        {
            App.Host.Run("click:" + Day(3));
            App.Host.Run("click:btnDetail");
            Assert.Equal(new[] { "Visita Ana", "Visita Rui" }, DialogRows());

            // The contact changes after the list is shown but before row 1 is opened, and TaskView
            // must show it, so the task is read when it is opened. Its description is disabled
            // because the task already exists.
            App.Sql("UPDATE Tasks SET ContactName = 'Sr. Costa' WHERE TaskID = 'T2'");
            App.Host.Run("item:ListView[0]=1");
            Assert.IsType<TaskView>(App.Host.CurrentActivity);
            Assert.Equal("Visita Rui|" + DateTime.Parse(Day(3) + " 15:00").ToString("g") + "|Sr. Costa",
                string.Join("|", new[] { "txtTaskDescription", "txtTaskStartTime", "txtContactName" }.Select(v => ((TextView)App.Host.FindView(v)).Text)));
            Assert.False(App.Host.FindView("txtTaskDescription").Enabled);
            App.Host.Run("text:txtObservations=Encomenda para janeiro");
            App.Host.Run("click:btnSave");

            Assert.IsType<CalendarView>(App.Host.CurrentActivity);
            Assert.Equal("Encomenda para janeiro|Sr. Costa|Visita Rui", App.Scalar("SELECT Observations || '|' || ContactName || '|' || TaskDescription FROM Tasks WHERE TaskID = 'T2'"));
        }

        [Fact]
        public void DeleteAsksAndRemovesTheTaskOnlyOnYes()
        {
            App.Host.Run("click:" + Day(3));
            App.Host.Run("click:btnDelete");
            App.Host.Run("item:ListView[0]=0");
            // Row 0 is Visita Ana. Answering Não must keep all three C1 tasks; count(*) comes back
            // as a long, hence 3L.
            Assert.Equal("Deseja eliminar a tarefa: Visita Ana?", ((AlertDialog)App.Host.Dialogs.Last()).Message);
            App.Host.Run("answer:Não");
            Assert.Equal(3L, App.Scalar("SELECT count(*) FROM Tasks WHERE CompanyID = 'C1'"));

            App.Host.Run("item:ListView[0]=0");
            App.Host.Run("answer:Sim");
            Assert.Equal("Tarefa eliminada!", ((AlertDialog)App.Host.Dialogs.Last()).Message);
            Assert.Equal(0L, App.Scalar("SELECT count(*) FROM Tasks WHERE TaskID = 'T1'"));
        }

        [Fact]
        public void TodayButtonShowsTheChosenDate()
        {
            // The date is entered in the picker dialog and confirmed with OK. Afterwards no dialog
            // remains, and btnToday shows the date in short date format.
            App.Host.Run("click:btnToday");
            Assert.IsType<DatePickerDialog>(App.Host.Dialogs.Single());
            App.Host.Run("text:DatePicker[0]=2027-02-14");
            App.Host.Run("answer:OK");

            Assert.Equal(new DateTime(2027, 2, 14).ToString("d"), ((Button)App.Host.FindView("btnToday")).Text);
            Assert.Empty(App.Host.Dialogs);
        }
    }
}
