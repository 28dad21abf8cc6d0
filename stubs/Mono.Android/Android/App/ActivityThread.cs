// Stand-in for Android (Xamarin's Mono.Android): the process's main thread. It creates the
// Application, starts, stacks and finishes activities, delivers results and broadcasts, and
// keeps what the screen shows beside the activities (toasts, started activities, crashes).
// The host drives it; every call on the app runs on the UI thread through the main looper.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.OS;

namespace Android.App
{
    internal static class ActivityThread
    {
        internal static Assembly AppAssembly;
        internal static string AppDirectory;
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<string> StartedActivities = new List<string>();
        internal static readonly List<string> Toasts = new List<string>();
        internal static readonly List<Intent> SentIntents = new List<Intent>();
        internal static readonly List<Exception> Crashes = new List<Exception>();
        static readonly List<Tuple<Context, BroadcastReceiver, IntentFilter>> receivers = new List<Tuple<Context, BroadcastReceiver, IntentFilter>>();
        static Thread mainThread;

        internal static Activity Top => Stack.Count == 0 ? null : Stack[Stack.Count - 1];

        /// <summary>Starts the UI thread and runs the app's Application.OnCreate on it.</summary>
        internal static void Start(Assembly app)
        {
            AppAssembly = app;
            // CodeBase is where the assembly was loaded from, also when a test runner shadow-copies it.
            AppDirectory = Path.GetDirectoryName(new Uri(app.CodeBase).LocalPath);
            var ready = new ManualResetEventSlim();
            mainThread = new Thread(() =>
            {
                Looper.PrepareMainLooper();
                ready.Set();
                // An exception thrown on the UI thread is recorded in Crashes and the loop goes
                // on; on Android an uncaught exception ends the process.
                while (true)
                {
                    try { Looper.Loop(); }
                    catch (Exception e) { Crashes.Add(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
                }
            }) { IsBackground = true, Name = "main" };
            mainThread.Start();
            ready.Wait();
            Post(() =>
            {
                Type type = app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
                var javaCtor = type?.GetConstructor(new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) });
                Application application = type == null ? new Application()
                    : javaCtor != null ? (Application)javaCtor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer })
                    : (Application)Activator.CreateInstance(type, true);
                Application.Context = application;
                application.OnCreate();
            });
        }

        internal static Type LauncherActivity =>
            AppAssembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        internal static void Post(Action action) { Looper.MainLooper.Post(action); }

        /// <summary>Waits until the UI queue is empty and stays so; false on timeout.</summary>
        internal static bool WaitIdle(int timeoutMillis = 20000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMillis);
            int quiet = 0;
            while (DateTime.UtcNow < end)
            {
                quiet = Looper.MainLooper.IsIdle ? quiet + 1 : 0;
                if (quiet >= 5) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        internal static void Launch(Intent intent, Activity caller, int requestCode)
        {
            Post(() =>
            {
                // An intent for another app (send, view...) is recorded as handed to Android.
                if (intent.Component == null)
                {
                    // Android resolves such an intent through intent filters and throws
                    // ActivityNotFoundException when none matches; nothing is resolved here.
                    SentIntents.Add(intent);
                    return;
                }
                Activity previous = Top;
                // ClearTop is the only flag read here, and the NoHistory attribute is never
                // applied; Android honours other launch flags and modes.
                if ((intent.Flags & ActivityFlags.ClearTop) != 0)
                {
                    int index = Stack.FindIndex(a => a.GetType() == intent.Component);
                    if (index >= 0)
                    {
                        foreach (var cleared in Stack.Skip(index).Reverse().ToList()) Destroy(cleared);
                    }
                }
                if (Top != null && Top == previous) previous.PerformPause();

                var activity = (Activity)Activator.CreateInstance(intent.Component);
                activity.Intent = intent;
                activity.Caller = caller;
                activity.RequestCode = requestCode;
                Stack.Add(activity);
                StartedActivities.Add(intent.Component.Name);
                activity.PerformCreate();
                if (activity.Destroyed || !Stack.Contains(activity)) return;
                activity.PerformStart();
                activity.PerformResume();
                if (previous != null && Stack.Contains(previous)) previous.PerformStop();
            });
        }

        internal static void Finish(Activity activity)
        {
            Post(() =>
            {
                if (!Stack.Contains(activity)) return;
                bool wasTop = activity == Top;
                Destroy(activity);
                if (activity.Caller != null && activity.RequestCode >= 0 && Stack.Contains(activity.Caller))
                    activity.Caller.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                if (wasTop && Top != null && !Top.Resumed)
                {
                    if (Top.Stopped) { Top.PerformRestart(); Top.PerformStart(); }
                    Top.PerformResume();
                }
            });
        }

        static void Destroy(Activity activity)
        {
            Stack.Remove(activity);
            activity.IsFinishing = true;
            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            activity.Dialogs.Clear();
            receivers.RemoveAll(r => r.Item1 == activity);
        }

        internal static void Back() { Post(() => Top?.OnBackPressed()); }

        internal static void Register(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            receivers.Add(Tuple.Create(context, receiver, filter));
        }

        internal static void Unregister(BroadcastReceiver receiver)
        {
            receivers.RemoveAll(r => r.Item2 == receiver);
        }

        /// <summary>Delivers the intent on the UI thread to each receiver whose filter has its action.</summary>
        internal static void Broadcast(Intent intent)
        {
            Post(() =>
            {
                // Matching here looks only at the action; Android's filters also check categories
                // and data.
                foreach (var r in receivers.Where(r => r.Item3.Actions.Contains(intent.Action)).ToList())
                    r.Item2.OnReceive(r.Item1, intent);
            });
        }
    }
}
