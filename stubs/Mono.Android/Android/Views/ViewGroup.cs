// Stand-in for Android (Xamarin's Mono.Android): a view group keeps its children in order.
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
    /// <summary>
    /// Touch events follow the path recorded for the target view rather than hit-testing
    /// coordinates as Android does, and no measuring or layout takes place.
    /// </summary>
    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) { AddView(child, -1); }

        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null) throw new Java.Lang.RuntimeException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (child.LayoutParameters == null) child.LayoutParameters = GenerateDefaultLayoutParams();
            child.Parent = this;
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
        }

        public virtual void AddView(View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child, -1);
        }

        public void AddView(View child, int width, int height) { AddView(child, new LayoutParams(width, height)); }

        public virtual void RemoveView(View view)
        {
            if (children.Remove(view)) view.Parent = null;
        }

        public virtual void RemoveViewAt(int index)
        {
            children[index].Parent = null;
            children.RemoveAt(index);
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in children) child.Parent = null;
            children.Clear();
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => CreateLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>The layout params type this group gives its children (inflation, AddView).</summary>
        internal virtual LayoutParams CreateLayoutParams(int width, int height) => new LayoutParams(width, height);

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null) return found;
            }
            return null;
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent e) => false;

        /// <summary>
        /// Offers the event to this group's interception first, then to the child on the way to
        /// the touched view, then handles it here when nobody below did.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // When this group intercepts, no Cancel is sent to a child that was receiving the
            // gesture, unlike Android.
            if (OnInterceptTouchEvent(e)) return HandleTouch(e);
            View next = e.NextOnPath(this);
            if (next != null && next.DispatchTouchEvent(e)) return true;
            return HandleTouch(e);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }
}
