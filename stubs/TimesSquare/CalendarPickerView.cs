// Small working replacement of the TimesSquare calendar (MonoDroid.TimesSquare): the months
// from the first to the last date, one in view; each day is a cell named by its date
// (Tag "yyyy-MM-dd") that selects it when tapped. Highlighted and selected days say so in their
// ContentDescription.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Widget;

namespace MonoDroid.TimesSquare
{
    public class DateSelectedEventArgs : EventArgs
    {
        public DateSelectedEventArgs(DateTime date) { SelectedDate = date; }
        public DateTime SelectedDate { get; }
    }

    public class CalendarPickerView : ListView
    {
        DateTime minDate, maxDate;
        List<DateTime> highlighted = new List<DateTime>();
        int monthInView;

        public CalendarPickerView(Context context) : base(context) { }

        public DateTime SelectedDate { get; private set; }

        public event EventHandler<DateSelectedEventArgs> OnDateSelected;

        /// <summary>Shows the months from minDate up to, not including, maxDate.</summary>
        public FluentInitializer Init(DateTime minDate, DateTime maxDate)
        {
            if (maxDate <= minDate) throw new ArgumentException("minDate must be before maxDate");
            this.minDate = minDate.Date;
            this.maxDate = maxDate.Date;
            SelectedDate = this.minDate;
            Render();
            return new FluentInitializer(this);
        }

        int MonthCount => (maxDate.Year - minDate.Year) * 12 + maxDate.Month - minDate.Month + 1;

        /// <summary>Scrolls to the month at this position, the first month being 0.</summary>
        public new void SetSelection(int position)
        {
            monthInView = Math.Max(0, Math.Min(position, MonthCount - 1));
            Render();
        }

        void Select(DateTime date)
        {
            SelectedDate = date;
            Render();
            OnDateSelected?.Invoke(this, new DateSelectedEventArgs(date));
        }

        void Render()
        {
            // Only the month in view becomes child views, unlike TimesSquare, which lists every
            // month as a row of the ListView.
            RemoveAllViews();
            DateTime first = new DateTime(minDate.Year, minDate.Month, 1).AddMonths(monthInView);
            AddView(new TextView(Context) { Text = first.ToString("MMMM yyyy", CultureInfo.InvariantCulture) });
            for (DateTime day = first; day.Month == first.Month; day = day.AddDays(1))
            {
                var cell = new TextView(Context) { Text = day.Day.ToString(), Tag = day.ToString("yyyy-MM-dd"), Enabled = day >= minDate && day < maxDate };
                var states = new List<string>();
                if (day == SelectedDate) states.Add("selected");
                if (highlighted.Contains(day)) states.Add("highlighted");
                cell.ContentDescription = string.Join(" ", states);
                DateTime date = day;
                cell.Click += (s, e) => { if (cell.Enabled) Select(date); };
                AddView(cell);
            }
        }

        public class FluentInitializer
        {
            readonly CalendarPickerView view;

            internal FluentInitializer(CalendarPickerView view) { this.view = view; }

            public FluentInitializer WithSelectedDate(DateTime selectedDate)
            {
                if (selectedDate.Date < view.minDate || selectedDate.Date >= view.maxDate) throw new ArgumentException("SelectedDate must be between minDate and maxDate");
                view.SelectedDate = selectedDate.Date;
                view.SetSelection((selectedDate.Year - view.minDate.Year) * 12 + selectedDate.Month - view.minDate.Month);
                return this;
            }

            public FluentInitializer WithHighlightedDateByList(List<DateTime> dates)
            {
                view.highlighted = dates.Select(d => d.Date).Distinct().ToList();
                view.Render();
                return this;
            }
        }
    }
}
