/*
 * Holds a shared static-resource lookup and the factories for three templates. The first shows a
 * status message with an optional spinner and warning icon, the second builds a dialog header with
 * a title, text before and after a spinner, and the third carries only the lookup-chain fields.
 * Each LoadDataTemplate call builds a new StackLayout whose content comes from bindings to the
 * template's binding context. Only the progress header reads resources: it passes its parentValues
 * chain to FindStaticResource to fetch styles, so that chain must be in place before the header is
 * loaded.
 */
using ALRINOR.Renvirio.XForms;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        /// <summary>
        /// Searches parentValues in order and returns the first hit. It falls back to
        /// Application.Current.Resources and throws KeyNotFoundException when the key is nowhere.
        /// With a null parentValues array, only the application resources are checked.
        /// </summary>
        private static object FindStaticResource(object[] parentValues, string key)
        {
            object value;
            if (parentValues != null)
            {
                foreach (object parent in parentValues)
                {
                    ResourceDictionary dictionary = parent as ResourceDictionary;
                    // A parent can provide a dictionary in three ways: it is a ResourceDictionary,
                    // it is a VisualElement with Resources, or it is an Application with
                    // Resources. A parent of any other type leaves the dictionary null and the
                    // loop moves on.
                    if (dictionary == null)
                    {
                        VisualElement element = parent as VisualElement;
                        if (element != null)
                        {
                            dictionary = element.Resources;
                        }
                        else
                        {
                            Application application = parent as Application;
                            dictionary = application != null ? application.Resources : null;
                        }
                    }
                    if (dictionary != null && dictionary.TryGetValue(key, out value))
                    {
                        return value;
                    }
                }
            }
            // The application check runs only after every parent has missed, so a key defined
            // closer to the element overrides the same key at application level.
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }

        private sealed class WarningMessageTemplate
        {
            internal object[] parentValues;

            internal CommonResources root;

            public WarningMessageTemplate()
            {
            }

            /// <summary>
            /// Lays out horizontally, with a 20-unit margin on all sides, a spinner, a warning icon
            /// and the message text. IsProgressBarVisible and IsWarningVisible decide which status
            /// mark is shown beside Message.
            /// </summary>
            internal object LoadDataTemplate()
            {
                StackLayout layout = new StackLayout();
                layout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                layout.SetValue(View.MarginProperty, new Thickness(20.0));

                ActivityIndicator progressIndicator = new ActivityIndicator();
                // The spinner always runs. Whether it is seen depends only on the IsVisible
                // binding.
                progressIndicator.SetValue(ActivityIndicator.IsRunningProperty, true);
                progressIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsProgressBarVisible");
                layout.Children.Add(progressIndicator);

                Image warningImage = new Image();
                warningImage.SetBinding(VisualElement.IsVisibleProperty, "IsWarningVisible");
                ImageResourceExtension warningSource = new ImageResourceExtension();
                warningSource.Source = "warning";
                // The warning image is resolved with no service provider, so this lookup does not
                // depend on parentValues or on where the view is placed.
                warningImage.Source = (ImageSource)((IMarkupExtension)warningSource).ProvideValue(null);
                layout.Children.Add(warningImage);

                Label messageLabel = new Label();
                messageLabel.SetBinding(Label.TextProperty, "Message");
                layout.Children.Add(messageLabel);
                return layout;
            }
        }

        private sealed class ProgressHeaderTemplate
        {
            internal object[] parentValues;

            internal CommonResources root;

            public ProgressHeaderTemplate()
            {
            }

            /// <summary>
            /// Stacks four pieces vertically: the title, the text before the spinner, the spinner,
            /// and the text after it. The stack has a 10-unit bottom padding that separates the
            /// header from the content below it.
            /// </summary>
            internal object LoadDataTemplate()
            {
                StackLayout layout = new StackLayout();
                layout.SetValue(Layout.PaddingProperty, new Thickness(0.0, 0.0, 0.0, 10.0));

                ContentControl titleControl = new ContentControl();
                // The Title value becomes the control's binding context rather than its text, so
                // the control's style and content decide how the title object is shown.
                titleControl.SetBinding(BindableObject.BindingContextProperty, "Title");
                // The DialogTitle and ItemHeader styles are looked up through parentValues. If
                // either key is missing, loading the header throws KeyNotFoundException.
                titleControl.Style = (Style)FindStaticResource(this.parentValues, "DialogTitle");
                layout.Children.Add(titleControl);

                Label beforeProgressLabel = new Label();
                beforeProgressLabel.SetBinding(Label.TextProperty, "BeforeProgressInfo");
                beforeProgressLabel.Style = (Style)FindStaticResource(this.parentValues, "ItemHeader");
                beforeProgressLabel.SetValue(Label.XAlignProperty, TextAlignment.Center);
                beforeProgressLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                layout.Children.Add(beforeProgressLabel);

                ActivityIndicator progressIndicator = new ActivityIndicator();
                // The 15-unit horizontal and 5-unit vertical margin gives the spinner space
                // between the two centred labels. It runs continuously and is shown or hidden by
                // ProgressVisible.
                progressIndicator.SetValue(View.MarginProperty, new Thickness(15.0, 5.0));
                progressIndicator.SetValue(ActivityIndicator.IsRunningProperty, true);
                progressIndicator.SetBinding(VisualElement.IsVisibleProperty, "ProgressVisible");
                layout.Children.Add(progressIndicator);

                Label afterProgressLabel = new Label();
                afterProgressLabel.SetBinding(Label.TextProperty, "AfterProgressInfo");
                afterProgressLabel.Style = (Style)FindStaticResource(this.parentValues, "ItemHeader");
                afterProgressLabel.SetValue(Label.XAlignProperty, TextAlignment.Center);
                afterProgressLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                layout.Children.Add(afterProgressLabel);
                return layout;
            }
        }

        private sealed partial class SharedTemplate
        {
            internal object[] parentValues;

            internal CommonResources root;

            public SharedTemplate()
            {
            }
        }
    }
}
