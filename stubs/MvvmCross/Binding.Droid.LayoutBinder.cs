// Stand-in for MvvmCross 5's layout bindings (MvvmCross.Binding.Droid.BindingContext: the MvxBind and
// MvxItemTemplate attributes of an inflated layout). "MvxBind" holds "Target Source[, Converter=Name
// [, ConverterParameter=Value]]" specs separated by ';'. Click runs the source command on a tap, ItemClick
// runs it with the tapped row's item; other targets are view properties set from the source property
// (MvxPropertyBinding). A converter is found by name (the class Name + "ValueConverter" or Name + "Converter").
using System;
using System.Linq;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.Droid.BindingContext
{
    internal static class MvxLayoutBinder
    {
        /// <summary>Binds the view and its descendants to the context's data context (each layout attribute once).</summary>
        public static View Bind(IMvxBindingContext context, View view)
        {
            if (view == null) return null;
            var attributes = view.LayoutAttributes;
            if (attributes != null && attributes.TryGetValue("MvxItemTemplate", out var template))
            {
                int id = LayoutInflater.ResolveReference(view, template);
                if (view is MvxListView list) list.ItemTemplateId = id;
                else if (view is MvxLinearLayout linear) linear.ItemTemplateId = id;
                attributes.Remove("MvxItemTemplate");
            }
            if (attributes != null && attributes.TryGetValue("MvxBind", out var specs))
            {
                attributes.Remove("MvxBind");
                foreach (var spec in specs.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0))
                    BindOne(context, view, spec);
            }
            if (view is ViewGroup group && !(view is AdapterView))
                foreach (var child in group.Children.ToList())
                    Bind(context, child);
            return view;
        }

        static void BindOne(IMvxBindingContext context, View view, string spec)
        {
            int space = spec.IndexOf(' ');
            string target = space < 0 ? spec : spec.Substring(0, space);
            var parts = (space < 0 ? "" : spec.Substring(space + 1)).Split(',').Select(p => p.Trim()).ToArray();
            string source = parts[0];
            IMvxValueConverter converter = null;
            object parameter = null;
            foreach (var p in parts.Skip(1))
            {
                var kv = p.Split('=');
                if (kv.Length != 2) continue;
                // Only Converter and ConverterParameter are read, so other options of MvvmCross's
                // binding syntax, such as Mode=TwoWay, are skipped and the binding always gets
                // MvxBindingMode.Default.
                if (kv[0].Trim() == "Converter") converter = Converter(kv[1].Trim());
                else if (kv[0].Trim() == "ConverterParameter") parameter = kv[1].Trim().Trim('\'', '"');
            }
            switch (target)
            {
                case "Click":
                    // CanExecute is checked only at the tap, whereas MvvmCross's Click binding
                    // also keeps the view's Enabled in step with CanExecuteChanged.
                    view.Click += (s, e) => Execute(context, source, null);
                    break;
                case "ItemClick" when view is AdapterView adapterView:
                    adapterView.ItemClick += (s, e) => Execute(context, source, ((adapterView as AbsListView)?.Adapter as IMvxAdapter)?.GetRawItem(e.Position));
                    break;
                default:
                    context.RegisterBinding(view, new MvxPropertyBinding(context, view, target, source, MvxBindingMode.Default, converter, parameter));
                    break;
            }
        }

        static void Execute(IMvxBindingContext context, string path, object parameter)
        {
            object value = context.DataContext;
            foreach (var p in path.Split('.'))
                value = value?.GetType().GetProperty(p)?.GetValue(value);
            if (value is ICommand command && command.CanExecute(parameter))
                command.Execute(parameter);
        }

        static IMvxValueConverter Converter(string name)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                var type = types.FirstOrDefault(t => typeof(IMvxValueConverter).IsAssignableFrom(t) && !t.IsAbstract
                    && (t.Name == name + "ValueConverter" || t.Name == name + "Converter" || t.Name == name));
                // Each use creates a new converter, found by type name across the loaded
                // assemblies, whereas MvvmCross looks the name up among its registered converters.
                if (type != null) return (IMvxValueConverter)Activator.CreateInstance(type);
            }
            return null;
        }
    }
}
