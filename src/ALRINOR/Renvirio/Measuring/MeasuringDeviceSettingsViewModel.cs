/*
 * Resolves a measuring system from the bundle's "MeasuringSystem" id and opens a value-definition
 * dialog for a single reading. DetailDone receives the dialog's result and takes no action with
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using log4net;

using MvvmCross.Core.ViewModels;

using ALRINOR.Renvirio.Framework;


namespace ALRINOR.Renvirio.Measuring
{
    public class MeasuringDeviceSettingsViewModel : MvxViewModel
    {
        #region Logging

        private static ILog log = LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Logging
        
        private IMeasuringSystem m_CurrentSystem;
        private MeasurementValueDefinitionViewModel m_Detail;
        private IReadingDefinition m_CurrentReading;

        public MeasuringDeviceSettingsViewModel()
        {
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            try
            {
                var id = Guid.Parse(parameters.Data["MeasuringSystem"]);
                // Becomes null when no system has the id, and a malformed id throws and is logged.
                m_CurrentSystem = MeasuringSystems.Instance.SupportedSystems.SingleOrDefault(s => s.Id == id);
                
                RaisePropertyChanged(() => Items);
            }
            catch(Exception exc)
            {
                log.Error(exc);
            }
        }

        public IList<SelectableListViewItem> Items { get; set; }

        public void DetailDone(DialogViewResult result)
        {
        }

        internal void ShowDetail(IReadingDefinition definition)
        {
            m_CurrentReading = definition;
            // The definition's Name is passed as "Name" and its AliasName as "SystemName". The
            // returned dialog view model is kept in m_Detail.
            m_Detail = MvxExtensions.ShowDialogViewModel<MeasurementValueDefinitionViewModel>(DetailDone, new MvxBundle(new Dictionary<string, string>
            {
                { "Name", definition.Name },
                { "SystemName", definition.AliasName }
            }));
        }
    }
}
