/*
 * Builds list rows for a measuring device's capabilities in three shapes: a category header that
 * shows or hides its child rows through the view model, a definition row nested under a header,
 * and a definition row placed directly under the view model. Definition rows copy their checked
 * state into the definition and save through the view model reached via Parent. Their button opens
 * a detail view.
 */
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.Measuring
{
    public class MeasuringDeviceCapabilityItem : SelectableListViewItem
    {
        /// <summary>
        /// Category header row: no radio button, starts with the "Open" image, and its click
        /// toggles this category's items.
        /// </summary>
        public MeasuringDeviceCapabilityItem(MeasuringDeviceCapabilitiesViewModel parent, IReadingCategory cat)
        {
            Parent  = parent;
            Name = cat.Name;
            this.RadioButtonVisibility = RenvirioVisibility.Collapsed;
            this.ReadingCategory = cat;
            Image = "Open";
            ButtonClickCommand = new MvxCommand(() =>
                (this.Parent as MeasuringDeviceCapabilitiesViewModel)?.ShowHideCategoryItems(cat));
        }

        /// <summary>
        /// Nested definition row: its click reaches the view model through the header's Parent and
        /// passes the header's name to ShowDetail.
        /// </summary>
        public MeasuringDeviceCapabilityItem(MeasuringDeviceCapabilityItem parent, IReadingDefinition def)
        {
            this.Parent = parent;
            this.Definition = def;
            this.Name = def.Name;
            this.Description = def.AliasName;
            // Setting base.IsActive directly keeps construction from running the overriding
            // setter's save.
            base.IsActive = def.UsedAsAttribute;
            this.IsButtonVisible = true;
            this.IsButtonClickable = true;
            ButtonClickCommand = new MvxCommand(() =>
                ((Parent as MeasuringDeviceCapabilityItem).Parent as MeasuringDeviceCapabilitiesViewModel)?.ShowDetail(this.Definition, parent.Name));
        }

        /// <summary>
        /// Top-level definition row: ShowDetail gets null as its second argument, where nested rows
        /// pass their header's name.
        /// </summary>
        public MeasuringDeviceCapabilityItem(MeasuringDeviceCapabilitiesViewModel parent, IReadingDefinition def)
        {
            this.Parent = parent;
            this.Definition = def;
            this.Name = def.Name;
            this.Description = def.AliasName;
            base.IsActive = def.UsedAsAttribute;
            this.IsButtonVisible = true;
            this.IsButtonClickable = true;
            ButtonClickCommand = new MvxCommand(() =>
                (Parent as MeasuringDeviceCapabilitiesViewModel)?.ShowDetail(this.Definition, null));
        }

        private string m_strImage = "Menu_Points_Light";
        public IReadingCategory ReadingCategory { get; set; }

        public override bool IsActive
        {
            get { return base.IsActive; }
            set
            {
                base.IsActive = value;
                Definition.UsedAsAttribute = value;

                // Nested rows reach the view model two levels up. Top-level rows reach it
                // directly.
                if (Parent is MeasuringDeviceCapabilityItem)
                {
                    ((Parent as MeasuringDeviceCapabilityItem).Parent as MeasuringDeviceCapabilitiesViewModel)?.Save();
                }
                else
                {
                    (Parent as MeasuringDeviceCapabilitiesViewModel)?.Save();
                }

                RaisePropertyChanged(() => IsActive);
            }
        }

        public override string Image
        {
            get => m_strImage;
            set
            {
                m_strImage = value;
                RaisePropertyChanged(() => Image);
            }
        }



        /// <summary>
        /// Indent by depth: a nested definition gets 4*5=20, a category header 0, and a top-level
        /// definition 1*5=5.
        /// </summary>
        public int Padding => ((Parent is MeasuringDeviceCapabilityItem) ? 4 : (ReadingCategory != null) ? 0 : 1) * 5;
        /// <summary>
        /// Subtitle shows for definition rows only, since only category headers set
        /// ReadingCategory.
        /// </summary>
        public bool IsSubtitleVisible => (ReadingCategory == null) ? true : false;
        public IReadingDefinition Definition { get; internal set; }
        public object Parent { get; internal set; }
    }
}
