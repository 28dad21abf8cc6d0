// Stand-in for Android (Xamarin's Mono.Android): contexts, intents and broadcasts.
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public virtual Res.Resources Resources => Res.Resources.System;
        public Res.AssetManager Assets => Res.AssetManager.Instance;
        public Context ApplicationContext => Application.Context;

        public virtual void StartActivity(Intent intent) { ActivityThread.Launch(intent, null, -1); }
        public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            ActivityThread.Register(this, receiver, filter);
            // This always returns null, even for a sticky broadcast that Android would return here
            // as the current matching intent.
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) { ActivityThread.Unregister(receiver); }

        public virtual void SendBroadcast(Intent intent) { ActivityThread.Broadcast(intent); }

        /// <summary>As in Xamarin, a disposed context has let go of its Java object.</summary>
        internal bool Disposed { get; private set; }
        protected override void Dispose(bool disposing) { Disposed = true; }
    }

    public class ContextWrapper : Context { }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
    }

    public class Intent : Java.Lang.Object
    {
        Bundle extras;
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type)
        {
            if (packageContext != null && packageContext.Disposed) throw new ArgumentException("'jobject' must not be IntPtr.Zero.", "jobject");
            Component = type;
        }

        public string Action { get; set; }
        public Type Component { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public string Type { get; private set; }
        public Bundle Extras => extras;
        internal Bundle ExtrasOrNew => extras ?? (extras = new Bundle());

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent PutExtra(string name, string value) { ExtrasOrNew.PutString(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { ExtrasOrNew.values[name] = value; return this; }
        public Intent PutExtra(string name, int value) { ExtrasOrNew.PutInt(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { ExtrasOrNew.values[name] = value; return this; }
        public string GetStringExtra(string name) => extras?.GetString(name);
        public IParcelable GetParcelableExtra(string name) => extras != null && extras.values.TryGetValue(name, out var v) ? v as IParcelable : null;

        /// <summary>
        /// This returns the target itself, where Android wraps it in a new ACTION_CHOOSER intent
        /// carrying the target and the title.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> Actions = new List<string>();
        public IntentFilter(string action) { Actions.Add(action); }
        public void AddAction(string action) { Actions.Add(action); }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5 }

    [Flags]
    public enum ConfigChanges { Orientation = 0x80, KeyboardHidden = 0x20, ScreenSize = 0x400, Keyboard = 0x10 }
}
