// Stand-in for Android (Xamarin's Mono.Android): text widgets keep their text, colours, font
// and input settings; TextChanged fires on every change, as on Android.
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }

        public string Text
        {
            get => text;
            set
            {
                string before = text;
                text = value ?? "";
                if (before != text) TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, before.Length, text.Length));
            }
        }

        public string Hint { get; set; }
        public float TextSize { get; set; } = 14f;
        public Color TextColor { get; private set; } = Color.Black;
        public Typeface Typeface { get; set; } = Typeface.Default;
        public TypefaceStyle TypefaceStyle { get; private set; }
        GravityFlags gravity = GravityFlags.Start | GravityFlags.Top;
        /// <summary>As on Android, a gravity with no horizontal part is given Start, one with no vertical part Top.</summary>
        public GravityFlags Gravity
        {
            get => gravity;
            set => gravity = value | ((value & (GravityFlags.Start | GravityFlags.End)) == 0 ? GravityFlags.Start : 0) | ((value & GravityFlags.FillVertical) == 0 ? GravityFlags.Top : 0);
        }
        public int MaxLines { get; private set; } = int.MaxValue;
        public int Lines { get; private set; }
        public bool SingleLine { get; private set; }
        public bool HorizontallyScrolling { get; private set; }
        InputTypes inputType = InputTypes.ClassText;
        /// <summary>As on Android, a type without TextFlagMultiLine makes the view single-line.</summary>
        public InputTypes InputType { get => inputType; set { inputType = value; SetSingleLine((value & InputTypes.TextFlagMultiLine) == 0); } }
        public IInputFilter[] Filters { get; private set; } = new IInputFilter[0];
        public Text.Method.IMovementMethod MovementMethod { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetText(string value, BufferType type) { Text = value; }
        public void SetTextColor(Color color) { TextColor = color; }
        /// <summary>
        /// The unit is ignored and the size is kept as given, unlike Android, which converts it to
        /// pixels using the unit.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { TextSize = size; }
        public void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; TypefaceStyle = style; }
        public void SetLines(int lines) { Lines = lines; MaxLines = lines; }
        public void SetMaxLines(int maxLines) { MaxLines = maxLines; }
        public void SetSingleLine() { SetSingleLine(true); }
        public void SetSingleLine(bool singleLine) { SingleLine = singleLine; MaxLines = singleLine ? 1 : int.MaxValue; }
        public void SetHorizontallyScrolling(bool whether) { HorizontallyScrolling = whether; }
        public void SetFilters(IInputFilter[] filters) { Filters = filters; }
        public void SetRawInputType(InputTypes type) { inputType = type; }

        /// <summary>Text typed by the user: the input filters apply, as on Android.</summary>
        internal void Type(string value)
        {
            foreach (var filter in Filters)
            {
                // Only length filters take effect in this stub; Android passes typed text through
                // every filter.
                if (filter is InputFilterLengthFilter length && value.Length > length.Max) value = value.Substring(0, length.Max);
            }
            Text = value;
        }

        internal override string Describe() => "\"" + Text.Replace("\r", "").Replace("\n", "\\n") + "\""
            + (gravity != (GravityFlags.Start | GravityFlags.Top) ? " [" + (gravity & (GravityFlags.Start | GravityFlags.End)) + " " + (gravity & GravityFlags.FillVertical) + "]" : "");

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; }
        /// <summary>
        /// Both methods do nothing here, so no selection is kept, whereas Android moves the cursor
        /// or selects the text.
        /// </summary>
        public void SelectAll() { }
        public void SetSelection(int index) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
    }

    public class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Toggle() { Checked = !Checked; }

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            return true;
        }

        internal override string Describe() => base.Describe() + (Checked ? " [checked]" : " [unchecked]");

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public Graphics.Drawables.Drawable Drawable { get; private set; }
        public int ImageResource { get; private set; }
        public ScaleType Scale { get; private set; } = ScaleType.FitCenter;

        public void SetImageBitmap(Bitmap bm) { Drawable = bm == null ? null : new Graphics.Drawables.BitmapDrawable(bm); ImageResource = 0; }
        public void SetImageDrawable(Graphics.Drawables.Drawable drawable) { Drawable = drawable; ImageResource = 0; }
        /// <summary>
        /// The resource is not loaded: Drawable becomes null, whereas Android sets it to the
        /// resource's drawable.
        /// </summary>
        public void SetImageResource(int resId) { ImageResource = resId; Drawable = null; }
        public void SetScaleType(ScaleType scaleType) { Scale = scaleType; }

        internal override string Describe() => DescribeImage() + (Width > 0 && Height > 0 ? " in " + Width + "x" + Height : "");

        string DescribeImage()
        {
            if (ImageResource != 0) return "image @drawable/" + Content.Res.Resources.EntryName(ImageResource, "Drawable");
            var bitmap = (Drawable as Graphics.Drawables.BitmapDrawable)?.Bitmap;
            return bitmap != null ? "image " + bitmap.Width + "x" + bitmap.Height : (Drawable != null ? "image" : "no image");
        }

        public sealed class ScaleType : Java.Lang.Object
        {
            readonly string name;
            ScaleType(string name) { this.name = name; }
            public static readonly ScaleType FitCenter = new ScaleType("FitCenter");
            public static readonly ScaleType FitXy = new ScaleType("FitXy");
            public static readonly ScaleType CenterCrop = new ScaleType("CenterCrop");
            public static readonly ScaleType Center = new ScaleType("Center");
            public override string ToString() => name;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        /// <summary>
        /// Nothing is shown: the text is added to the host's toast list, and the duration given to
        /// MakeText is dropped.
        /// </summary>
        public void Show() { App.ActivityThread.Toasts.Add(text); }
    }

    public enum ToastLength { Short = 0, Long = 1 }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        NumberFlagSigned = 4096, NumberFlagDecimal = 8192,
        TextVariationEmailAddress = 32, TextVariationPassword = 128, TextFlagMultiLine = 131072,
        DatetimeVariationDate = 16, DatetimeVariationTime = 32,
    }

    public interface IInputFilter { }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public string Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
