// Stand-in for Android (Xamarin's Mono.Android): a view keeps what is set on it; events fire
// when the host performs input on it.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    /// <summary>
    /// Views neither draw nor measure: Invalidate and RequestLayout do nothing. Width and Height
    /// return the layout parameters' values, so MatchParent gives -1 and WrapContent -2, where
    /// Android gives measured pixels.
    /// </summary>
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1,
        Center = 17, FillVertical = 112, FillHorizontal = 7, Start = 8388611, End = 8388613,
    }

    public class View : Java.Lang.Object
    {
        ViewGroup.LayoutParams layoutParameters;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public string ContentDescription { get; set; }
        public ViewStates Visibility { get; set; } = ViewStates.Visible;
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; } = true;
        public bool IsFocused => Context is App.Activity a && a.Window.CurrentFocus == this;
        public ViewGroup Parent { get; internal set; }
        public TextAlignment TextAlignment { get; set; }
        public bool HorizontalScrollBarEnabled { get; set; } = true;
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public virtual int ScrollX { get; set; }
        public virtual int ScrollY { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public Drawable Background { get; private set; }
        public int BackgroundResource { get; private set; }
        public Color? BackgroundColor { get; private set; }
        internal float X, Y;

        public virtual ViewGroup.LayoutParams LayoutParameters
        {
            get => layoutParameters;
            set => layoutParameters = value;
        }

        public int Width => LayoutParameters?.Width ?? 0;
        public int Height => LayoutParameters?.Height ?? 0;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetX(float x) { X = x; }
        public void SetY(float y) { Y = y; }
        public float GetX() => X;
        public float GetY() => Y;
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        /// <summary>
        /// Android's setBackgroundColor leaves a color drawable in Background, whereas here
        /// Background becomes null and only BackgroundColor holds the color.
        /// </summary>
        public void SetBackgroundColor(Color color) { BackgroundColor = color; Background = null; BackgroundResource = 0; }
        public void SetBackgroundDrawable(Drawable background) { Background = background; }
        public void SetBackgroundResource(int resid) { BackgroundResource = resid; BackgroundColor = null; }
        public void Invalidate() { }
        public void RequestLayout() { }

        public bool RequestFocus()
        {
            if (!Focusable || Visibility != ViewStates.Visible) return false;
            if (Context is App.Activity a)
            {
                var old = a.Window.CurrentFocus;
                a.Window.CurrentFocus = this;
                if (old != null && old != this) old.FocusChange?.Invoke(old, new FocusChangeEventArgs(false));
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }
            return true;
        }

        public virtual bool PerformClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public bool PerformLongClick()
        {
            if (LongClick == null) return false;
            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        /// <summary>Delivers a key event as the focused view would; false when nothing handled it.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled) return true;
            }
            return OnKeyDefault(e);
        }

        internal virtual bool OnKeyDefault(KeyEvent e) => false;

        public View FindViewById(int id) => FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public virtual bool DispatchTouchEvent(MotionEvent e) => HandleTouch(e);

        internal bool HandleTouch(MotionEvent e)
        {
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                // A touch handler that leaves Handled false ends dispatch here, where Android
                // would then still call OnTouchEvent.
                return args.Handled;
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            bool clickable = Clickable || Click != null;
            // An Up alone is enough to click here, while Android clicks only after a Down has
            // pressed the view.
            if (clickable && Enabled && e.Action == MotionEventActions.Up) PerformClick();
            return clickable;
        }

        /// <summary>The view's own state as the host prints it.</summary>
        internal virtual string Describe() => "";

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
    }
}
