/*
 * Builds the editing form for an NTRIP server inside a scrollable vertical stack. Label and
 * placeholder text is localized through TransExtension, the Accent colour and the source-table
 * icon are resolved through markup extensions, and the entries are bound to the server's name,
 * address, port, user ID, password and mountpoint, with a switch for UseNTRIP. Every markup
 * extension goes through ProvideValue, which gives it a parent chain made of the element, its
 * containers up to the scroll view, and then parentValues, together with the form's name scope.
 * Completing the name, address, port or user ID entry calls a handler on root, so root and
 * parentValues must both be set before the form is loaded.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;
using Xamarin.Forms.Internals;
using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// CommonResources
    /// </summary>
    public partial class CommonResources : ResourceDictionary
    {
        private sealed partial class NTRIPServerLoader
        {
            /// <summary>
            /// New Ntrip Eigenscahften Data Template 
            /// </summary>
            /// <returns>The data template.</returns>
            internal object LoadDataTemplate()
            {
                // main_stack holds every row of the form and becomes the scroll view's content at
                // the end of the method.
                StackLayout main_stack = new StackLayout();

                ScrollView NtripCasterSettingsSV = new ScrollView();

                NameScope nameScope = new NameScope();
                // The name scope is attached to the scroll view, the root of the returned tree.
                // The address, port, user name and password entries are registered in it under
                // their StyleIds, and it is passed to every ProvideValue call.
                NameScope.SetNameScope(NtripCasterSettingsSV, nameScope);

                Label IntroLbl = new Label()
                {
                    Margin = new Thickness(12, 10, 12, 0)
                };
                IntroLbl.SetBinding(Label.TextProperty, new Binding("Title"));
                main_stack.Children.Add(IntroLbl);


                BoxView boxView1 = new BoxView()
                {
                    HeightRequest = 2
                };
                // The parent chain given here is the target element, then its containers from the
                // inside out (boxView1, main_stack, the scroll view). The rest of the chain comes
                // from parentValues, which ProvideValue appends.
                boxView1.Color = (Color)ProvideValue(new StaticResourceExtension { Key = "Accent" }, nameScope, BoxView.ColorProperty, boxView1, main_stack, NtripCasterSettingsSV);
                // The -4 top margin pulls the 2-unit Accent line up under the title label, and the
                // 8-unit bottom margin separates it from the first field.
                boxView1.Margin = new Thickness(10, -4, 10, 8);
                main_stack.Children.Add(boxView1);


                Label nameLbl = new Label();
                // The same translation key, "Name", is used both for this caption and for the
                // entry's placeholder below, so the two always show the same text.
                nameLbl.Text = (string)ProvideValue(new TransExtension { Key = "Name" }, nameScope, Label.TextProperty, nameLbl, main_stack, NtripCasterSettingsSV);
                main_stack.Children.Add(nameLbl);


                Entry ntripServerNameEntry = new Entry();
                ntripServerNameEntry.SetBinding(Entry.TextProperty, new Binding("Name"));
                ntripServerNameEntry.SetBinding(Entry.IsEnabledProperty, new Binding("IsNameEnabled"));
                ntripServerNameEntry.Placeholder = (string)ProvideValue(new TransExtension { Key = "Name" }, nameScope, Entry.PlaceholderProperty, ntripServerNameEntry, main_stack, NtripCasterSettingsSV);
                ntripServerNameEntry.PlaceholderColor = Color.Gray;
                // The root handler is attached as the event handler while the form is built, so
                // root must already be assigned when LoadDataTemplate runs.
                ntripServerNameEntry.Completed += root.ntripServerNameEntryCompleted;
                main_stack.Children.Add(ntripServerNameEntry);

                Label addresdLbl = new Label();
                addresdLbl.Text = (string)ProvideValue(new TransExtension { Key = "Address" }, nameScope, Label.TextProperty, addresdLbl, main_stack, NtripCasterSettingsSV);
                main_stack.Children.Add(addresdLbl);

                // The keyboard is converted from the invariant string "Url". If the conversion
                // does not produce a Keyboard, the pattern falls back to default(Keyboard), which
                // is null for this reference type.
                Entry ntripServerAdressEntry = new Entry()
                {
                    StyleId = "adress",
                    Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString("Url") is Keyboard _k1 ? _k1 : default(Keyboard),

                    PlaceholderColor = Color.Gray
                };
                ((INameScope)nameScope).RegisterName("adress", ntripServerAdressEntry);
                ntripServerAdressEntry.SetBinding(Entry.TextProperty, new Binding("Address"));
                ntripServerAdressEntry.Placeholder = (string)ProvideValue(new TransExtension { Key = "Address" }, nameScope, Entry.PlaceholderProperty, ntripServerAdressEntry, main_stack, NtripCasterSettingsSV);
                ntripServerAdressEntry.Completed += root.ntripServerAdressEntryCompleted;
                main_stack.Children.Add(ntripServerAdressEntry);

                Label portLbl = new Label();
                portLbl.Text = (string)ProvideValue(new TransExtension { Key = "Port" }, nameScope, Label.TextProperty, portLbl, main_stack, NtripCasterSettingsSV);
                main_stack.Children.Add(portLbl);

                Entry ntripServerPortEntry = new Entry()
                {
                    StyleId = "port",
                    Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString("Numeric") is Keyboard _k2 ? _k2 : default(Keyboard),
                    PlaceholderColor = Color.Gray
                };
                ((INameScope)nameScope).RegisterName("port", ntripServerPortEntry);
                ntripServerPortEntry.SetBinding(Entry.TextProperty, new Binding("Port"));
                ntripServerPortEntry.Placeholder = (string)ProvideValue(new TransExtension { Key = "Port" }, nameScope, Entry.PlaceholderProperty, ntripServerPortEntry, main_stack, NtripCasterSettingsSV);
                ntripServerPortEntry.Completed += root.ntripServerPortEntryCompleted;
                main_stack.Children.Add(ntripServerPortEntry);

                Label usernameLbl = new Label();
                usernameLbl.Text = (string)ProvideValue(new TransExtension { Key = "UserId" }, nameScope, Label.TextProperty, usernameLbl, main_stack, NtripCasterSettingsSV);
                main_stack.Children.Add(usernameLbl);

                Entry ntripServerUsernameEntry = new Entry()
                {
                    StyleId = "username",
                    Keyboard = new KeyboardTypeConverter().ConvertFromInvariantString("Default") is Keyboard _k ? _k : default(Keyboard),

                    PlaceholderColor = Color.Gray
                };
                ((INameScope)nameScope).RegisterName("username", ntripServerUsernameEntry);
                // The binding path is "UserID", while the translation key for the caption and
                // placeholder is "UserId". The two strings are matched separately.
                ntripServerUsernameEntry.SetBinding(Entry.TextProperty, new Binding("UserID"));
                ntripServerUsernameEntry.Placeholder = (string)ProvideValue(new TransExtension { Key = "UserId" }, nameScope, Entry.PlaceholderProperty, ntripServerUsernameEntry, main_stack, NtripCasterSettingsSV);
                ntripServerUsernameEntry.Completed += root.ntripServerUsernameEntryCompleted;
                main_stack.Children.Add(ntripServerUsernameEntry);

                Label passwordLbl = new Label();
                passwordLbl.Text = (string)ProvideValue(new TransExtension { Key = "Password" }, nameScope, Label.TextProperty, passwordLbl, main_stack, NtripCasterSettingsSV);
                main_stack.Children.Add(passwordLbl);

                Entry ntripServerPasswordEntry = new Entry()
                {
                    StyleId = "password",
                    PlaceholderColor = Color.Gray
                };
                ((INameScope)nameScope).RegisterName("password", ntripServerPasswordEntry);
                ntripServerPasswordEntry.SetBinding(Entry.TextProperty, new Binding("Password"));
                // IsPassword masks the typed characters. The binding still reads and writes the
                // plain text through Password.
                ntripServerPasswordEntry.SetValue(Entry.IsPasswordProperty, true);
                ntripServerPasswordEntry.Placeholder = (string)ProvideValue(new TransExtension { Key = "Password" }, nameScope, Entry.PlaceholderProperty, ntripServerPasswordEntry, main_stack, NtripCasterSettingsSV);

                main_stack.Children.Add(ntripServerPasswordEntry);
                #region "NEW"

                StackLayout stack = new StackLayout();

                stack.Orientation = StackOrientation.Horizontal;
                Label useNtripLbl = new Label();
                // This label sits one level deeper, inside the horizontal stack, so that stack is
                // placed before main_stack in the parent chain. The chain follows the actual
                // nesting.
                useNtripLbl.Text = (string)ProvideValue(new TransExtension { Key = "UseNTRIP" }, nameScope, Label.TextProperty, useNtripLbl, stack, main_stack, NtripCasterSettingsSV);
                stack.Children.Add(useNtripLbl);

                // Scale 0.75 shrinks the switch to 75% of its drawn size. Its layout size is
                // unchanged.
                var swtc = new Switch()
                {
                    Scale = 0.75,
                    VerticalOptions = LayoutOptions.Center
                };
                swtc.SetBinding(Switch.IsToggledProperty, new Binding("UseNTRIP"));
                stack.Children.Add(swtc);
                main_stack.Children.Add(stack);

                Label mountpointLblFake = new Label();
                mountpointLblFake.Text = (string)ProvideValue(new TransExtension { Key = "Mountpoint" }, nameScope, Label.TextProperty, mountpointLblFake, main_stack, NtripCasterSettingsSV);
                // The caption and the mountpoint grid below are both bound to CanSetMountpoint, so
                // they appear and disappear together.
                mountpointLblFake.SetBinding(VisualElement.IsVisibleProperty, new Binding("CanSetMountpoint"));
                main_stack.Children.Add(mountpointLblFake);

                Grid container = new Grid();

                container.SetBinding(VisualElement.IsVisibleProperty, new Binding("CanSetMountpoint"));

                // Column 0 has the default star width and takes the remaining space for the entry.
                // Column 1 is Auto and fits the icon: 32 wide plus 4 + 4 margin, so 40 units.
                container.ColumnDefinitions.Add(new ColumnDefinition());
                container.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLengthTypeConverter().ConvertFromInvariantString("Auto") is GridLength _g ? _g : default(GridLength)
                });

                Entry ntripServerMountpoint = new Entry
                {
                    PlaceholderColor = Color.Gray,
                    Margin = new Thickness(12, 2, 0, 0)
                };

                ntripServerMountpoint.SetValue(Grid.ColumnProperty, 0);
                ntripServerMountpoint.SetBinding(Entry.TextProperty, new Binding("Mountpoint"));
                // The placeholder uses the HintMountpoint key, not the Mountpoint caption key. Its
                // parent chain starts at the container grid because the entry sits inside that
                // grid.
                ntripServerMountpoint.Placeholder = (string)ProvideValue(new TransExtension { Key = "HintMountpoint" }, nameScope, Entry.PlaceholderProperty, ntripServerMountpoint, container, main_stack, NtripCasterSettingsSV);
                container.Children.Add(ntripServerMountpoint);

                Image ntripSourceTableImage = new Image();
                ntripSourceTableImage.Source = (ImageSource)ProvideValue(new ALRINOR.Renvirio.XForms.ImageResourceExtension { Source = "SourceTable" }, nameScope, Image.SourceProperty, ntripSourceTableImage, container, main_stack, NtripCasterSettingsSV);
                ntripSourceTableImage.SetValue(Grid.ColumnProperty, 1);
                ntripSourceTableImage.SetValue(View.MarginProperty, new Thickness(4, 0, 4, 0));
                ntripSourceTableImage.SetValue(VisualElement.WidthRequestProperty, 32.0);
                ntripSourceTableImage.SetValue(VisualElement.HeightRequestProperty, 32.0);
                ntripSourceTableImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                var tggr = new TapGestureRecognizer();
                // Tapping the source-table icon runs the ShowSourceTable command from the form's
                // binding context.
                tggr.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowSourceTable"));
                ntripSourceTableImage.GestureRecognizers.Add(tggr);
                container.Children.Add(ntripSourceTableImage);

                main_stack.Children.Add(container);


                #endregion


                NtripCasterSettingsSV.Content = main_stack;

                // The scroll view is returned so that a long form can scroll on small screens. The
                // name scope belongs to this scroll view.
                return NtripCasterSettingsSV;
            }

            /// <summary>
            /// Joins the target-and-parents list with parentValues. For example, a list of 3 (the
            /// label, main_stack, the scroll view) and parentValues of length 2 give a chain of 5:
            /// the target at index 0 and parentValues at indexes 3 and 4. parentValues must not be
            /// null, because its Length is read here.
            /// </summary>
            private object ProvideValue(IMarkupExtension extension, INameScope nameScope, BindableProperty property, params object[] targetAndParents)
            {
                object[] parents = new object[targetAndParents.Length + parentValues.Length];
                Array.Copy(targetAndParents, 0, parents, 0, targetAndParents.Length);
                Array.Copy(parentValues, 0, parents, targetAndParents.Length, parentValues.Length);

                // A single SimpleValueTargetProvider is registered under both IProvideValueTarget
                // and IReferenceProvider. An extension can therefore get both the target and
                // property and name lookups through nameScope from the same object.
                SimpleValueTargetProvider valueTarget = new SimpleValueTargetProvider(parents, property, nameScope);
                XamlServiceProvider serviceProvider = new XamlServiceProvider();
                serviceProvider.Add(typeof(IProvideValueTarget), valueTarget);
                serviceProvider.Add(typeof(IReferenceProvider), valueTarget);

                return extension.ProvideValue(serviceProvider);
            }
        }
    }
}
