// Stand-in for Android (Xamarin's Mono.Android): touch and key events, the window and its
// flags.
using System;
using System.Collections.Generic;

namespace Android.Views
{
    /// <summary>
    /// Events carry only what the host gives them. Obtain ignores metaState, and RawX and GetX
    /// return the same value, where Android gives screen and view coordinates. Window flags and
    /// features are only stored.
    /// </summary>
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4 }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;
        List<View> path;

        public MotionEventActions Action { get; private set; }
        public MotionEventActions ActionMasked => Action;
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        public float RawX => x;
        public float RawY => y;
        public float GetX() => x;
        public float GetY() => y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y };
        }

        /// <summary>An event for the given view, dispatched from the window's root down to it.</summary>
        internal static MotionEvent ForView(View target, MotionEventActions action, float x, float y)
        {
            long now = Environment.TickCount;
            var e = Obtain(now, now, action, x, y, 0);
            e.path = new List<View>();
            for (View v = target; v != null; v = v.Parent) e.path.Insert(0, v);
            return e;
        }

        internal View Root => path?[0];

        internal View NextOnPath(ViewGroup group)
        {
            if (path == null) return null;
            int i = path.IndexOf(group);
            return i >= 0 && i + 1 < path.Count ? path[i + 1] : null;
        }
    }

    public enum Keycode { Unknown = 0, Back = 4, Del = 67, Enter = 66, Tab = 61, DpadCenter = 23 }

    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

    public sealed class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    [Flags]
    public enum WindowFeatures { NoTitle = 1, Progress = 2, IndeterminateProgress = 32 }

    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 0x80, Fullscreen = 0x400, Secure = 0x2000 }

    public sealed class Window : Java.Lang.Object
    {
        internal Window(App.Activity activity) { Activity = activity; }
        internal App.Activity Activity { get; }
        internal WindowFeatures Features { get; set; }
        internal View CurrentFocus { get; set; }

        public WindowManagerFlags Flags { get; private set; }
        public View DecorView => Activity.Content;

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Flags = (Flags & ~mask) | (flags & mask); }
        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
        public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }
    }
}
