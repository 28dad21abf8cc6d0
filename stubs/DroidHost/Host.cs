// The host's part of Android for the stand-in: it starts the app (Application, then the launcher
// or a named activity), performs input steps on the UI thread and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace DroidHost
{
    public sealed class Host
    {
        static Host current;
        readonly Assembly app;
        Intent pendingIntent;
        bool started;

        Host(Assembly app)
        {
            this.app = app;
            ActivityThread.Start(app);
            ActivityThread.WaitIdle();
        }

        /// <summary>The host of this process: the app's Application runs once per process.</summary>
        public static Host Start(Assembly app) => current ?? (current = new Host(app));
        public static Host Start(string appAssemblyPath) => Start(Assembly.LoadFrom(appAssemblyPath));

        public Activity CurrentActivity => ActivityThread.Top;
        public IList<string> Toasts => ActivityThread.Toasts;
        public IList<string> StartedActivities => ActivityThread.StartedActivities;
        public IList<Intent> SentIntents => ActivityThread.SentIntents;
        public IList<Exception> Crashes => ActivityThread.Crashes;
        public IEnumerable<Dialog> Dialogs => CurrentActivity?.Dialogs ?? Enumerable.Empty<Dialog>();

        /// <summary>Performs one step (see the README) and waits until the UI thread is idle.</summary>
        public void Run(string step)
        {
            int colon = step.IndexOf(':');
            string verb = colon < 0 ? step : step.Substring(0, colon);
            string arg = colon < 0 ? "" : step.Substring(colon + 1);
            string target = arg, value = null;
            int eq = arg.IndexOf('=');
            if (eq >= 0) { target = arg.Substring(0, eq); value = arg.Substring(eq + 1); }

            switch (verb)
            {
                case "start": Launch(FindActivityType(arg)); return;
                case "set": OnUiThread(() => SetStatic(target, value)); return;
                case "extra": (pendingIntent ?? (pendingIntent = new Intent())).PutExtra(target, value); return;
                case "wait": System.Threading.Thread.Sleep(int.Parse(arg)); ActivityThread.WaitIdle(); return;
            }

            EnsureStarted();
            switch (verb)
            {
                case "back": ActivityThread.Back(); break;
                case "click": OnUiThread(() => FindView(target).PerformClick()); break;
                case "text": OnUiThread(() => TypeText(FindView(target), value)); break;
                case "key": OnUiThread(() => PressKey(FindView(target), value)); break;
                case "item": OnUiThread(() => ChooseItem(FindView(target), int.Parse(value))); break;
                case "touch": OnUiThread(() => Touch(FindView(target), value)); break;
                case "answer": OnUiThread(() => Dialogs.Last().Press(arg)); break;
                case "link": FollowLink(target, value); break;
                case "script":
                    var call = System.Text.RegularExpressions.Regex.Match(value ?? "", @"^(\w+)\.(\w+)\((.*)\)$");
                    if (!call.Success) throw new ArgumentException("Use script:<view>=<Interface>.<Method>(<argument>)");
                    RunScript(target, call.Groups[1].Value, call.Groups[2].Value, call.Groups[3].Value);
                    break;
                default: throw new ArgumentException("Unknown step: " + step);
            }
            ActivityThread.WaitIdle();
        }

        /// <summary>The user follows a link on the page a web view shows.</summary>
        public void FollowLink(string webView, string url)
        {
            OnUiThread(() => ((Android.Webkit.WebView)FindView(webView)).FollowLink(url));
            ActivityThread.WaitIdle();
        }

        /// <summary>The page's script calls a method of an object the app gave the web view.</summary>
        public void RunScript(string webView, string interfaceName, string method, params object[] arguments)
        {
            OnUiThread(() =>
            {
                var bridge = ((Android.Webkit.WebView)FindView(webView)).JavascriptInterfaces[interfaceName];
                bridge.GetType().GetMethod(method).Invoke(bridge, arguments);
            });
            ActivityThread.WaitIdle();
        }

        /// <summary>Starts the launcher activity unless an activity is already running.</summary>
        public void EnsureStarted()
        {
            if (!started) Launch(ActivityThread.LauncherActivity);
        }

        void Launch(Type activity)
        {
            started = true;
            var intent = pendingIntent ?? new Intent();
            pendingIntent = null;
            var launch = new Intent(Application.Context, activity);
            if (intent.Extras != null) foreach (var e in intent.Extras.values) launch.ExtrasOrNew.values[e.Key] = e.Value;
            ActivityThread.Launch(launch, null, -1);
            ActivityThread.WaitIdle();
        }

        Type FindActivityType(string name) =>
            new[] { app }.Concat(AppDomain.CurrentDomain.GetAssemblies()).SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.Name == name || t.FullName == name))
            ?? throw new ArgumentException("No activity " + name);

        /// <summary>
        /// Sets Type.Static, or a member of the object a static holds (Type.Static.Member...);
        /// the value "new" makes a new object of the member's type.
        /// </summary>
        void SetStatic(string path, string value)
        {
            string[] parts = path.Split('.');
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            for (int split = parts.Length - 1; split > 0; split--)
            {
                string typeName = string.Join(".", parts.Take(split));
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
                if (type == null) continue;
                object target = null;
                for (int i = split; i < parts.Length; i++)
                {
                    // Member[key] is an entry of the dictionary the member holds.
                    string[] member = parts[i].TrimEnd(']').Split(new[] { '[' }, 2);
                    FieldInfo field = type.GetField(member[0], flags);
                    PropertyInfo property = field == null ? type.GetProperty(member[0], flags) : null;
                    Type memberType = field?.FieldType ?? property?.PropertyType ?? throw new ArgumentException("No member " + parts[i] + " in " + path);
                    if (member.Length == 2)
                    {
                        PropertyInfo item = memberType.GetProperty("Item");
                        item.SetValue(field != null ? field.GetValue(target) : property.GetValue(target), Convert(value, item.PropertyType), new object[] { member[1] });
                        return;
                    }
                    if (i == parts.Length - 1)
                    {
                        object converted = value == "new" ? Activator.CreateInstance(memberType) : Convert(value, memberType);
                        if (field != null) field.SetValue(target, converted); else property.SetValue(target, converted);
                        return;
                    }
                    target = field != null ? field.GetValue(target) : property.GetValue(target);
                    type = memberType;
                }
            }
            throw new ArgumentException("No type in " + path);
        }

        static object Convert(string value, Type type)
        {
            if (value == "null") return null;
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying == typeof(string)) return value;
            if (underlying == typeof(Type)) return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(value)).First(t => t != null);
            if (underlying.IsEnum) return Enum.Parse(underlying, value);
            if (underlying == typeof(Guid)) return Guid.Parse(value);
            return System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }

        static void TypeText(View view, string value)
        {
            view.RequestFocus();
            if (view is DatePicker picker)
            {
                DateTime date = DateTime.Parse(value, CultureInfo.InvariantCulture);
                picker.UpdateDate(date.Year, date.Month - 1, date.Day);
            }
            else ((TextView)view).Type(value);
        }

        static void PressKey(View view, string key)
        {
            var code = (Keycode)Enum.Parse(typeof(Keycode), key);
            view.RequestFocus();
            view.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, code));
            view.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, code));
        }

        static void ChooseItem(View view, int position)
        {
            if (view is Spinner spinner) { spinner.Choose(position); return; }
            var list = (AdapterView)view;
            list.PerformItemClick(list.GetChildAt(position), position, list.ItemId(position));
        }

        static void Touch(View view, string value)
        {
            int at = value.IndexOf('@');
            var action = (MotionEventActions)Enum.Parse(typeof(MotionEventActions), value.Substring(0, at), true);
            float[] xy = value.Substring(at + 1).Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            var e = MotionEvent.ForView(view, action, xy[0], xy[1]);
            e.Root.DispatchTouchEvent(e);
        }

        /// <summary>A touch on this view, dispatched from the window's root down to it.</summary>
        public void Touch(View view, MotionEventActions action, float x, float y)
        {
            OnUiThread(() => Touch(view, action.ToString() + "@" + x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>Runs the action on the app's UI thread and waits for it.</summary>
        public void RunOnUiThread(Action action) { OnUiThread(action); }

        static void OnUiThread(Action action)
        {
            Exception failure = null;
            ActivityThread.Post(() => { try { action(); } catch (Exception e) { failure = e; } });
            ActivityThread.WaitIdle();
            if (failure != null) throw failure;
        }

        /// <summary>The view named by its id name, else its Tag, else its text; dialogs first.</summary>
        public View FindView(string name)
        {
            var roots = Dialogs.Reverse().Select(d => d.ContentView).Where(v => v != null).ToList();
            if (CurrentActivity != null) roots.Add(CurrentActivity.Content);
            foreach (Func<View, bool> match in new Func<View, bool>[] {
                v => v.Id > 0 && IdName(v) == name,
                v => v.Tag != null && v.Tag.ToString() == name,
                v => v is TextView t && t.Text == name })
            {
                var found = roots.SelectMany(Walk).FirstOrDefault(match);
                if (found != null) return found;
            }
            // An unnamed view: its class and its place among the views of that class, e.g. ImageButton[1].
            var indexed = System.Text.RegularExpressions.Regex.Match(name, @"^(\w+)\[(\d+)\]$");
            if (indexed.Success)
            {
                var view = roots.SelectMany(Walk).Where(v => v.GetType().Name == indexed.Groups[1].Value).ElementAtOrDefault(int.Parse(indexed.Groups[2].Value));
                if (view != null) return view;
            }
            throw new ArgumentException("No view named " + name + " on " + CurrentActivity?.GetType().Name);
        }

        static IEnumerable<View> Walk(View view)
        {
            yield return view;
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    foreach (var v in Walk(group.GetChildAt(i))) yield return v;
        }

        static string IdName(View view) => Android.Content.Res.Resources.EntryName(view.Id, "Id");

        /// <summary>The current activity, its views, open dialogs, toasts and started activities.</summary>
        public string Screen()
        {
            var text = new StringBuilder();
            Activity activity = CurrentActivity;
            if (activity == null) text.AppendLine("== (no activity)");
            else
            {
                text.Append("== ").Append(activity.GetType().Name);
                if (!string.IsNullOrEmpty(activity.Title)) text.Append(" \"").Append(activity.Title).Append('"');
                if ((activity.Window.Flags & WindowManagerFlags.KeepScreenOn) != 0) text.Append(" [keep screen on]");
                text.AppendLine();
                for (int i = 0; i < activity.Content.ChildCount; i++) Describe(activity.Content.GetChildAt(i), 1, text);
                foreach (var dialog in activity.Dialogs)
                {
                    text.Append("  dialog ").Append(dialog.GetType().Name);
                    if (!string.IsNullOrEmpty(dialog.Title)) text.Append(" \"").Append(dialog.Title).Append('"');
                    string message = dialog.Describe();
                    if (message != "") text.Append(": ").Append(message.Replace("\r", "").Replace("\n", "\\n"));
                    if (dialog.Buttons.Count > 0) text.Append(" [").Append(string.Join(" | ", dialog.Buttons.Select(b => b.Item2))).Append(']');
                    text.AppendLine();
                    if (dialog.ContentView != null) Describe(dialog.ContentView, 2, text);
                }
            }
            if (Toasts.Count > 0) text.AppendLine("toasts: " + string.Join(" | ", Toasts));
            text.AppendLine("started: " + string.Join(", ", StartedActivities));
            foreach (var intent in SentIntents)
                text.AppendLine("sent intent: " + intent.Action + " " + string.Join(" ", intent.Extras.values.Select(e => e.Key.Substring(e.Key.LastIndexOf('.') + 1) + "=" + (e.Value is string[] list ? string.Join(",", list) : Shorten(e.Value?.ToString())))));
            foreach (var crash in Crashes) text.AppendLine("CRASH: " + crash);
            return text.ToString();
        }

        static string Shorten(string value) => value != null && value.Length > 60 ? value.Substring(0, 60).Replace("\n", " ") + "..." : value;

        static void Describe(View view, int depth, StringBuilder text)
        {
            text.Append(new string(' ', depth * 2)).Append(view.GetType().Name);
            if (view.Id > 0 && IdName(view) != null) text.Append(" #").Append(IdName(view));
            else if (view.Tag != null) text.Append(" tag=").Append(view.Tag);
            string state = view.Describe();
            if (state != "") text.Append(' ').Append(state);
            if (!string.IsNullOrEmpty(view.ContentDescription)) text.Append(" [").Append(view.ContentDescription).Append(']');
            if (view.Visibility != ViewStates.Visible) text.Append(" (").Append(view.Visibility.ToString().ToLower()).Append(')');
            if (!view.Enabled) text.Append(" (disabled)");
            text.AppendLine();
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++) Describe(group.GetChildAt(i), depth + 1, text);
        }
    }
}
