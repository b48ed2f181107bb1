/*
 * Builds the display for one device's information: a two-column grid of label pairs whose texts
 * bind to properties of the binding context, followed by a bold PPP header and three more pairs
 * that are shown only while IsPPPSupported is true. LoadDataTemplate first creates the grid and
 * gives it a local Label style, then defines two star columns and nine Auto rows, and then places
 * each label by row and column. FindResource supplies the LabelBase and StandardForeground values
 * for that style. It looks through parentValues first and the application's resources second, and
 * throws when neither one has the key.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace ALRINOR.Renvirio.SurveyEngines {
    public partial class CommonResources : global::Xamarin.Forms.ResourceDictionary {

        private sealed partial class DeviceInformationTemplate {

            /// <summary>
            /// Returns the finished grid typed as object. Each call builds a fresh tree, so no
            /// label or style is shared between items that use the template.
            /// </summary>
            internal object LoadDataTemplate() {
                var gridTaskInformation = new global::Xamarin.Forms.Grid();
                // The dictionary is attached before the style is added to it, so the style lives
                // in the grid's own resources and not in the shared dictionary.
                var gridResources = new global::Xamarin.Forms.ResourceDictionary();
                gridTaskInformation.Resources = gridResources;

                var labelStyle = new global::Xamarin.Forms.Style(typeof(global::Xamarin.Forms.Label));
                // FindResource throws KeyNotFoundException when LabelBase is in neither a parent
                // nor the application. In that case the template cannot be loaded at all, and the
                // result is never a half-built grid.
                labelStyle.BasedOn = (global::Xamarin.Forms.Style)FindResource("LabelBase");
                labelStyle.Setters.Add(new global::Xamarin.Forms.Setter {
                    // A Thickness of (4, 0) puts 4 units on the left and right and none on the top
                    // and bottom.
                    Property = global::Xamarin.Forms.View.MarginProperty,
                    Value = new global::Xamarin.Forms.Thickness(4, 0),
                });
                labelStyle.Setters.Add(new global::Xamarin.Forms.Setter {
                    Property = global::Xamarin.Forms.Label.TextColorProperty,
                    Value = FindResource("StandardForeground"),
                });
                // Adding a Style without a key makes it implicit for its target type, so it
                // applies to every Label in this grid, including the PPP header.
                gridResources.Add(labelStyle);

                // A margin of 10 applies on all four sides of the grid.
                gridTaskInformation.SetValue(global::Xamarin.Forms.View.MarginProperty, new Xamarin.Forms.Thickness(10));
                var columnDef01 = new global::Xamarin.Forms.ColumnDefinition();
                // The star widths split the remaining width 4 to 9 and 5 to 9. For example, a
                // 360-wide grid minus its 10+10 margin leaves 340, which gives about 151 for the
                // name column and 189 for the value column, before column spacing is taken out.
                columnDef01.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("4*"));
                gridTaskInformation.ColumnDefinitions.Add(columnDef01);
                var columnDef02 = new global::Xamarin.Forms.ColumnDefinition();
                columnDef02.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("5*"));
                gridTaskInformation.ColumnDefinitions.Add(columnDef02);
                var rowDef01 = new global::Xamarin.Forms.RowDefinition();
                // All nine rows (0 to 8) size to their content.
                rowDef01.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef01);
                var rowDef02 = new global::Xamarin.Forms.RowDefinition();
                rowDef02.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef02);
                var rowDef03 = new global::Xamarin.Forms.RowDefinition();
                rowDef03.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef03);
                var rowDef04 = new global::Xamarin.Forms.RowDefinition();
                rowDef04.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef04);
                var rowDef05 = new global::Xamarin.Forms.RowDefinition();
                rowDef05.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef05);
                var rowDef06 = new global::Xamarin.Forms.RowDefinition();
                rowDef06.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef06);
                var rowDef07 = new global::Xamarin.Forms.RowDefinition();
                rowDef07.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef07);
                var rowDef08 = new global::Xamarin.Forms.RowDefinition();
                rowDef08.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef08);
                var rowDef09 = new global::Xamarin.Forms.RowDefinition();
                rowDef09.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation.RowDefinitions.Add(rowDef09);
                // No row or column is set on this label, so it sits at the default cell, row 0 and
                // column 0. Every left label binds to a property (Name, Type and so on), and its
                // right partner binds to the same name with Value added.
                var lbl_Name = new global::Xamarin.Forms.Label();
                lbl_Name.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Name"));
                gridTaskInformation.Children.Add(lbl_Name);
                var lbl_NameValue = new global::Xamarin.Forms.Label();
                lbl_NameValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("NameValue"));
                lbl_NameValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                gridTaskInformation.Children.Add(lbl_NameValue);
                var lbl_Type = new global::Xamarin.Forms.Label();
                lbl_Type.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Type"));
                lbl_Type.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                gridTaskInformation.Children.Add(lbl_Type);
                var lbl_TypeValue = new global::Xamarin.Forms.Label();
                lbl_TypeValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("TypeValue"));
                lbl_TypeValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_TypeValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                gridTaskInformation.Children.Add(lbl_TypeValue);
                var lbl_Firmware = new global::Xamarin.Forms.Label();
                lbl_Firmware.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Firmware"));
                lbl_Firmware.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
                gridTaskInformation.Children.Add(lbl_Firmware);
                var lbl_FirmwareValue = new global::Xamarin.Forms.Label();
                lbl_FirmwareValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("FirmwareValue"));
                lbl_FirmwareValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_FirmwareValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
                gridTaskInformation.Children.Add(lbl_FirmwareValue);
                var lbl_SerialNumber = new global::Xamarin.Forms.Label();
                lbl_SerialNumber.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SerialNumber"));
                lbl_SerialNumber.SetValue(global::Xamarin.Forms.Grid.RowProperty, 3);
                gridTaskInformation.Children.Add(lbl_SerialNumber);
                var lbl_SerialNumberValue = new global::Xamarin.Forms.Label();
                lbl_SerialNumberValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SerialNumberValue"));
                lbl_SerialNumberValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_SerialNumberValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 3);
                gridTaskInformation.Children.Add(lbl_SerialNumberValue);
                var lbl_Configuration = new global::Xamarin.Forms.Label();
                lbl_Configuration.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Configuration"));
                // Rows 0 to 4 hold the device pairs. Row 5 gets no child, so as an Auto row it has
                // no content height and only separates the device rows from the PPP section that
                // starts at row 6.
                lbl_Configuration.SetValue(global::Xamarin.Forms.Grid.RowProperty, 4);
                gridTaskInformation.Children.Add(lbl_Configuration);
                var lbl_ConfigurationValue = new global::Xamarin.Forms.Label();
                lbl_ConfigurationValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("ConfigurationValue"));
                lbl_ConfigurationValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_ConfigurationValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 4);
                gridTaskInformation.Children.Add(lbl_ConfigurationValue);
                var lbl_PPPHeader = new global::Xamarin.Forms.Label {
                    // The header text is a plain string produced once through TransExtension with
                    // key PPP. It is not bound, so it only changes when the template is loaded
                    // again.
                    Text = (string)(new global::ALRINOR.Renvirio.XForms.TransExtension { Key = "PPP" }).ProvideValue(null),
                };
                // FontTypeConverter reads "Bold,16" as a bold font of size 16.
                lbl_PPPHeader.SetValue(global::Xamarin.Forms.Label.FontProperty, (new global::Xamarin.Forms.FontTypeConverter()).ConvertFromInvariantString("Bold,16"));
                lbl_PPPHeader.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_PPPHeader.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                lbl_PPPHeader.SetValue(global::Xamarin.Forms.Grid.RowProperty, 6);
                // The header sits in column 0 and spans both columns, so it is never cut off at
                // the 4-star column's width.
                lbl_PPPHeader.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
                gridTaskInformation.Children.Add(lbl_PPPHeader);
                var lbl_ServiceTypeText = new global::Xamarin.Forms.Label();
                lbl_ServiceTypeText.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("ServiceType"));
                // Every label in rows 6 to 8 binds IsVisible to IsPPPSupported. When that is
                // false, those Auto rows hold no visible content and shrink, and the grid ends
                // after the device rows.
                lbl_ServiceTypeText.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_ServiceTypeText.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                lbl_ServiceTypeText.SetValue(global::Xamarin.Forms.Grid.RowProperty, 7);
                gridTaskInformation.Children.Add(lbl_ServiceTypeText);
                var lbl_ServiceTypeValue = new global::Xamarin.Forms.Label();
                lbl_ServiceTypeValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("ServiceTypeValue"));
                lbl_ServiceTypeValue.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_ServiceTypeValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_ServiceTypeValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 7);
                gridTaskInformation.Children.Add(lbl_ServiceTypeValue);
                var lbl_ExpireDateText = new global::Xamarin.Forms.Label();
                // The left label of row 8 binds to SubscriptionEnd, and its partner binds to
                // SubscriptionValidValue, not to a name with Value added.
                lbl_ExpireDateText.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SubscriptionEnd"));
                lbl_ExpireDateText.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_ExpireDateText.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                lbl_ExpireDateText.SetValue(global::Xamarin.Forms.Grid.RowProperty, 8);
                gridTaskInformation.Children.Add(lbl_ExpireDateText);
                var lbl_ExpireDateValue = new global::Xamarin.Forms.Label();
                lbl_ExpireDateValue.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SubscriptionValidValue"));
                lbl_ExpireDateValue.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_ExpireDateValue.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_ExpireDateValue.SetValue(global::Xamarin.Forms.Grid.RowProperty, 8);
                gridTaskInformation.Children.Add(lbl_ExpireDateValue);
                return gridTaskInformation;
            }

            /// <summary>
            /// Resolves a key by checking parentValues in order and then the application's
            /// resources. The first dictionary that holds the key wins, so an earlier parent
            /// shadows later parents and the application.
            /// </summary>
            private object FindResource(string key) {
                object value;
                // With a null parentValues, only the application's resources are searched.
                if (parentValues != null) {
                    foreach (var parent in parentValues) {
                        // An entry may be a ResourceDictionary itself, or a VisualElement whose
                        // Resources are searched. An entry of any other type is skipped.
                        var dictionary = parent as global::Xamarin.Forms.ResourceDictionary;
                        if (dictionary == null) {
                            var element = parent as global::Xamarin.Forms.VisualElement;
                            dictionary = element != null ? element.Resources : null;
                        }
                        if (dictionary != null && dictionary.TryGetValue(key, out value))
                            return value;
                    }
                }
                // Application.Current can be null when no application is running; then the lookup
                // falls straight through to the exception.
                var application = global::Xamarin.Forms.Application.Current;
                if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out value))
                    return value;
                // For example, when no parent and no application has "LabelBase", the message ends
                // with that key, so the missing resource is named in the error.
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
