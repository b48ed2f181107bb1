/*
 * Builds a scrollable form for editing a server entry: translated captions with entries for name,
 * address, user id and password, stacked in a vertical layout inside a ScrollView. The ScrollView
 * gets a fresh name scope, and the address, user and password entries are registered in it under
 * their names, with each StyleId defaulting to the same name. Every entry reads its text one-way
 * from ServerInfo on the bound item, so typing never flows back through the binding. Committed
 * text is instead passed on by root's Completed handlers for name, address and user. Translate
 * turns each caption key into display text through TransExtension.
 */
namespace ALRINOR.Renvirio.SurveyEngines {
    public partial class CommonResources {
        
        private sealed partial class SmartPositionsServerLoader {
            
            internal object LoadDataTemplate() {
                global::Xamarin.Forms.Entry nameEntry = new global::Xamarin.Forms.Entry();
                global::Xamarin.Forms.Entry spadress = new global::Xamarin.Forms.Entry();
                global::Xamarin.Forms.Entry spusername = new global::Xamarin.Forms.Entry();
                global::Xamarin.Forms.Entry sppassword = new global::Xamarin.Forms.Entry();
                global::Xamarin.Forms.StackLayout res = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.ScrollView view = new global::Xamarin.Forms.ScrollView();
                global::Xamarin.Forms.Internals.NameScope scope = new global::Xamarin.Forms.Internals.NameScope();
                // The named entries can be looked up in the ScrollView's scope. StyleId is set
                // only when it is null, so an existing value is kept.
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(view, scope);
                ((global::Xamarin.Forms.Internals.INameScope)scope).RegisterName("spadress", spadress);
                if ((spadress.StyleId == null)) {
                    spadress.StyleId = "spadress";
                }
                ((global::Xamarin.Forms.Internals.INameScope)scope).RegisterName("spusername", spusername);
                if ((spusername.StyleId == null)) {
                    spusername.StyleId = "spusername";
                }
                ((global::Xamarin.Forms.Internals.INameScope)scope).RegisterName("sppassword", sppassword);
                if ((sppassword.StyleId == null)) {
                    sppassword.StyleId = "sppassword";
                }
                // Name
                global::Xamarin.Forms.Label nameLabel = new global::Xamarin.Forms.Label();
                nameLabel.Text = Translate("Name");
                res.Children.Add(nameLabel);
                nameEntry.SetBinding(global::Xamarin.Forms.Entry.TextProperty, new global::Xamarin.Forms.Binding("ServerInfo.Label", global::Xamarin.Forms.BindingMode.OneWay));
                // Name and address are enabled only while Editable is true; the user and password
                // entries have no such binding.
                nameEntry.SetBinding(global::Xamarin.Forms.VisualElement.IsEnabledProperty, new global::Xamarin.Forms.Binding("Editable"));
                nameEntry.Placeholder = Translate("Name");
                nameEntry.PlaceholderColor = global::Xamarin.Forms.Color.Gray;
                // root has to be non-null here, because its method is taken as the Completed
                // handler when the template is loaded.
                nameEntry.Completed += root.SmartPositionsNameEntryCompleted;
                res.Children.Add(nameEntry);
                // Address
                global::Xamarin.Forms.Label addressLabel = new global::Xamarin.Forms.Label();
                addressLabel.Text = Translate("Address");
                res.Children.Add(addressLabel);
                spadress.SetBinding(global::Xamarin.Forms.Entry.TextProperty, new global::Xamarin.Forms.Binding("ServerInfo.Address", global::Xamarin.Forms.BindingMode.OneWay));
                // The address uses the Url keyboard; the user entry below uses the default
                // keyboard.
                spadress.Keyboard = global::Xamarin.Forms.Keyboard.Url;
                spadress.SetBinding(global::Xamarin.Forms.VisualElement.IsEnabledProperty, new global::Xamarin.Forms.Binding("Editable"));
                spadress.Placeholder = Translate("Address");
                spadress.PlaceholderColor = global::Xamarin.Forms.Color.Gray;
                spadress.Completed += root.SmartPositionsAdressEntryCompleted;
                res.Children.Add(spadress);
                // Credentials
                global::Xamarin.Forms.Label credentialsLabel = new global::Xamarin.Forms.Label();
                // Credentials is only a caption that groups the two entries following it; it has
                // no entry of its own.
                credentialsLabel.Text = Translate("Credentials");
                res.Children.Add(credentialsLabel);
                // UserId
                global::Xamarin.Forms.Label userIdLabel = new global::Xamarin.Forms.Label();
                userIdLabel.Text = Translate("UserId");
                res.Children.Add(userIdLabel);
                spusername.SetBinding(global::Xamarin.Forms.Entry.TextProperty, new global::Xamarin.Forms.Binding("ServerInfo.Username", global::Xamarin.Forms.BindingMode.OneWay));
                spusername.Keyboard = global::Xamarin.Forms.Keyboard.Default;
                spusername.Placeholder = Translate("UserId");
                spusername.PlaceholderColor = global::Xamarin.Forms.Color.Gray;
                spusername.Completed += root.SmartPositionsUsernameEntryCompleted;
                res.Children.Add(spusername);
                // Password
                global::Xamarin.Forms.Label passwordLabel = new global::Xamarin.Forms.Label();
                passwordLabel.Text = Translate("Password");
                res.Children.Add(passwordLabel);
                sppassword.SetBinding(global::Xamarin.Forms.Entry.TextProperty, new global::Xamarin.Forms.Binding("ServerInfo.Password", global::Xamarin.Forms.BindingMode.OneWay));
                // Typed characters are masked. This entry has no Completed handler, so its text is
                // only read from ServerInfo.Password.
                sppassword.IsPassword = true;
                sppassword.Placeholder = Translate("Password");
                sppassword.PlaceholderColor = global::Xamarin.Forms.Color.Gray;
                res.Children.Add(sppassword);
                view.Content = res;
                return view;
            }
            
            /// <summary>
            /// Creates a new TransExtension for each key and returns what its ProvideValue gives
            /// with no service provider, cast to string.
            /// </summary>
            private static string Translate(string key) {
                global::ALRINOR.Renvirio.XForms.TransExtension extension = new global::ALRINOR.Renvirio.XForms.TransExtension();
                extension.Key = key;
                return ((string)(((global::Xamarin.Forms.Xaml.IMarkupExtension)extension).ProvideValue(null)));
            }
        }
    }
}
