/*
 * Builds, in code, the scrolling edit form for a datum transformation, binding each control by
 * path to the binding context. The name entry and the type picker are enabled only while
 * IsCreatingTransformation is true. A parameter grid pairs a caption with a decimal entry on each
 * row, for three translations, three rotations, a scale and three origin values; the origin rows
 * are shown only when MolodenskyVisibility is true. A final button runs SelectCscsFile and shows
 * CSCSModelName. Fixed captions come from TransExtension keys and icons from
 * ImageResourceExtension.
 */
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : ResourceDictionary
	{
		private sealed partial class DatumTransformationEditLoader
		{
			/// <summary>
			/// Each call returns a new ScrollView. All bindings give a path only, so they resolve
			/// against whatever binding context the host gives the template.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var scrollView = new ScrollView();
				var stackLayout = new StackLayout();

				// The caption is read through TransExtension once, with a null service provider,
				// and the text is fixed when the form is built.
				var nameLabel = new Label
				{
					Text = (string)(new TransExtension { Key = "Name" }).ProvideValue(null)
				};
				stackLayout.Children.Add(nameLabel);

				var nameEntry = new Entry();
				// Name and type are editable only while a transformation is being created; both
				// bind IsEnabled to IsCreatingTransformation.
				nameEntry.SetBinding(Entry.TextProperty, "TransformationName");
				nameEntry.SetBinding(VisualElement.IsEnabledProperty, "IsCreatingTransformation");
				stackLayout.Children.Add(nameEntry);

				var typeLabel = new Label
				{
					Text = (string)(new TransExtension { Key = "Type" }).ProvideValue(null)
				};
				stackLayout.Children.Add(typeLabel);

				// The negative top margin of 10 pulls this row up under the Type caption. The
				// arrow image and the picker share the grid's single cell, and the picker, added
				// later, lies on top of the image.
				var typeGrid = new Grid
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					Margin = new Thickness(20, -10, 20, 0)
				};
				var typeArrowImage = new Image
				{
					Source = (ImageSource)(new ImageResourceExtension { Source = "arrow_down" }).ProvideValue(null),
					WidthRequest = 32,
					HeightRequest = 32,
					Margin = new Thickness(4),
					HorizontalOptions = LayoutOptions.End
				};
				typeGrid.Children.Add(typeArrowImage);
				// The picker text is drawn in gray.
				var typePicker = new Picker
				{
					TextColor = Color.Gray
				};
				typePicker.SetBinding(Picker.ItemsSourceProperty, "TransformationMethods");
				typePicker.SetBinding(VisualElement.IsEnabledProperty, "IsCreatingTransformation");
				// ItemsSource lists TransformationMethods, and the chosen item is bound to
				// SelectedTransformationType.
				typePicker.SetBinding(Picker.SelectedItemProperty, "SelectedTransformationType");
				typeGrid.Children.Add(typePicker);
				stackLayout.Children.Add(typeGrid);

				var parametersLabel = new Label
				{
					Text = (string)(new TransExtension { Key = "Parameters" }).ProvideValue(null)
				};
				stackLayout.Children.Add(parametersLabel);

				var directionLabel = new Label();
				// The direction text is not fixed here; it comes from DirectionLabel on the
				// binding context.
				directionLabel.SetBinding(Label.TextProperty, "DirectionLabel");
				stackLayout.Children.Add(directionLabel);

				// Two equal star columns split the width evenly between caption and value, with 5
				// units between them.
				var parameterGrid = new Grid
				{
					ColumnSpacing = 5,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				parameterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				parameterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				// Rows 0 to 6 are fixed at 50 units for the seven parameters that are always
				// shown. Rows 7 to 9 are Auto, so they are sized by the origin controls that
				// MolodenskyVisibility can hide.
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				parameterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

				// Every parameter row repeats one pattern: a caption bound to a ...Label property
				// in column 0, and a CustomDecimalEntry in column 1 that is bound to a String...
				// property, right-aligned and allowed to take negative values.
				var xTranslationLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(xTranslationLabel, 0);
				Grid.SetColumn(xTranslationLabel, 0);
				xTranslationLabel.SetBinding(Label.TextProperty, "XTranslationLabel");
				parameterGrid.Children.Add(xTranslationLabel);

				var xTranslationEntry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				// Translations are entered with 4 decimals.
				xTranslationEntry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 4);
				Grid.SetRow(xTranslationEntry, 0);
				Grid.SetColumn(xTranslationEntry, 1);
				// The value is bound as a string, so the entry's text goes to StringXTranslation
				// as typed.
				xTranslationEntry.SetBinding(Entry.TextProperty, "StringXTranslation");
				xTranslationEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				xTranslationEntry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(xTranslationEntry);

				var yTranslationLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(yTranslationLabel, 1);
				Grid.SetColumn(yTranslationLabel, 0);
				yTranslationLabel.SetBinding(Label.TextProperty, "YTranslationLabel");
				parameterGrid.Children.Add(yTranslationLabel);

				var yTranslationEntry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				yTranslationEntry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 4);
				Grid.SetRow(yTranslationEntry, 1);
				Grid.SetColumn(yTranslationEntry, 1);
				yTranslationEntry.SetBinding(Entry.TextProperty, "StringYTranslation");
				yTranslationEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				yTranslationEntry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(yTranslationEntry);

				// The Z translation takes row 2, the last of the three translation rows.
				var zTranslationLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(zTranslationLabel, 2);
				Grid.SetColumn(zTranslationLabel, 0);
				zTranslationLabel.SetBinding(Label.TextProperty, "ZTranslationLabel");
				parameterGrid.Children.Add(zTranslationLabel);

				var zTranslationEntry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				zTranslationEntry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 4);
				Grid.SetRow(zTranslationEntry, 2);
				Grid.SetColumn(zTranslationEntry, 1);
				zTranslationEntry.SetBinding(Entry.TextProperty, "StringZTranslation");
				zTranslationEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				zTranslationEntry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(zTranslationEntry);

				// The rotation rows start at row 3, right after the translations.
				var xRotationLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(xRotationLabel, 3);
				Grid.SetColumn(xRotationLabel, 0);
				xRotationLabel.SetBinding(Label.TextProperty, "XRotationLabel");
				parameterGrid.Children.Add(xRotationLabel);

				var xRotationEntry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				// Rotations are entered with 5 decimals, one more than the translations.
				xRotationEntry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 5);
				Grid.SetRow(xRotationEntry, 3);
				Grid.SetColumn(xRotationEntry, 1);
				xRotationEntry.SetBinding(Entry.TextProperty, "StringXRotation");
				xRotationEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				xRotationEntry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(xRotationEntry);

				var yRotationLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(yRotationLabel, 4);
				Grid.SetColumn(yRotationLabel, 0);
				yRotationLabel.SetBinding(Label.TextProperty, "YRotationLabel");
				parameterGrid.Children.Add(yRotationLabel);

				var yRotationEntry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				yRotationEntry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 5);
				Grid.SetRow(yRotationEntry, 4);
				Grid.SetColumn(yRotationEntry, 1);
				yRotationEntry.SetBinding(Entry.TextProperty, "StringYRotation");
				yRotationEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				yRotationEntry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(yRotationEntry);

				var zRotationLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(zRotationLabel, 5);
				Grid.SetColumn(zRotationLabel, 0);
				zRotationLabel.SetBinding(Label.TextProperty, "ZRotationLabel");
				parameterGrid.Children.Add(zRotationLabel);

				var zRotationEntry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				zRotationEntry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 5);
				Grid.SetRow(zRotationEntry, 5);
				Grid.SetColumn(zRotationEntry, 1);
				zRotationEntry.SetBinding(Entry.TextProperty, "StringZRotation");
				zRotationEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				zRotationEntry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(zRotationEntry);

				// The scale takes row 6, the last of the fixed-height rows.
				var scaleLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(scaleLabel, 6);
				Grid.SetColumn(scaleLabel, 0);
				scaleLabel.SetBinding(Label.TextProperty, "ScaleLabel");
				parameterGrid.Children.Add(scaleLabel);

				var scaleEntry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				// The scale goes back to 4 decimals.
				scaleEntry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 4);
				Grid.SetRow(scaleEntry, 6);
				Grid.SetColumn(scaleEntry, 1);
				scaleEntry.SetBinding(Entry.TextProperty, "StringScale");
				scaleEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				// Negative input is allowed for the scale too, as for every entry in this grid.
				scaleEntry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(scaleEntry);

				// Rows 7 to 9 hold the origin values X0, Y0 and Z0. Both the caption and the entry
				// bind IsVisible to MolodenskyVisibility, so they appear and disappear together.
				var x0Label = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(x0Label, 7);
				Grid.SetColumn(x0Label, 0);
				x0Label.SetBinding(Label.TextProperty, "X0Label");
				x0Label.SetBinding(VisualElement.IsVisibleProperty, "MolodenskyVisibility");
				parameterGrid.Children.Add(x0Label);

				var x0Entry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				x0Entry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 4);
				Grid.SetRow(x0Entry, 7);
				Grid.SetColumn(x0Entry, 1);
				// The X0 value is bound as a string to StringX0 and shown with 4 decimals.
				x0Entry.SetBinding(Entry.TextProperty, "StringX0");
				x0Entry.SetBinding(VisualElement.IsVisibleProperty, "MolodenskyVisibility");
				x0Entry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				x0Entry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(x0Entry);

				var y0Label = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(y0Label, 8);
				Grid.SetColumn(y0Label, 0);
				y0Label.SetBinding(Label.TextProperty, "Y0Label");
				y0Label.SetBinding(VisualElement.IsVisibleProperty, "MolodenskyVisibility");
				parameterGrid.Children.Add(y0Label);

				var y0Entry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				y0Entry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 4);
				Grid.SetRow(y0Entry, 8);
				Grid.SetColumn(y0Entry, 1);
				// Y0 follows the same pattern on row 8, bound to StringY0.
				y0Entry.SetBinding(Entry.TextProperty, "StringY0");
				y0Entry.SetBinding(VisualElement.IsVisibleProperty, "MolodenskyVisibility");
				y0Entry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				y0Entry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(y0Entry);

				var z0Label = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
				Grid.SetRow(z0Label, 9);
				Grid.SetColumn(z0Label, 0);
				z0Label.SetBinding(Label.TextProperty, "Z0Label");
				z0Label.SetBinding(VisualElement.IsVisibleProperty, "MolodenskyVisibility");
				parameterGrid.Children.Add(z0Label);

				var z0Entry = new CustomDecimalEntry { HorizontalOptions = LayoutOptions.FillAndExpand };
				z0Entry.SetValue(CustomDecimalEntry.NumberOfDecimalsProperty, 4);
				Grid.SetRow(z0Entry, 9);
				Grid.SetColumn(z0Entry, 1);
				// Z0 on row 9 is the last parameter and is bound to StringZ0.
				z0Entry.SetBinding(Entry.TextProperty, "StringZ0");
				z0Entry.SetBinding(VisualElement.IsVisibleProperty, "MolodenskyVisibility");
				z0Entry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.End);
				z0Entry.SetValue(CustomDecimalEntry.AllowNegativeProperty, true);
				parameterGrid.Children.Add(z0Entry);

				// The grid is added to the stack only after all twenty children (ten rows of
				// caption and entry) have been placed by row and column.
				stackLayout.Children.Add(parameterGrid);

				var cscsModelLabel = new Label
				{
					Text = (string)(new TransExtension { Key = "CSCSModel" }).ProvideValue(null)
				};
				stackLayout.Children.Add(cscsModelLabel);

				// This row reuses the type row's layout: pushed to the end, pulled up by 10 units,
				// and inset by 20 on each side.
				var cscsGrid = new Grid
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					Margin = new Thickness(20, -10, 20, 0)
				};
				// The whole CSCS row binds its IsEnabled to IsCSCSFileAvailable.
				cscsGrid.SetBinding(VisualElement.IsEnabledProperty, "IsCSCSFileAvailable");
				// The icon sits at the end of the cell, beneath the button that is added after it.
				var cscsImage = new Image
				{
					Source = (ImageSource)(new ImageResourceExtension { Source = "Menu_Points_Light" }).ProvideValue(null),
					WidthRequest = 32,
					HeightRequest = 32,
					Margin = new Thickness(4),
					HorizontalOptions = LayoutOptions.End
				};
				cscsGrid.Children.Add(cscsImage);
				var cscsButton = new HorizontalAlignedTextButton();
				// Tapping the button runs SelectCscsFile on the binding context; its start-aligned
				// text shows CSCSModelName.
				cscsButton.SetBinding(Button.CommandProperty, "SelectCscsFile");
				cscsButton.SetValue(HorizontalAlignedTextButton.HorizontalTextAlignmentProperty, TextAlignment.Start);
				cscsButton.SetBinding(Button.TextProperty, "CSCSModelName");
				// FontSizeConverter turns the invariant string "14" into the numeric font size 14.
				cscsButton.SetValue(Button.FontSizeProperty, (double)new FontSizeConverter().ConvertFromInvariantString("14"));
				// The transparent background lets the icon beneath the button stay visible.
				cscsButton.BackgroundColor = Color.Transparent;
				cscsButton.HorizontalOptions = LayoutOptions.FillAndExpand;
				cscsGrid.Children.Add(cscsButton);
				stackLayout.Children.Add(cscsGrid);

				// The stack is the ScrollView's only content, so the whole form scrolls as one
				// when it is taller than the screen.
				scrollView.Content = stackLayout;
				return scrollView;
			}
		}
	}
}
