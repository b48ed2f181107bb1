/*
 * Builds the accuracy-limits form: a scroll view holding a bold, translated title above a
 * three-column grid, with one row each for the 2D, 3D and height limits. Each row is built by
 * AddLimitRow from a caption key and a binding path. The caption comes through Translate, and the
 * unit is read from MetricUnit in the binding context. SeparationLoader gets the parentValues and
 * root fields its LoadDataTemplate reads.
 */
using ALRINOR.Renvirio.XForms;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        private sealed partial class LimitsLoader
        {
            internal object LoadDataTemplate()
            {
                // The stack sits inside a scroll view, so the form can scroll when it is taller
                // than the space it gets.
                var scrollView = new ScrollView();
                var stackLayout = new StackLayout();

                var titleLabel = new Label();
                titleLabel.Text = Translate("LimitsAccuracy");
                titleLabel.FontAttributes = FontAttributes.Bold;
                titleLabel.HorizontalOptions = LayoutOptions.Start;
                stackLayout.Children.Add(titleLabel);

                var limitsGrid = new Grid();
                // The star widths split each row 3:3:1. On a 350-unit grid that gives 150 for the
                // caption, 150 for the entry and 50 for the unit.
                limitsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                limitsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                limitsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                AddLimitRow(limitsGrid, 0, "AccuracyLimit2D", "StringAccuracyLimit2D");
                AddLimitRow(limitsGrid, 1, "AccuracyLimit3D", "StringAccuracyLimit3D");
                AddLimitRow(limitsGrid, 2, "AccuracyLimitHeight", "StringAccuracyLimitHeight");

                stackLayout.Children.Add(limitsGrid);
                scrollView.Content = stackLayout;
                return scrollView;
            }

            /// <summary>
            /// Adds the caption, entry and unit to columns 0, 1 and 2 of the given row. limitPath
            /// is a binding path into the current binding context.
            /// </summary>
            private static void AddLimitRow(Grid grid, int row, string captionKey, string limitPath)
            {
                var captionLabel = new Label();
                captionLabel.Text = Translate(captionKey);
                Grid.SetRow(captionLabel, row);
                Grid.SetColumn(captionLabel, 0);
                grid.Children.Add(captionLabel);

                var limitEntry = new CustomDecimalEntry();
                // Set through the bindable property, asking the entry for two decimals.
                limitEntry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 2);
                // Entry.Text binds two-way by default, so edits are written back to the property
                // named by limitPath.
                limitEntry.SetBinding(Entry.TextProperty, limitPath);
                Grid.SetRow(limitEntry, row);
                Grid.SetColumn(limitEntry, 1);
                limitEntry.Keyboard = Keyboard.Numeric;
                limitEntry.HorizontalTextAlignment = TextAlignment.End;
                grid.Children.Add(limitEntry);

                var unitLabel = new Label();
                // Every row shows the same unit, bound to MetricUnit.
                unitLabel.SetBinding(Label.TextProperty, "MetricUnit");
                Grid.SetRow(unitLabel, row);
                Grid.SetColumn(unitLabel, 2);
                grid.Children.Add(unitLabel);
            }

            private static string Translate(string key)
            {
                var translation = new TransExtension { Key = key };
                // ProvideValue is given a null service provider. The cast throws
                // InvalidCastException if the extension returns anything that is not a string.
                return (string)((IMarkupExtension)translation).ProvideValue(null);
            }
        }

        private sealed partial class SeparationLoader
        {
            /// <summary>
            /// Read by SeparationLoader's LoadDataTemplate, which passes both on to
            /// GeoidSeparationTemplate.
            /// </summary>
            internal object[] parentValues;
            internal CommonResources root;
        }
    }
}
