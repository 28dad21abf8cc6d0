// Stand-in for Android (Xamarin's Mono.Android): an activity with its window, content views,
// dialogs and lifecycle, run by ActivityThread on the UI thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        internal readonly ContentFrame Content;
        internal readonly List<Dialog> Dialogs = new List<Dialog>();
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool Resumed, Stopped, Destroyed;
        readonly Dictionary<int, Dialog> managedDialogs = new Dictionary<int, Dialog>();

        public Activity()
        {
            Content = new ContentFrame(this);
            Window = new Window(this);
        }

        public Intent Intent { get; set; }
        public Window Window { get; }
        public string Title { get; set; }
        public int ThemeResId { get; private set; }
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public bool IsFinishing { get; internal set; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        internal bool ProgressBarIndeterminateVisible { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() { Finish(); }
        protected virtual Dialog OnCreateDialog(int id) => null;
        protected virtual Dialog OnCreateDialog(int id, Bundle args) => OnCreateDialog(id);

        /// <summary>
        /// OnCreate always gets a null bundle in this stub; Android passes the saved state when it
        /// recreates an activity.
        /// </summary>
        internal void PerformCreate() { OnCreate(null); }
        internal void PerformStart() { Stopped = false; OnStart(); }
        internal void PerformRestart() { OnRestart(); }
        internal void PerformResume() { OnResume(); Resumed = true; }
        internal void PerformPause() { if (Resumed) { Resumed = false; OnPause(); } }
        internal void PerformStop() { if (!Stopped) { Stopped = true; OnStop(); } }
        internal void PerformDestroy() { Destroyed = true; OnDestroy(); }
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }

        public void SetTheme(int resid) { ThemeResId = resid; }
        /// <summary>
        /// This always returns true and can be called at any time here; Android returns whether the
        /// feature is supported and throws once content has been added.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) { Window.Features |= featureId; return true; }
        public void SetProgressBarIndeterminateVisibility(bool visible) { ProgressBarIndeterminateVisible = visible; }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Content, true);
        }

        public void SetContentView(View view)
        {
            Content.RemoveAllViews();
            Content.AddView(view);
        }

        public void AddContentView(View view, ViewGroup.LayoutParams @params) { Content.AddView(view, @params); }

        public View FindViewById(int id) => Content.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)Content.FindViewById(id);

        public override void StartActivity(Intent intent) { ActivityThread.Launch(intent, this, -1); }
        public void StartActivityForResult(Intent intent, int requestCode) { ActivityThread.Launch(intent, this, requestCode); }

        public void SetResult(Result resultCode) { SetResult(resultCode, null); }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        public virtual void Finish()
        {
            IsFinishing = true;
            ActivityThread.Finish(this);
        }

        /// <summary>Runs the action now on the UI thread, else queues it there.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) action(); else Looper.MainLooper.Post(action);
        }

        public void ShowDialog(int id)
        {
            // A null from OnCreateDialog is stored, shows nothing and is asked for again on the
            // next call, whereas Android throws; no OnPrepareDialog step runs either.
            if (!managedDialogs.TryGetValue(id, out var dialog) || dialog == null)
                managedDialogs[id] = dialog = OnCreateDialog(id, null);
            dialog?.Show();
        }

        /// <summary>The window content: the views set or added by the activity.</summary>
        internal sealed class ContentFrame : ViewGroup
        {
            public ContentFrame(Context context) : base(context) { Id = 0x01020002; }
        }
    }
}
