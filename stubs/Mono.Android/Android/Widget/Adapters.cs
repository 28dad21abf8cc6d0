// Stand-in for Android (Xamarin's Mono.Android): adapters and the adapter views that show
// them. An adapter view builds one child per item, in order, and rebuilds when told the data
// changed.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Adapter views build a child for every item at once and always pass a null convertView, so
    /// nothing is recycled or left unbuilt as in Android's scrolling lists. Nothing scrolls, and
    /// ListView and GridView store SetSelection and NumColumns without using them.
    /// </summary>
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public interface ISectionIndexer
    {
        int GetPositionForSection(int section);
        int GetSectionForPosition(int position);
        Java.Lang.Object[] GetSections();
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<Database.DataSetObserver> observers = new List<Database.DataSetObserver>();

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public void RegisterDataSetObserver(Database.DataSetObserver observer) { observers.Add(observer); }
        public void UnregisterDataSetObserver(Database.DataSetObserver observer) { observers.Remove(observer); }

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in observers.ToArray()) observer.OnChanged();
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        /// <summary>The item wrapped in a Java object, as Xamarin does; Instance is the item.</summary>
        public override Java.Lang.Object GetItem(int position) => new JavaObject(this[position]);
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly int resource;
        readonly List<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, new List<T>()) { }

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = new List<T>(objects);
        }

        public override int Count => objects.Count;
        public override T this[int position] => objects[position];
        public override long GetItemId(int position) => position;

        public void Add(T item) { objects.Add(item); NotifyDataSetChanged(); }
        public void Clear() { objects.Clear(); NotifyDataSetChanged(); }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = (TextView)(convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false));
            view.Text = objects[position]?.ToString();
            return view;
        }
    }

    /// <summary>A view that shows an adapter's items as its children.</summary>
    public abstract class AdapterView : ViewGroup
    {
        IAdapter adapter;
        readonly Database.DataSetObserver observer;

        protected AdapterView(Context context) : base(context)
        {
            observer = new Database.DataSetObserver(Refresh);
        }

        internal IAdapter RawAdapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer);
                Refresh();
            }
        }

        public int Count => adapter?.Count ?? 0;
        public int SelectedItemPosition { get; protected set; } = -1;
        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && SelectedItemPosition < Count ? adapter.GetItem(SelectedItemPosition) : null;
        public Java.Lang.Object GetItemAtPosition(int position) => adapter?.GetItem(position);

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>Rebuilds the children from the adapter.</summary>
        internal virtual void Refresh()
        {
            // Android's AdapterView throws on AddView and RemoveAllViews, but here both work, for
            // this rebuild and for app code alike.
            RemoveAllViews();
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++) AddView(adapter.GetView(i, null, this));
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public bool PerformItemLongClick(View view, int position, long id)
        {
            if (ItemLongClick == null) return false;
            ItemLongClick(this, new ItemLongClickEventArgs(true, this, view, position, id));
            return true;
        }

        protected void FireItemSelected(View view, int position, long id)
        {
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
        }

        internal long ItemId(int position) => adapter.GetItemId(position);

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
        public IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
        public bool FastScrollEnabled { get; set; }
        public void SetSelection(int position) { SelectedItemPosition = position; }
    }

    public class GridView : AdapterView
    {
        public GridView(Context context) : base(context) { }
        public IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
        public int NumColumns { get; set; } = 1;
        public void SetNumColumns(int numColumns) { NumColumns = numColumns; }
    }

    /// <summary>Shows the selected item; choosing another fires ItemSelected.</summary>
    public class Spinner : AdapterView
    {
        int reportedPosition = -1;

        public Spinner(Context context) : base(context) { }
        /// <summary>New data starts at its first item, which is reported as a new selection.</summary>
        public ISpinnerAdapter Adapter { get => (ISpinnerAdapter)RawAdapter; set { SelectedItemPosition = reportedPosition = -1; RawAdapter = value; } }

        internal override void Refresh()
        {
            if (SelectedItemPosition >= Count) SelectedItemPosition = Count - 1;
            if (SelectedItemPosition < 0 && Count > 0) SelectedItemPosition = 0;
            ShowSelected();
            ReportSelectionAfterLayout();
        }

        /// <summary>
        /// As on Android, a selection set in code (or the first item of new data) is reported after
        /// layout, from the UI thread's queue, when it differs from the one last reported.
        /// </summary>
        void ReportSelectionAfterLayout()
        {
            App.ActivityThread.Post(() =>
            {
                if (SelectedItemPosition == reportedPosition) return;
                reportedPosition = SelectedItemPosition;
                if (reportedPosition >= 0) FireItemSelected(GetChildAt(0), reportedPosition, ItemId(reportedPosition));
            });
        }

        void ShowSelected()
        {
            RemoveAllViews();
            if (SelectedItemPosition >= 0) AddView(RawAdapter.GetView(SelectedItemPosition, null, this));
        }

        public void SetSelection(int position)
        {
            if (position < 0 || position >= Count) return;
            SelectedItemPosition = position;
            ShowSelected();
            ReportSelectionAfterLayout();
        }

        /// <summary>The user picks an item from the drop-down.</summary>
        internal void Choose(int position)
        {
            if (position < 0 || position >= Count) throw new ArgumentOutOfRangeException(nameof(position), "The spinner has " + Count + " items");
            SelectedItemPosition = reportedPosition = position;
            ShowSelected();
            FireItemSelected(GetChildAt(0), position, ItemId(position));
        }

        internal override string Describe() => "[selected " + SelectedItemPosition + " of " + Count + "]";
    }
}

namespace Android.Runtime
{
    /// <summary>A .NET object carried as a Java object.</summary>
    public sealed class JavaObject : Java.Lang.Object
    {
        public JavaObject(object instance) { Instance = instance; }
        public object Instance { get; }
        public override string ToString() => Instance?.ToString();
    }
}

namespace Android.Database
{
    public class DataSetObserver : Java.Lang.Object
    {
        readonly Action changed;
        public DataSetObserver() { }
        internal DataSetObserver(Action changed) { this.changed = changed; }
        public virtual void OnChanged() { changed?.Invoke(); }
    }
}
