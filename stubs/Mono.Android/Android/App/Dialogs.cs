// Stand-in for Android (Xamarin's Mono.Android): dialogs are recorded on the activity that owns
// them while shown; the host reads them and presses their buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class Dialog : Java.Lang.Object
    {
        internal readonly Context Owner;
        internal readonly List<Tuple<DialogButtonType, string, EventHandler<DialogClickEventArgs>>> Buttons = new List<Tuple<DialogButtonType, string, EventHandler<DialogClickEventArgs>>>();

        public Dialog(Context context) { Owner = context; }

        public string Title { get; private set; }
        internal View ContentView { get; private set; }
        public bool IsShowing => OwnerActivity?.Dialogs.Contains(this) == true;
        public bool Cancelable { get; private set; } = true;

        /// <summary>
        /// With a context that is not an activity, the dialog attaches to the top activity, or to
        /// nothing if none is open; Android throws a bad-token error when such a dialog is shown.
        /// </summary>
        Activity OwnerActivity => Owner as Activity ?? ActivityThread.Top;

        public void SetTitle(string title) { Title = title; }
        public void SetContentView(View view) { ContentView = view; }
        public void SetCancelable(bool flag) { Cancelable = flag; }

        public void Show()
        {
            var activity = OwnerActivity;
            if (activity != null && !activity.Dialogs.Contains(this)) activity.Dialogs.Add(this);
        }

        public void Dismiss() { OwnerActivity?.Dialogs.Remove(this); }
        public void Cancel() { Dismiss(); }
        public void Hide() { Dismiss(); }

        /// <summary>The user presses the button with this text; the dialog closes.</summary>
        internal void Press(string text)
        {
            var button = Buttons.FirstOrDefault(b => string.Equals(b.Item2, text, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException("The dialog has no button \"" + text + "\"");
            Dismiss();
            button.Item3?.Invoke(this, new DialogClickEventArgs((int)button.Item1));
        }

        internal virtual string Describe() => "";
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public string Message { get; private set; }

        public void SetMessage(string message) { Message = message; }
        public void SetView(View view) { SetContentView(view); }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            Buttons.RemoveAll(b => (int)b.Item1 == whichButton);
            Buttons.Add(Tuple.Create((DialogButtonType)whichButton, text, handler));
        }

        internal override string Describe() => Message ?? "";

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;

            public Builder(Context context) { dialog = new AlertDialog(context); }

            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetView(View view) { dialog.SetView(view); return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Positive, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Negative, text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Neutral, text, handler); return this; }
            /// <summary>
            /// This returns the same dialog on every call; Android's builder creates a new dialog
            /// each time.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        /// <summary>
        /// Progress is not clamped to 0..Max here, whereas Android's progress bar keeps it in that
        /// range.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; }
        public ProgressDialogStyle Style { get; private set; }

        public void SetProgressStyle(ProgressDialogStyle style) { Style = style; }

        public static ProgressDialog Show(Context context, string title, string message)
        {
            var dialog = new ProgressDialog(context);
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.Show();
            return dialog;
        }

        internal override string Describe() => base.Describe() + (Style == ProgressDialogStyle.Horizontal ? " [" + Progress + "/" + Max + "]" : "");
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly DatePicker picker;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            picker = new DatePicker(context);
            picker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetView(picker);
            SetButton((int)DialogButtonType.Positive, "OK", (s, e) => callBack?.Invoke(this, new DateSetEventArgs(picker.DateTime)));
            SetButton((int)DialogButtonType.Negative, "Cancel", null);
        }

        public DatePicker DatePicker => picker;

        public void UpdateDate(int year, int monthOfYear, int dayOfMonth) { picker.UpdateDate(year, monthOfYear, dayOfMonth); }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) { Date = date; }
            public DateTime Date { get; }
            public int Year => Date.Year;
            public int MonthOfYear => Date.Month - 1;
            public int DayOfMonth => Date.Day;
        }
    }
}

namespace Android.Widget
{
    /// <summary>A date chooser; months are counted from 0, as on Android.</summary>
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { DateTime = System.DateTime.Today; }

        public DateTime DateTime { get; private set; }
        public int Year => DateTime.Year;
        public int Month => DateTime.Month - 1;
        public int DayOfMonth => DateTime.Day;

        public void UpdateDate(int year, int month, int dayOfMonth) { DateTime = new DateTime(year, month + 1, dayOfMonth); }

        internal override string Describe() => DateTime.ToString("yyyy-MM-dd");
    }
}
