/*
 * Builds a hierarchy list cell as a horizontal row holding a loading spinner bound to IsLoading, a
 * 24-unit image converted from Image, and a text column. The text column has a name label and a
 * description label that stays at zero height unless a data trigger raises it to 20. Styles and
 * converters are resolved by ProvideStaticResource, which hands StaticResourceExtension the
 * element chain plus parentValues, and ProvideBinding turns binding extensions into bindings.
 * ErrorInfoTemplate builds a scroll view showing the bound Info text, and ResourceTemplate only
 * holds a parent chain and a root dictionary.
 */
#pragma warning disable 1591

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : global::Xamarin.Forms.ResourceDictionary
	{
		private sealed partial class HierarchyTemplate
		{
			internal sealed partial class HierarchyItemTemplate
			{
				internal object LoadDataTemplate()
				{
					var loadingBinding = new global::Xamarin.Forms.Xaml.BindingExtension ();
					var loadingIndicator = new global::Xamarin.Forms.ActivityIndicator ();
					var imageBinding = new global::Xamarin.Forms.Xaml.BindingExtension ();
					var image = new global::Xamarin.Forms.Image ();
					var nameBinding = new global::Xamarin.Forms.Xaml.BindingExtension ();
					var nameLabel = new global::Xamarin.Forms.Label ();
					var descriptionBinding = new global::Xamarin.Forms.Xaml.BindingExtension ();
					var descriptionTriggerBinding = new global::Xamarin.Forms.Xaml.BindingExtension ();
					var heightSetter = new global::Xamarin.Forms.Setter ();
					var descriptionTrigger = new global::Xamarin.Forms.DataTrigger (typeof(global::Xamarin.Forms.Label));
					var descriptionLabel = new global::Xamarin.Forms.Label ();
					var textLayout = new global::Xamarin.Forms.StackLayout ();
					var itemLayout = new global::Xamarin.Forms.StackLayout ();
					var root = new global::Xamarin.Forms.ViewCell ();
					var nameScope = new global::Xamarin.Forms.Internals.NameScope();
					// Registering descLbl in the cell's name scope lets code holding the cell find
					// the description label by name; StyleId gets the same name only if it was
					// unset.
					global::Xamarin.Forms.Internals.NameScope.SetNameScope (root, nameScope);
					((global::Xamarin.Forms.Internals.INameScope) nameScope).RegisterName ("descLbl", descriptionLabel);
					if (descriptionLabel.StyleId == null)
						descriptionLabel.StyleId = "descLbl";
					itemLayout.SetValue (global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
					itemLayout.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5, 5, 5, 5));
					loadingBinding.Path = "IsLoading";
					loadingIndicator.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, ProvideBinding (loadingBinding));
					itemLayout.Children.Add (loadingIndicator);
					// The target here is the BindingExtension's Converter property, so the chain
					// starts at imageBinding and continues through the image and its layouts to
					// the cell.
					var imagesConverter = ProvideStaticResource ("Images", ConverterProperty (), nameScope, imageBinding, image, itemLayout, root);
					// The converter must be set before ProvideBinding runs below, because the
					// binding is built from the extension's values at that moment.
					imageBinding.Converter = (global::Xamarin.Forms.IValueConverter) imagesConverter;
					imageBinding.Path = "Image";
					image.SetBinding (global::Xamarin.Forms.Image.SourceProperty, ProvideBinding (imageBinding));
					image.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 24d);
					image.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 24d);
					image.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
					itemLayout.Children.Add (image);
					textLayout.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
					nameBinding.Path = "Name";
					nameLabel.SetBinding (global::Xamarin.Forms.Label.TextProperty, ProvideBinding (nameBinding));
					var itemHeaderStyle = ProvideStaticResource ("ItemHeader", global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, nameLabel, textLayout, itemLayout, root);
					nameLabel.Style = (global::Xamarin.Forms.Style) itemHeaderStyle;
					nameLabel.SetValue (global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.CharacterWrap);
					nameLabel.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (10, 5, 25, 5));
					textLayout.Children.Add (nameLabel);
					descriptionBinding.Path = "Description";
					descriptionLabel.SetBinding (global::Xamarin.Forms.Label.TextProperty, ProvideBinding (descriptionBinding));
					var lightTextStyle = ProvideStaticResource ("LightText", global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, descriptionLabel, textLayout, itemLayout, root);
					descriptionLabel.Style = (global::Xamarin.Forms.Style) lightTextStyle;
					descriptionLabel.SetValue (global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.TailTruncation);
					// Zero height hides the description by default; the trigger set up below
					// replaces it with 20 while its condition holds and restores 0 when the
					// condition stops.
					descriptionLabel.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 0d);
					var stringToBool = ProvideStaticResource ("StringToBool", ConverterProperty (), nameScope, descriptionTriggerBinding, descriptionTrigger, descriptionLabel, textLayout, itemLayout, root);
					descriptionTriggerBinding.Converter = (global::Xamarin.Forms.IValueConverter) stringToBool;
					descriptionTriggerBinding.Path = "Description";
					descriptionTrigger.Binding = ProvideBinding (descriptionTriggerBinding);
					// The trigger compares the StringToBool output of Description against True,
					// and on a match the setter below raises the height to 20.
					descriptionTrigger.Value = "True";
					heightSetter.Property = global::Xamarin.Forms.VisualElement.HeightRequestProperty;
					heightSetter.Value = 20d;
					descriptionTrigger.Setters.Add (heightSetter);
					descriptionLabel.Triggers.Add (descriptionTrigger);
					textLayout.Children.Add (descriptionLabel);
					itemLayout.Children.Add (textLayout);
					// The ViewCell is returned as the template content, so this template suits
					// list views that expect cells.
					root.View = itemLayout;
					return root;
				}

				/// <summary>
				/// Calls through the IMarkupExtension&lt;BindingBase&gt; interface so the result is
				/// typed as a binding; no service provider is passed.
				/// </summary>
				private static global::Xamarin.Forms.BindingBase ProvideBinding (global::Xamarin.Forms.Xaml.BindingExtension binding)
				{
					return ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>) binding).ProvideValue (null);
				}

				/// <summary>
				/// Returns the reflected Converter property of BindingExtension, which is used as
				/// the target property when a static resource is assigned to a binding's converter
				/// rather than to a bindable property.
				/// </summary>
				private static object ConverterProperty ()
				{
					return global::System.Reflection.RuntimeReflectionExtensions.GetRuntimeProperty (typeof(global::Xamarin.Forms.Xaml.BindingExtension), "Converter");
				}

				/// <summary>
				/// Targets come first, innermost element first, followed by parentValues; with 4
				/// targets and 2 parent values the array has 6 slots, with targets at 0–3 and
				/// parents at 4–5. The same value-target object serves as both IProvideValueTarget
				/// and IReferenceProvider, and StaticResourceExtension searches these objects for
				/// the key.
				/// </summary>
				private object ProvideStaticResource (string key, object targetProperty, global::Xamarin.Forms.Internals.INameScope nameScope, params object[] targets)
				{
					var resource = new global::Xamarin.Forms.Xaml.StaticResourceExtension ();
					resource.Key = key;
					var objectAndParents = new object[targets.Length + parentValues.Length];
					global::System.Array.Copy (targets, 0, objectAndParents, 0, targets.Length);
					global::System.Array.Copy (parentValues, 0, objectAndParents, targets.Length, parentValues.Length);
					var valueTarget = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (objectAndParents, targetProperty, nameScope);
					var serviceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();
					serviceProvider.Add (typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), valueTarget);
					serviceProvider.Add (typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), valueTarget);
					return resource.ProvideValue (serviceProvider);
				}
			}
		}

		private sealed class ErrorInfoTemplate
		{
			internal object[] parentValues;
			internal global::ALRINOR.Renvirio.SurveyEngines.CommonResources root;
			/// <summary>
			/// The name scope is attached to the scroll view because it is this template's root
			/// element.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var infoBinding = new global::Xamarin.Forms.Xaml.BindingExtension ();
				var infoLabel = new global::Xamarin.Forms.Label ();
				var scrollView = new global::Xamarin.Forms.ScrollView ();
				var nameScope = new global::Xamarin.Forms.Internals.NameScope();
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (scrollView, nameScope);
				infoBinding.Path = "Info";
				// Info binds to Label.Text, and the surrounding scroll view lets long Info text
				// scroll.
				var infoBindingValue = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>) infoBinding).ProvideValue (null);
				infoLabel.SetBinding (global::Xamarin.Forms.Label.TextProperty, infoBindingValue);
				scrollView.Content = infoLabel;
				return scrollView;
			}
		}

		private sealed partial class ResourceTemplate
		{
	        internal object[] parentValues;
	        internal global::ALRINOR.Renvirio.SurveyEngines.CommonResources root;
	    }
	}
}
#pragma warning restore 1591
