/*
 * Lists a measuring system's readable values as rows: plain values at top level, then each
 * category followed by its value rows, which start hidden. InitFromBundle builds AllItems once,
 * and Items is always rebuilt as the visible subset of it. Clicking a category row toggles its
 * children. ShowDetail opens the value editor and records which reading is being edited. When the
 * editor publishes a "ReadingDetailUpdate" notification, DetailChanged copies the alias and
 * attribute flag back onto the matching row and saves the system, so ShowDetail must run before
 * that notification arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using log4net;

using System.Windows.Input;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.Measuring
{
    public class MeasuringDeviceCapabilitiesViewModel : MvxViewModel
    {
        #region Logging

        private static ILog log = LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Logging

        /// <summary>
        /// Stays null when the bundle's id matches no supported system, and then no lists are built
        /// and Save does nothing.
        /// </summary>
        private IMeasuringSystem m_CurrentSystem;
        /// <summary>
        /// The reading last opened by ShowDetail, which DetailChanged updates when the editor
        /// replies.
        /// </summary>
        private IReadingDefinition m_CurrentReading;
        /// <summary>
        /// Held so the messenger subscription stays alive for as long as this view model does.
        /// </summary>
        private MvvmCross.Plugins.Messenger.MvxSubscriptionToken m_Token;

        public MeasuringDeviceCapabilitiesViewModel()
            : this(Mvx.Resolve<IMvxMessenger>())
        {
        }


        public MeasuringDeviceCapabilitiesViewModel(IMvxMessenger messenger) 
        {
            m_Token = messenger.Subscribe<ChangeNotification
                    <Dictionary<string, string>>>(DetailChanged);
        }

        /// <summary>
        /// Example: 2 plain values and 1 category with 3 values give 6 rows in AllItems, but only 3
        /// in Items (2 values and the category row).
        /// </summary>
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            try
            {
                // A missing key or a malformed GUID throws here, so the error is logged and the
                // lists stay unset.
                var id = Guid.Parse(parameters.Data["MeasuringSystem"]);
                m_CurrentSystem = MeasuringSystems.Instance.SupportedSystems.SingleOrDefault(s => s.Id == id);

                if (m_CurrentSystem != null)
                {
                    // Plain values are added first and take this view model as their Parent.
                    this.AllItems = new List<SelectableListViewItem>();

                    var defs = m_CurrentSystem.Device.Model.Capabilities.SupportedValues;
                    if (defs != null && defs.Count() > 0)
                        this.AllItems.AddRange(defs.Select
                            (d => new MeasuringDeviceCapabilityItem(this, d)).ToList());

                    var cats = m_CurrentSystem.Device.Model.Capabilities.SupportedCategories;
                    if (cats != null && cats.Count() > 0)
                    {
                        foreach (var cat in cats)
                        {
                            // Child rows take the category row as their Parent, which is how both
                            // the toggling and the update lookups find them.
                            var newCat = new MeasuringDeviceCapabilityItem(this, cat);
                            this.AllItems.Add(newCat);
                            this.AllItems.AddRange(cat.SupportedValues.Select
                                (d => new MeasuringDeviceCapabilityItem(newCat, d)
                                    { IsVisible = false }).ToList());
                        }
                    }


                    this.Items = new List<SelectableListViewItem>(
                        this.AllItems.Where(x => x.IsVisible == true));
                    
                    // Items has a plain setter, so the binding only learns of the new list through
                    // this call.
                    RaisePropertyChanged(() => Items);
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        public List<SelectableListViewItem> Items { get; set; }
        public List<SelectableListViewItem> AllItems { get; set; }

        private void DetailChanged(ChangeNotification<Dictionary<string, string>> message)
        {
            try
            {
                // Notifications with any other cookie are ignored, because the same message type
                // may be published for other purposes.
                if (!(message.Cookie).Equals("ReadingDetailUpdate")) return;

                SelectableListViewItem update = null;
                // The payload is keyed by the reading's system name, and the value under that key
                // is the new alias.
                m_CurrentReading.AliasName = message.Payload[m_CurrentReading.Name];
                if (message.Payload.ContainsKey("CategoryName")) // Category case
                {
                    var catName = message.Payload["CategoryName"];
                    if (catName != null && catName.Length > 0)
                    {
                        // The row is searched in Items, so it is found only while its category is
                        // expanded, and it must have both the given category as parent and the
                        // reading's name.
                        update = (this.Items
                            .Where(x => (x as MeasuringDeviceCapabilityItem).Parent
                                is MeasuringDeviceCapabilityItem)
                            .Where(x => ((x as MeasuringDeviceCapabilityItem).Parent
                                as MeasuringDeviceCapabilityItem).Name.Equals(catName))
                                .Where(x => x.Name.Equals(m_CurrentReading.Name))).FirstOrDefault();
                        update.Description = m_CurrentReading.AliasName;
                    }
                }
                else // Normal Definition case
                {
                    // SingleOrDefault throws if two visible rows share the name, and the error is
                    // logged before anything is saved.
                    update = this.Items.Where(x => x.Name.Equals(m_CurrentReading.Name)).SingleOrDefault();
                    update.Description = m_CurrentReading.AliasName;
                }

                // bool.Parse accepts only "True" or "False", ignoring case, so any other value
                // throws and is logged before Save runs.
                update.IsActive = bool.Parse(message.Payload["UsedAsAttribute"]);

                Save();
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// categoryName stays null for top-level values, which sends DetailChanged down the
        /// plain-value branch when the editor replies.
        /// </summary>
        internal void ShowDetail(IReadingDefinition definition, string categoryName = null)
        {
            try
            {
                m_CurrentReading = definition;
                this.ShowViewModel<MeasurementValueDefinitionViewModel>
                    (new MvxBundle(new Dictionary<string, string>
                    { { "Name", definition.AliasName },
                        { "SystemName", definition.Name },
                        { "MeasuringSystem", m_CurrentSystem.Id.ToString() },
                        { "CategoryName", categoryName } }));
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        internal void ShowHideCategoryItems(IReadingCategory cat)
        {
            try
            {
                // Select is used only for its side effect, and the final ToList forces it to run.
                // Each child of the category flips its visibility.
                this.AllItems.Where(x => (x as MeasuringDeviceCapabilityItem).Parent
                        is MeasuringDeviceCapabilityItem)
                        .Where(x => ((x as MeasuringDeviceCapabilityItem).Parent
                            as MeasuringDeviceCapabilityItem).Name.Equals(cat.Name))
                        .ToList().Select(x => x.IsVisible = !x.IsVisible).ToList();
                // The category row's image flips between "Open" and "Close" so it shows whether
                // the category is expanded.
                this.AllItems.Where(x => x.Name.Equals(cat.Name))
                    .Select(x => x.Image = x.Image == "Open" ? "Close" : "Open").ToList();

                this.Items = new List<SelectableListViewItem>(
                                    this.AllItems.Where(x => x.IsVisible == true));

                RaisePropertyChanged(() => Items);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        MvxCommand<MeasuringDeviceCapabilityItem> _itemClickedCommand;
        public ICommand ItemClickedCommand
        {
            get
            {
                // Only rows whose Parent is this view model react, and these are the top-level
                // rows; a category's children have a category row as Parent, so the cast yields
                // null and the click does nothing.
                return _itemClickedCommand
                    = _itemClickedCommand ?? new MvxCommand<MeasuringDeviceCapabilityItem>(
                        (item) => (item.Parent as MeasuringDeviceCapabilitiesViewModel)
                            ?.ShowHideCategoryItems(item.ReadingCategory));
            }
        }

        internal void Save()
        {
            m_CurrentSystem?.Save();
        }
    }
}
