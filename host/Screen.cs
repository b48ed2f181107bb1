// Shows the top of the screen as text and delivers touches to it. The top is an Android dialog, else
// the top popup, else the top modal page, else the page the top activity's Forms app shows. A page is
// printed as its title (after any notification just posted), then each visible element in order: label text, [button], [entry: value],
// [switch: on|off], [picker: selected item] (a tap lists its items as tappable rows), list rows ("- ..."),
// tappable rows ("> ..."), each tappable image inside a row on the next line ("  [more: ROW]"), each switch inside a row
// ("  [switch: on|off] ROW"), then its toolbar items. The platform
// part of showing a page (appearing, disappearing) is done here, as Android's renderers do it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using Android.App;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    internal sealed class Screen
    {
        readonly List<(string text, Action touch)> m_tappables = new List<(string, Action)>();
        readonly List<(string text, Action touch)> m_holdables = new List<(string, Action)>();
        readonly List<Entry> m_entries = new List<Entry>();
        Entry m_focused;
        Picker m_picker;
        Page m_shown;
        StringBuilder m_out;
        string m_lastLabel;
        readonly HashSet<Notification> m_notified = new HashSet<Notification>();

        public string Render(object top) => Program.OnMain(() => RenderOnMain(top) + Shade());

        readonly List<string> m_toasts = new List<string>();
        readonly HashSet<string> m_ongoing = new HashSet<string>();
        public Screen() { Instrumentation.ToastShown += text => { lock (m_toasts) m_toasts.Add(text); }; }

        /// <summary>Below the page: the toasts shown since the last screen, then the app's ongoing notification as the shade
        /// shows it, once each way it looks (its views from their layout: images set or not, [buttons] that a tap clicks,
        /// sending their pending intents, on every screen). A tap on the title of a notification in the shade sends its
        /// content intent; an auto-cancel one then goes.</summary>
        string Shade()
        {
            m_out = new StringBuilder();
            lock (m_toasts) { m_toasts.ForEach(t => Line("(toast: " + t + ")")); m_toasts.Clear(); }
            foreach (var shown in NotificationManager.Shown.Where(s => !string.IsNullOrEmpty(s.Value.Title) && s.Value.ContentIntent != null))
                m_tappables.Add((shown.Value.Title, () =>
                {
                    if (shown.Value.AutoCancel)
                        NotificationManager.FromContext(Android.App.Application.Context).Cancel(shown.Key);
                    shown.Value.ContentIntent.Send();
                }));
            foreach (var n in NotificationManager.Shown.Values.Where(n => n.Ongoing && n.ContentView != null))
            {
                var root = n.ContentView.Apply(Android.App.Application.Context, null);
                var views = new List<string>();
                foreach (var view in (root as Android.Views.ViewGroup)?.Children ?? new[] { root })
                {
                    string name = view.LayoutAttributes?["id"].Split('/').Last();
                    string image = (view as Android.Widget.ImageView)?.Bitmap != null ? " image set" : " no image";
                    views.Add(view.HasClickHandler ? "[" + name + "]" + image : name + image);
                    if (view.HasClickHandler)
                        m_tappables.Add((name, () => view.PerformClick()));
                }
                string line = "(ongoing notification: " + string.Join(" | ", views) + ")";
                if (m_ongoing.Add(line))
                    Line(line);
            }
            return m_out.ToString();
        }

        string RenderOnMain(object top)
        {
            m_tappables.Clear();
            m_holdables.Clear();
            m_entries.Clear();
            m_out = new StringBuilder();
            m_lastLabel = null;
            // A notification the app posts with a title shows once, as Android's heads-up does.
            foreach (var n in NotificationManager.Shown.Values.Where(n => !string.IsNullOrEmpty(n.Title) && m_notified.Add(n)))
                m_out.AppendLine("(notification: " + n.Title + " | " + n.Text + ")");
            if (top is FileChooser chooser)
            {
                m_out.AppendLine("== Select a file ==");
                foreach (string file in chooser.Files)
                {
                    string name = System.IO.Path.GetRelativePath(chooser.Root, file);
                    m_out.AppendLine("> " + name);
                    m_tappables.Add((name, () => chooser.Pick(file)));
                }
                m_out.AppendLine("[Cancel]");
                m_tappables.Add(("Cancel", () => chooser.Pick(null)));
                return m_out.ToString();
            }
            if (top is AlertDialog alert)
            {
                Show(null);
                m_out.AppendLine("== " + alert.TitleText + " ==");
                if (!string.IsNullOrEmpty(alert.Message))
                    m_out.AppendLine(alert.Message);
                WalkAndroid(alert.ContentView);
                return m_out.ToString();
            }
            if (top is Dialog dialog)
            {
                Show(null);
                m_out.AppendLine("== " + dialog.TitleText + " ==");
                WalkAndroid(dialog.ContentView);
                return m_out.ToString();
            }
            Page page = TopPage();
            if (page == null)
            {
                m_out.AppendLine("== " + ((top as Activity)?.Title ?? "(nothing shown)") + " ==");
                return m_out.ToString();
            }
            Show(page);
            m_out.AppendLine("== " + page.Title + " ==");
            Walk(page);
            foreach (var item in page.ToolbarItems)
            {
                m_out.AppendLine("[toolbar: " + item.Text + "]");
                var menuItem = item;
                m_tappables.Add((item.Text, () => ((IMenuItemController)menuItem).Activate()));
            }
            if (m_focused != null && !m_entries.Contains(m_focused))
                m_focused = null;
            return m_out.ToString();
        }

        static Page TopPage()
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
                return popup;
            Page page = Xamarin.Forms.Application.Current?.MainPage;
            if (page == null)
                return null;
            var modal = page.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
                page = modal;
            while (page is IPageContainer<Page> container && container.CurrentPage != null && container.CurrentPage != page)
                page = container.CurrentPage;
            return page;
        }

        /// <summary>The page on top gets Appearing; the one it covers gets Disappearing. A popup covers nothing: the popup
        /// stack gives it its own Appearing (as Rg's popups do on Android) and the page under it stays shown.</summary>
        void Show(Page page)
        {
            if (page == m_shown || page is Rg.Plugins.Popup.Pages.PopupPage)
                return;
            if (m_shown != null)
                ((IPageController)m_shown).SendDisappearing();
            m_shown = page;
            if (page != null)
                ((IPageController)page).SendAppearing();
        }

        void Line(string text)
        {
            m_out.AppendLine(text);
        }

        void Walk(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    string text = label.Text ?? label.FormattedText?.ToString();
                    if (!string.IsNullOrEmpty(text))
                    {
                        Line(text);
                        m_lastLabel = text;
                    }
                    return;
                case Button button:
                    Line("[" + button.Text + "]");
                    m_tappables.Add((button.Text ?? "", () => ((IButtonController)button).SendClicked()));
                    return;
                case Entry entry:
                    m_entries.Add(entry);
                    Line("[entry: " + (entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text) + "]" + (entry == m_focused ? " <" : ""));
                    m_tappables.Add((string.Join(" ", new[] { m_lastLabel, entry.Placeholder, entry.Text }.Where(t => !string.IsNullOrEmpty(t))), () => m_focused = entry));
                    return;
                case Switch toggle:
                    Line("[switch: " + (toggle.IsToggled ? "on" : "off") + "]");
                    m_tappables.Add((m_lastLabel ?? "switch", () => toggle.IsToggled = !toggle.IsToggled));
                    return;
                case CheckBox check:
                    Line("[check: " + (check.IsChecked ? "on" : "off") + "]");
                    m_tappables.Add((m_lastLabel ?? "check", () => check.IsChecked = !check.IsChecked));
                    return;
                case ListView list:
                    ListRows(list);
                    return;
                case Picker picker:
                    Line("[picker: " + picker.SelectedItem + "]");
                    m_tappables.Add(("[picker: " + picker.SelectedItem + "]", () => m_picker = picker.IsEnabled ? picker : null));
                    for (int i = 0; m_picker == picker && i < picker.Items.Count; i++)
                    {
                        int n = i;
                        Line("> " + picker.Items[n]);
                        m_tappables.Add((picker.Items[n], () => { picker.SelectedIndex = n; m_picker = null; }));
                    }
                    return;
                case View view when Touch(view) != null:
                    var touch = Touch(view);
                    string row = string.Join(" | ", Texts(view));
                    Line("> " + row);
                    m_tappables.Add((row, touch));
                    RowExtras(row, view);
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child);
        }

        /// <summary>An Android dialog's views: text, [button], list rows ("- ..."); a tap clicks the button or the row.</summary>
        void WalkAndroid(Android.Views.View view)
        {
            if (view == null || view.Visibility != Android.Views.ViewStates.Visible)
                return;
            switch (view)
            {
                case Android.Widget.Button button:
                    Line("[" + button.Text + "]");
                    m_tappables.Add((button.Text ?? "", () => button.PerformClick()));
                    return;
                case Android.Widget.TextView text:
                    if (!string.IsNullOrEmpty(text.Text))
                        Line(text.Text);
                    return;
                case Android.Widget.AdapterView list:
                    for (int i = 0; i < list.ChildCount; i++)
                    {
                        var row = list.GetChildAt(i);
                        int n = i;
                        Row(string.Join(" | ", AndroidTexts(row)), () => list.PerformItemClick(row, n, n));
                    }
                    return;
                case Android.Views.ViewGroup group:
                    foreach (var child in group.Children.ToList())
                        WalkAndroid(child);
                    return;
            }
        }

        static IEnumerable<string> AndroidTexts(Android.Views.View view)
        {
            if (view.Visibility != Android.Views.ViewStates.Visible)
                return Enumerable.Empty<string>();
            if (view is Android.Widget.TextView text)
                return string.IsNullOrEmpty(text.Text) ? Enumerable.Empty<string>() : new[] { text.Text };
            return view is Android.Views.ViewGroup group ? group.Children.SelectMany(AndroidTexts) : Enumerable.Empty<string>();
        }

        /// <summary>What a touch on the view does: its tap gestures, or its ClickCommand (the app's own tappable views).</summary>
        static Action Touch(View view)
        {
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count > 0)
                return () =>
                {
                    foreach (var tap in taps)
                    {
                        if (tap.Command != null && tap.Command.CanExecute(tap.CommandParameter))
                            tap.Command.Execute(tap.CommandParameter);
                    }
                };
            var click = view.GetType().GetProperty("ClickCommand", BindingFlags.Public | BindingFlags.Instance);
            // A view whose ClickCommand is unset leaves the touch to the views inside it (as Android does).
            if (click != null && typeof(ICommand).IsAssignableFrom(click.PropertyType) && click.GetValue(view) != null)
                return () =>
                {
                    var command = (ICommand)click.GetValue(view);
                    if (command != null && command.CanExecute(view.BindingContext))
                        command.Execute(view.BindingContext);
                };
            return null;
        }

        /// <summary>The touch of the first tappable view inside a row (a row's own gestures get the tap too).</summary>
        static Action InnerTouch(Element element)
        {
            if (element is View view && Touch(view) != null)
                return Touch(view);
            foreach (var child in element == null ? new List<Element>() : ((IElementController)element).LogicalChildren.ToList())
            {
                var touch = InnerTouch(child);
                if (touch != null)
                    return touch;
            }
            return null;
        }

        /// <summary>The visible texts inside an element, in order.</summary>
        static IEnumerable<string> Texts(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            switch (element)
            {
                case Label label when !string.IsNullOrEmpty(label.Text):
                    yield return label.Text;
                    yield break;
                case Button button:
                    yield return "[" + button.Text + "]";
                    yield break;
                case Entry entry:
                    yield return "[entry: " + entry.Text + "]";
                    yield break;
                case Switch toggle:
                    yield return "[switch: " + (toggle.IsToggled ? "on" : "off") + "]";
                    yield break;
                case CheckBox check:
                    yield return "[check: " + (check.IsChecked ? "on" : "off") + "]";
                    yield break;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                foreach (var text in Texts(child))
                    yield return text;
        }

        void ListRows(ListView list)
        {
            if (list.Header is string header)
                Line(header);
            if (list.ItemsSource == null)
                return;
            if (list.IsGroupingEnabled)
            {
                int g = 0;
                foreach (var group in list.ItemsSource)
                {
                    Line(GroupName(list, group));
                    int i = 0;
                    foreach (var item in (group as IEnumerable) ?? Array.Empty<object>())
                    {
                        int gi = g, ii = i++;
                        var cell = CellOf(list, item);
                        Row(CellText(cell, item), () => { list.NotifyRowTapped(gi, ii, cell); InnerTouch((cell as ViewCell)?.View)?.Invoke(); }, (cell as ViewCell)?.View);
                    }
                    g++;
                }
                return;
            }
            int index = 0;
            foreach (var item in list.ItemsSource)
            {
                int n = index++;
                var cell = CellOf(list, item);
                Row(CellText(cell, item), () => { list.NotifyRowTapped(n, cell); InnerTouch((cell as ViewCell)?.View)?.Invoke(); }, (cell as ViewCell)?.View);
            }
        }

        void Row(string text, Action touch, Element view = null)
        {
            Line("- " + text);
            m_tappables.Add((text, touch));
            RowExtras(text, view);
        }

        /// <summary>A row's long press (its LongClickCommand), each visible tappable image inside it
        /// (a properties button) as its own tappable "[more: ROW]", and each switch inside it as "[switch: on|off] ROW".</summary>
        void RowExtras(string row, Element view)
        {
            var hold = Find(view, e => e.GetType().GetProperty("LongClickCommand")?.GetValue(e) is ICommand);
            if (hold != null)
                m_holdables.Add((row, () =>
                {
                    var command = (ICommand)hold.GetType().GetProperty("LongClickCommand").GetValue(hold);
                    if (command.CanExecute(hold.BindingContext))
                        command.Execute(hold.BindingContext);
                }));
            foreach (var image in Inner<Image>(view).Where(i => Touch(i) != null))
            {
                Line("  [more: " + row + "]");
                m_tappables.Add(("[more: " + row + "]", Touch(image)));
            }
            foreach (var toggle in Inner<Switch>(view))
            {
                string text = "[switch: " + (toggle.IsToggled ? "on" : "off") + "] " + row;
                Line("  " + text);
                m_tappables.Add((text, () => toggle.IsToggled = !toggle.IsToggled));
            }
        }

        static Element Find(Element element, Func<Element, bool> match)
        {
            if (element == null || match(element))
                return element;
            return ((IElementController)element).LogicalChildren.Select(c => Find(c, match)).FirstOrDefault(e => e != null);
        }

        static IEnumerable<T> Inner<T>(Element element) where T : View
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return Enumerable.Empty<T>();
            if (element is T view)
                return new[] { view };
            return ((IElementController)element).LogicalChildren.ToList().SelectMany(Inner<T>);
        }

        static string GroupName(ListView list, object group)
        {
            if (list.GroupDisplayBinding is Binding binding && binding.Path != null)
                return group.GetType().GetProperty(binding.Path)?.GetValue(group)?.ToString() ?? "";
            return group.ToString();
        }

        static Cell CellOf(ListView list, object item)
        {
            var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
            var cell = template?.CreateContent() as Cell;
            if (cell != null)
            {
                cell.BindingContext = item;
                cell.Parent = list;
            }
            return cell;
        }

        static string CellText(Cell cell, object item)
        {
            switch (cell)
            {
                case TextCell text:
                    return string.IsNullOrEmpty(text.Detail) ? text.Text : text.Text + " | " + text.Detail;
                case SwitchCell toggle:
                    return toggle.Text + " [switch: " + (toggle.On ? "on" : "off") + "]";
                case EntryCell entry:
                    return entry.Label + " [entry: " + entry.Text + "]";
                case ViewCell view when view.View != null:
                    return string.Join(" | ", Texts(view.View));
            }
            return item?.ToString() ?? "";
        }

        /// <summary>Touches the first tappable element whose text contains the given text.</summary>
        public bool Tap(string text)
        {
            var target = m_tappables.FirstOrDefault(t => t.text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
            if (target.touch == null)
                return false;
            target.touch();
            return true;
        }

        /// <summary>Long-presses the first row whose text contains the given text.</summary>
        public bool Hold(string text)
        {
            var target = m_holdables.FirstOrDefault(t => t.text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
            target.touch?.Invoke();
            return target.touch != null;
        }

        /// <summary>Types into the focused entry (else the first entry on the screen).</summary>
        public bool Type(string text)
        {
            var entry = m_focused ?? m_entries.FirstOrDefault();
            if (entry == null)
                return false;
            m_focused = entry;
            entry.Text = text;
            return true;
        }
    }
}
