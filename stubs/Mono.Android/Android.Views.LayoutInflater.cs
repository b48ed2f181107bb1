// Stands in for Android's inflation of the app's layout files (Android.Views.LayoutInflater): a layout id
// is named by the app's Resource classes (Resource.Layout.<name>); its file res/layout/<name>.xml is looked
// up beside the app (copied there by the app's project) and in ANDROID_STANDIN_RES. Each element becomes a
// view of the class its tag names (Android.Widget/Android.Views, or a full class name; "Mvx." is short for
// MvvmCross.Binding.Droid.Views.), with android:id (from the same Resource class's Id), android:text and
// android:orientation set. Every attribute is kept (View.LayoutAttributes) for the binding layer (MvxBind).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Views
{
    public partial class View
    {
        /// <summary>The attributes of the layout element the view was inflated from (local names), else null.</summary>
        public IDictionary<string, string> LayoutAttributes { get; internal set; }
        /// <summary>The app's Resource class of the layout the view was inflated from.</summary>
        internal Type LayoutResourceClass { get; set; }
    }

    public partial class LayoutInflater
    {
        static readonly XNamespace s_android = "http://schemas.android.com/apk/res/android";

        /// <summary>The Resource class and name of a layout id (from the nested Layout classes of the loaded Resource classes).</summary>
        static (Type Resource, string Name) LayoutOf(int id)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types.Where(t => t.IsNested && t.Name == "Layout" && t.DeclaringType.Name == "Resource"))
                    foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                        if (f.FieldType == typeof(int) && (int)f.GetValue(null) == id)
                            return (t.DeclaringType, f.Name);
            }
            return (null, null);
        }

        /// <summary>The number of a reference "@layout/name", "@id/name" or "@+id/name" in the view's Resource class (0 if it has none).</summary>
        public static int ResolveReference(View view, string reference)
        {
            if (string.IsNullOrEmpty(reference) || !reference.StartsWith("@")) return 0;
            var parts = reference.TrimStart('@', '+').Split('/');
            if (parts.Length != 2) return 0;
            var type = view?.LayoutResourceClass?.GetNestedTypes().FirstOrDefault(t => string.Equals(t.Name, parts[0], StringComparison.OrdinalIgnoreCase));
            var field = type?.GetField(parts[1], BindingFlags.Public | BindingFlags.Static);
            return field != null && field.FieldType == typeof(int) ? (int)field.GetValue(null) : 0;
        }

        static string FileOf(string name)
        {
            foreach (var dir in new[] { Path.Combine(AppContext.BaseDirectory, "res"), Android.Content.Res.Resources.Folder })
            {
                var file = Path.Combine(dir, "layout", name + ".xml");
                if (File.Exists(file)) return file;
            }
            return null;
        }

        /// <summary>The views of the layout's file, or null when the layout has no file.</summary>
        View InflateFile(int resource)
        {
            var (resourceClass, name) = LayoutOf(resource);
            var file = name == null ? null : FileOf(name);
            return file == null ? null : Make(XDocument.Load(file).Root, resourceClass);
        }

        static Type ViewType(string tag)
        {
            var names = tag.Contains('.')
                ? new[] { tag.StartsWith("Mvx.") ? "MvvmCross.Binding.Droid.Views." + tag.Substring(4) : tag }
                : new[] { "Android.Widget." + tag, "Android.Views." + tag };
            foreach (var n in names)
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var t = asm.GetType(n);
                    if (t != null && typeof(View).IsAssignableFrom(t)) return t;
                }
            throw new InflateException("Binary XML file: Error inflating class " + tag);
        }

        View Make(XElement element, Type resourceClass)
        {
            var type = ViewType(element.Name.LocalName);
            var withAttrs = type.GetConstructor(new[] { typeof(Android.Content.Context), typeof(Android.Util.IAttributeSet) });
            var view = withAttrs != null ? (View)withAttrs.Invoke(new object[] { Context, null }) : (View)Activator.CreateInstance(type, Context);
            view.LayoutResourceClass = resourceClass;
            view.LayoutAttributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToDictionary(a => a.Name.LocalName, a => a.Value);
            var id = (string)element.Attribute(s_android + "id");
            if (id != null) view.Id = ResolveReference(view, id);
            var text = (string)element.Attribute(s_android + "text");
            if (text != null && view is Android.Widget.TextView textView) textView.Text = text;
            if ((string)element.Attribute(s_android + "orientation") == "vertical" && view is Android.Widget.LinearLayout linear) linear.Orientation = Android.Widget.Orientation.Vertical;
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Make(child, resourceClass));
            return view;
        }
    }

    public partial class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }
}
