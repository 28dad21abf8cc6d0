// Stand-in for Android (Xamarin's Mono.Android): the application object the process creates
// before any activity.
using System;
using Android.Runtime;

namespace Android.App
{
    public class Application : Android.Content.ContextWrapper
    {
        public static Android.Content.Context Context { get; internal set; }

        public Application() { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        public virtual void OnCreate() { }
    }
}
