using Android.Content;
using Android.Views;
using Android.Widget;
using System;

namespace student_demo_app
{
    /// <summary>
    /// A horizontal scroller that reports drags instead of scrolling itself: ontouch gets the
    /// offset from where the press began and the scroll step since the last move, endontouch
    /// tells the drag ended.
    /// </summary>
    public class Hscroll : HorizontalScrollView
    {
        public delegate void delgOnTouch(Int32 dragOffset, Int32 scrollStep);
        public delegate void delgEndOnTouch();
        public event delgOnTouch ontouch;
        public event delgEndOnTouch endontouch;

        private float start_x;
        private float last_x;
        private Boolean dragging;

        public Boolean enableScroll { get; set; } = true;

        public Hscroll(Context context) : base(context)
        {
        }

        /// <summary>
        /// The press is noted here, before a child (such as a resize handle) takes it.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                start_x = e.GetX();
                last_x = start_x;
            }
            return base.DispatchTouchEvent(e);
        }

        /// <summary>
        /// A drag belongs to the scroller, also one that began on a child; a tap stays the
        /// child's.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent e)
        {
            if (enableScroll && e.Action == MotionEventActions.Move) dragging = true;
            return dragging;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!enableScroll) return base.OnTouchEvent(e);
            switch (e.Action)
            {
                case MotionEventActions.Move:
                    ontouch?.Invoke((Int32)(e.GetX() - start_x), (Int32)(last_x - e.GetX()));
                    last_x = e.GetX();
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    dragging = false;
                    endontouch?.Invoke();
                    break;
            }
            return true;
        }
    }
}
