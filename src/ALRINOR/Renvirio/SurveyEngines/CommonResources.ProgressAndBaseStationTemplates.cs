/*
 * Builds, in code, the view trees for two data templates of the shared resource dictionary: a
 * progress dialog and a base station setting. Each LoadDataTemplate creates its controls, binds
 * them by property name to the binding context the template is given, and returns a StackLayout as
 * the root. The progress template finds its named styles through FindStyle, which searches the
 * parent resource holders before the application's resources.
 */
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALRINOR.Renvirio.Framework;
using System.Resources;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        private sealed partial class ProgressTemplate
        {
            internal object LoadDataTemplate()
            {
                var title = new ContentControl();
                var beforeInfo = new Label();
                var indicator = new ActivityIndicator();
                var afterInfo = new Label();
                var layout = new StackLayout();

                layout.Padding = new Thickness(0d, 0d, 0d, 10d);

                // Binding BindingContext rather than content hands the Title value itself to the
                // control, so what it shows is bound relative to that value.
                title.SetBinding(BindableObject.BindingContextProperty, "Title");
                title.Style = FindStyle("DialogTitle");
                layout.Children.Add(title);

                beforeInfo.SetBinding(Label.TextProperty, "BeforeProgressInfo");
                beforeInfo.Style = FindStyle("ItemHeader");
                beforeInfo.HorizontalTextAlignment = TextAlignment.Center;
                beforeInfo.HorizontalOptions = LayoutOptions.FillAndExpand;
                layout.Children.Add(beforeInfo);

                indicator.Margin = new Thickness(15d, 5d);
                // Only the spinner depends on ProgressVisible; both labels stay visible either
                // way.
                indicator.SetBinding(VisualElement.IsVisibleProperty, "ProgressVisible");
                layout.Children.Add(indicator);

                afterInfo.SetBinding(Label.TextProperty, "AfterProgressInfo");
                afterInfo.Style = FindStyle("ItemHeader");
                afterInfo.HorizontalTextAlignment = TextAlignment.Center;
                afterInfo.HorizontalOptions = LayoutOptions.FillAndExpand;
                layout.Children.Add(afterInfo);

                return layout;
            }

            /// <summary>
            /// Returns the first value stored under key, checking each parent in turn: a
            /// ResourceDictionary directly, or a VisualElement through its Resources, and then
            /// Application.Current.Resources. A value under the key that is not a Style throws
            /// InvalidCastException. If no holder has the key, the result is null and the control
            /// keeps its default look.
            /// </summary>
            private Style FindStyle(string key)
            {
                object value;
                // The first parent that holds the key wins, even if a later parent holds it too.
                foreach (var parent in parentValues)
                {
                    var dictionary = parent as ResourceDictionary;
                    if (dictionary != null && dictionary.TryGetValue(key, out value))
                        return (Style)value;

                    var element = parent as VisualElement;
                    if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value))
                        return (Style)value;
                }

                if (Application.Current != null && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out value))
                    return (Style)value;

                return null;
            }
        }

        private sealed class BaseStationTemplate
        {
            internal object[] parentValues;
            internal CommonResources root;

            internal object LoadDataTemplate()
            {
                var useStationSwitch = new Switch();
                var useStationLabel = new Label();
                var switchRow = new StackLayout();
                var stationIdLabel = new Label();
                var stationIdEntry = new Entry();
                var stationIdRow = new StackLayout();
                var layout = new StackLayout();

                layout.Margin = new Thickness(20d);

                switchRow.Orientation = StackOrientation.Horizontal;
                // TwoWay writes the toggle back to UseUniqueBaseStation, which also drives the
                // visibility of the station ID row below.
                useStationSwitch.SetBinding(Switch.IsToggledProperty, "UseUniqueBaseStation", BindingMode.TwoWay);
                useStationSwitch.Scale = 0.75;
                switchRow.Children.Add(useStationSwitch);
                useStationLabel.SetBinding(Label.TextProperty, "UseBaseStationText");
                switchRow.Children.Add(useStationLabel);
                layout.Children.Add(switchRow);

                stationIdRow.SetBinding(VisualElement.IsVisibleProperty, "UseUniqueBaseStation");
                stationIdRow.Orientation = StackOrientation.Horizontal;
                stationIdLabel.SetBinding(Label.TextProperty, "BaseStationIDText");
                stationIdRow.Children.Add(stationIdLabel);
                // Entry.Text binds two-way by default in Xamarin.Forms, so a typed ID reaches
                // StationID without an explicit mode.
                stationIdEntry.SetBinding(Entry.TextProperty, "StationID");
                stationIdRow.Children.Add(stationIdEntry);
                layout.Children.Add(stationIdRow);

                return layout;
            }
        }

        private sealed partial class FollowingTemplate
        {
            internal object[] parentValues;
            internal CommonResources root;
        }
    }
}
