// Stand-in for Android (Xamarin's Mono.Android): inflates the app's layout XML files
// (Resources/layout/<name>.xml beside the app assembly). Element names are Android.Widget or
// Android.Views classes, or the full name of a custom view; @+id/x is the app's Resource.Id.x.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.Views
{
    /// <summary>
    /// Only ids, sizes, visibility, tag, text, hint and vertical orientation are read from the XML;
    /// Android would also apply the other attributes and styles.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string name = Resources.EntryName(resource, "Layout") ?? throw new Resources.NotFoundException("Layout #0x" + resource.ToString("x"));
            var xml = XDocument.Load(Resources.ResourceFile("layout", name, ".xml"));
            View view = Create(xml.Root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View Create(XElement element)
        {
            Type type = ViewType(element.Name.LocalName);
            // Each view is built with a constructor that takes only a Context, where Android
            // inflation calls the constructor taking a Context and an attribute set.
            var view = (View)Activator.CreateInstance(type, context);
            view.LayoutParameters = new ViewGroup.LayoutParams(Size(element, "layout_width"), Size(element, "layout_height"));
            string id = (string)element.Attribute(android + "id");
            if (id != null) view.Id = Resources.Identifier(id.Substring(id.IndexOf('/') + 1), "Id");
            string visibility = (string)element.Attribute(android + "visibility");
            if (visibility != null) view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);
            string tag = (string)element.Attribute(android + "tag");
            if (tag != null) view.Tag = tag;
            if (view is Widget.TextView text)
            {
                string value = (string)element.Attribute(android + "text");
                // References such as @string/x are skipped and leave the text unset, where Android
                // would resolve them.
                if (value != null && !value.StartsWith("@")) text.Text = value;
                string hint = (string)element.Attribute(android + "hint");
                if (hint != null && !hint.StartsWith("@")) text.Hint = hint;
            }
            if (view is Widget.LinearLayout linear && (string)element.Attribute(android + "orientation") == "vertical")
                linear.Orientation = Widget.Orientation.Vertical;
            if (view is ViewGroup group)
            {
                foreach (var child in element.Elements())
                {
                    View childView = Create(child);
                    group.AddView(childView, group.CreateLayoutParams(childView.LayoutParameters.Width, childView.LayoutParameters.Height));
                }
            }
            return view;
        }

        static Type ViewType(string name)
        {
            string[] candidates = name.Contains('.') ? new[] { name } : new[] { "Android.Widget." + name, "Android.Views." + name, "Android.Webkit." + name };
            foreach (string candidate in candidates)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var type = assembly.GetType(candidate);
                    if (type != null) return type;
                }
            }
            throw new Java.Lang.RuntimeException("Error inflating class " + name);
        }

        static int Size(XElement element, string attribute)
        {
            string value = (string)element.Attribute(android + attribute);
            switch (value)
            {
                case null:
                case "wrap_content": return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent": return ViewGroup.LayoutParams.MatchParent;
                // Units are dropped rather than scaled by density, so "16dp" and "16px" both give
                // 16.
                default: return (int)float.Parse(new string(value.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()), System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
