/*
 * Shows one discovered measuring device in a device list. It holds the driver, the device and its
 * port, and its image reflects the connection state. Its settings command opens the capabilities
 * list for the measuring system that the device belongs to.
 */
using System;
using System.Collections.Generic;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SurveyEngines;
using System.Reflection;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using log4net;
using System.Windows.Input;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.Views;

namespace ALRINOR.Renvirio.Measuring
{
    public class MeasuringDeviceViewModel : ConnectableDeviceViewModelBase
    {
        #region Logging

        private static ILog log = LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Logging

        public MeasuringDeviceViewModel()
        {
        }

        public IMeasuringDeviceDriver Driver { get; set; }
        public IMeasuringDevice Device { get; set; }

        public override string Name { get; set; }
        public override IVirtualPort Port { get; set; }

        /// <summary>
        /// The image name follows the connection flag, so it changes whenever IsConnected is set.
        /// </summary>
        public override string Image
        {
            get
            {
                if (m_bIsConnected)
                    return "Bluetooth_Connected";
                else
                    return "Bluetooth";
            }
        }

        public override bool IsConnected 
        {
            get { return m_bIsConnected;  }
            set {
                m_bIsConnected = value;
                // Raising every property also refreshes the bound Image, which depends on the
                // connection flag.
                this.RaiseAllPropertiesChanged();
            }
        }

        public override bool IsSettingsButtonVisible => false;


        public override ICommand ShowSettingsCommand
        {
            get 
            {
                // A new command object is created on every read of this property.
                return new MvxCommand(() =>
                {
                    try
                    {
                        var par = new Dictionary<string, string>(); //push the values as parameters
                        // A null Device or MeasuringSystem throws here, and the exception is
                        // caught and logged instead of opening the page.
                        par.Add("MeasuringSystem", Device.MeasuringSystem.Id.ToString());
                        
                        MvxExtensions.ShowViewModel<MeasuringDeviceCapabilitiesViewModel>
                            (new MvxBundle(par));
                    }
                    catch (Exception exc)
                    {
                        log.Error(exc);
                    }
                });
            }
        }

    }

   
}
