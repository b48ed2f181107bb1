using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace ALRINOR.Renvirio.SurveyEngines {
    public partial class CommonResources : global::Xamarin.Forms.ResourceDictionary {

        private sealed partial class DeviceInformationTemplate {

            internal object LoadDataTemplate() {
                var gridTaskInformation_152_18 = new global::Xamarin.Forms.Grid();
                var gridResources = new global::Xamarin.Forms.ResourceDictionary();
                gridTaskInformation_152_18.Resources = gridResources;

                var labelStyle = new global::Xamarin.Forms.Style(typeof(global::Xamarin.Forms.Label));
                labelStyle.BasedOn = (global::Xamarin.Forms.Style)FindResource("LabelBase");
                labelStyle.Setters.Add(new global::Xamarin.Forms.Setter {
                    Property = global::Xamarin.Forms.View.MarginProperty,
                    Value = new global::Xamarin.Forms.Thickness(4, 0),
                });
                labelStyle.Setters.Add(new global::Xamarin.Forms.Setter {
                    Property = global::Xamarin.Forms.Label.TextColorProperty,
                    Value = FindResource("StandardForeground"),
                });
                gridResources.Add(labelStyle);

                gridTaskInformation_152_18.SetValue(global::Xamarin.Forms.View.MarginProperty, new Xamarin.Forms.Thickness(10));
                var columnDef01_154_12 = new global::Xamarin.Forms.ColumnDefinition();
                columnDef01_154_12.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("4*"));
                gridTaskInformation_152_18.ColumnDefinitions.Add(columnDef01_154_12);
                var columnDef02_158_11 = new global::Xamarin.Forms.ColumnDefinition();
                columnDef02_158_11.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("5*"));
                gridTaskInformation_152_18.ColumnDefinitions.Add(columnDef02_158_11);
                var rowDef01_163_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef01_163_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef01_163_12);
                var rowDef02_165_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef02_165_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef02_165_12);
                var rowDef03_167_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef03_167_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef03_167_12);
                var rowDef04_169_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef04_169_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef04_169_12);
                var rowDef05_171_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef05_171_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef05_171_12);
                var rowDef06_173_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef06_173_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef06_173_12);
                var rowDef07_175_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef07_175_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef07_175_12);
                var rowDef08_177_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef08_177_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef08_177_12);
                var rowDef09_179_12 = new global::Xamarin.Forms.RowDefinition();
                rowDef09_179_12.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (new global::Xamarin.Forms.GridLengthTypeConverter()).ConvertFromInvariantString("Auto"));
                gridTaskInformation_152_18.RowDefinitions.Add(rowDef09_179_12);
                var lbl_Name_184_24 = new global::Xamarin.Forms.Label();
                lbl_Name_184_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Name"));
                gridTaskInformation_152_18.Children.Add(lbl_Name_184_24);
                var lbl_NameValue_185_24 = new global::Xamarin.Forms.Label();
                lbl_NameValue_185_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("NameValue"));
                lbl_NameValue_185_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                gridTaskInformation_152_18.Children.Add(lbl_NameValue_185_24);
                var lbl_Type_186_24 = new global::Xamarin.Forms.Label();
                lbl_Type_186_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Type"));
                lbl_Type_186_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                gridTaskInformation_152_18.Children.Add(lbl_Type_186_24);
                var lbl_TypeValue_187_24 = new global::Xamarin.Forms.Label();
                lbl_TypeValue_187_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("TypeValue"));
                lbl_TypeValue_187_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_TypeValue_187_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                gridTaskInformation_152_18.Children.Add(lbl_TypeValue_187_24);
                var lbl_Firmware_188_24 = new global::Xamarin.Forms.Label();
                lbl_Firmware_188_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Firmware"));
                lbl_Firmware_188_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
                gridTaskInformation_152_18.Children.Add(lbl_Firmware_188_24);
                var lbl_FirmwareValue_189_24 = new global::Xamarin.Forms.Label();
                lbl_FirmwareValue_189_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("FirmwareValue"));
                lbl_FirmwareValue_189_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_FirmwareValue_189_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
                gridTaskInformation_152_18.Children.Add(lbl_FirmwareValue_189_24);
                var lbl_SerialNumber_190_24 = new global::Xamarin.Forms.Label();
                lbl_SerialNumber_190_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SerialNumber"));
                lbl_SerialNumber_190_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 3);
                gridTaskInformation_152_18.Children.Add(lbl_SerialNumber_190_24);
                var lbl_SerialNumberValue_191_24 = new global::Xamarin.Forms.Label();
                lbl_SerialNumberValue_191_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SerialNumberValue"));
                lbl_SerialNumberValue_191_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_SerialNumberValue_191_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 3);
                gridTaskInformation_152_18.Children.Add(lbl_SerialNumberValue_191_24);
                var lbl_Configuration_192_24 = new global::Xamarin.Forms.Label();
                lbl_Configuration_192_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Configuration"));
                lbl_Configuration_192_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 4);
                gridTaskInformation_152_18.Children.Add(lbl_Configuration_192_24);
                var lbl_ConfigurationValue_193_24 = new global::Xamarin.Forms.Label();
                lbl_ConfigurationValue_193_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("ConfigurationValue"));
                lbl_ConfigurationValue_193_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_ConfigurationValue_193_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 4);
                gridTaskInformation_152_18.Children.Add(lbl_ConfigurationValue_193_24);
                var lbl_PPPHeader_194_24 = new global::Xamarin.Forms.Label {
                    Text = (string)(new global::ALRINOR.Renvirio.XForms.TransExtension { Key = "PPP" }).ProvideValue(null),
                };
                lbl_PPPHeader_194_24.SetValue(global::Xamarin.Forms.Label.FontProperty, (new global::Xamarin.Forms.FontTypeConverter()).ConvertFromInvariantString("Bold,16"));
                lbl_PPPHeader_194_24.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_PPPHeader_194_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                lbl_PPPHeader_194_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 6);
                lbl_PPPHeader_194_24.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
                gridTaskInformation_152_18.Children.Add(lbl_PPPHeader_194_24);
                var lbl_lblServiceTypeText_196_24 = new global::Xamarin.Forms.Label();
                lbl_lblServiceTypeText_196_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("ServiceType"));
                lbl_lblServiceTypeText_196_24.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_lblServiceTypeText_196_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                lbl_lblServiceTypeText_196_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 7);
                gridTaskInformation_152_18.Children.Add(lbl_lblServiceTypeText_196_24);
                var lbl_lblServiceTypeValue_198_24 = new global::Xamarin.Forms.Label();
                lbl_lblServiceTypeValue_198_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("ServiceTypeValue"));
                lbl_lblServiceTypeValue_198_24.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_lblServiceTypeValue_198_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_lblServiceTypeValue_198_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 7);
                gridTaskInformation_152_18.Children.Add(lbl_lblServiceTypeValue_198_24);
                var lbl_lblExpireDateText_200_24 = new global::Xamarin.Forms.Label();
                lbl_lblExpireDateText_200_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SubscriptionEnd"));
                lbl_lblExpireDateText_200_24.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_lblExpireDateText_200_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                lbl_lblExpireDateText_200_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 8);
                gridTaskInformation_152_18.Children.Add(lbl_lblExpireDateText_200_24);
                var lbl_lblExpireDateValue_202_24 = new global::Xamarin.Forms.Label();
                lbl_lblExpireDateValue_202_24.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("SubscriptionValidValue"));
                lbl_lblExpireDateValue_202_24.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPPPSupported"));
                lbl_lblExpireDateValue_202_24.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                lbl_lblExpireDateValue_202_24.SetValue(global::Xamarin.Forms.Grid.RowProperty, 8);
                gridTaskInformation_152_18.Children.Add(lbl_lblExpireDateValue_202_24);
                return gridTaskInformation_152_18;
            }

            private object FindResource(string key) {
                object value;
                if (parentValues != null) {
                    foreach (var parent in parentValues) {
                        var dictionary = parent as global::Xamarin.Forms.ResourceDictionary;
                        if (dictionary == null) {
                            var element = parent as global::Xamarin.Forms.VisualElement;
                            dictionary = element != null ? element.Resources : null;
                        }
                        if (dictionary != null && dictionary.TryGetValue(key, out value))
                            return value;
                    }
                }
                var application = global::Xamarin.Forms.Application.Current;
                if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out value))
                    return value;
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
