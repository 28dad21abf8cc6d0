// Stand-in for Android (Xamarin's Mono.Android): the manifest attributes the app carries.
using System;
using Android.Content.PM;

namespace Android.App
{
    /// <summary>
    /// Only some of Xamarin's activity manifest properties exist in this stub.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
}
