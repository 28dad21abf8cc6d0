// Stand-in for Android (Xamarin's Mono.Android): resources and assets, read from the app's
// Resources/ and Assets/ folders beside the app assembly. Resource ids are the constants of the
// app's Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();
        /// <summary>
        /// The metrics are fixed at 720 by 1280 pixels, density 2 and 320 dpi; Android reports the
        /// real display of the device.
        /// </summary>
        readonly DisplayMetrics metrics = new DisplayMetrics { WidthPixels = 720, HeightPixels = 1280, Density = 2f, DensityDpi = 320 };

        public DisplayMetrics DisplayMetrics => metrics;

        /// <summary>The name of a resource id, e.g. "btnSave" for Resource.Id.btnSave.</summary>
        public string GetResourceEntryName(int resid)
        {
            return EntryName(resid) ?? throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
        }

        internal static string EntryName(int resid, string kind = null)
        {
            foreach (var group in ResourceClasses())
            {
                if (kind != null && group.Name != kind) continue;
                foreach (var field in group.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType == typeof(int) && (int)field.GetValue(null) == resid) return field.Name;
                }
            }
            return null;
        }

        internal static int Identifier(string name, string kind)
        {
            var group = ResourceClasses().FirstOrDefault(t => t.Name == kind);
            var field = group?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field == null) throw new NotFoundException("No resource " + kind + "/" + name);
            return (int)field.GetValue(null);
        }

        static IEnumerable<Type> ResourceClasses()
        {
            var resource = ActivityThread.AppAssembly?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            return resource == null ? Enumerable.Empty<Type>() : resource.GetNestedTypes();
        }

        internal static string ResourceFile(string folder, string name, string extension)
        {
            return Path.Combine(ActivityThread.AppDirectory, "Resources", folder, name + extension);
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        static string Root => Path.Combine(ActivityThread.AppDirectory, "Assets");

        public Stream Open(string fileName)
        {
            string path = Path.Combine(Root, fileName);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(fileName);
            return File.OpenRead(path);
        }

        /// <summary>The names of the files and folders directly inside path.</summary>
        public string[] List(string path)
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new string[0];
            return Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public int DensityDpi { get; set; }
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }
}
