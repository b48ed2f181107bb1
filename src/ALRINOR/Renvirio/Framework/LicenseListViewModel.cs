/*
 * Drives the license file browsing screen on top of the inherited list view model. When it is
 * created from a bundle, it passes the requested product type to the file controller. It also
 * subscribes to the controller's events so the menu bar hides while licenses are being added and
 * the dialog closes once they are added.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using System;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Implements a View Model that is used to display / browse the external storage folders.
    /// </summary>
    public class LicenseListViewModel : DataListViewModel
    {
        /// <summary>
        /// Bundle parameters passed to the View Model for later instantiation.
        /// </summary>
        public class BundleParameters : ALRINOR.Renvirio.Framework.BundleParameters
        {
            /// <summary>
            /// Key of the parameter that holds the product type.
            /// </summary>
            public const string ProductType = "ProductType";
        }

        /// <summary>
        /// The messenger is stored here, and the parameterless constructor resolves it from the
        /// MvvmCross container.
        /// </summary>
        IMvxMessenger m_Messenger;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LicenseListViewModel() : this(Mvx.Resolve<IMvxMessenger>())
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public LicenseListViewModel(IMvxMessenger messenger)
        {
            m_Messenger = messenger;
        }

        /// <summary>
        /// Gets the headline to be displayed at the top of the screen.
        /// </summary>
        /// <param name="path">current folder</param>
        /// <returns>the title</returns>
        protected override string GetTitle(string path) => AppCore.Strings.LicenseBrowseFileTitle;

        /// <summary>
        /// Init function of the View Model, it should be called right after instantiation.
        /// </summary>
        /// <param name="parameters">Bundle parameters that are passed to the constructor.</param>
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            // Any failure during initialization is logged and swallowed, so setup stops at the
            // failing step without reaching the caller.
            try
            {
                // Base initialization runs before the checks below, which read the inherited
                // m_fileSelectionController.
                base.InitFromBundle(parameters);

                // The literal key matches BundleParameters.ProductType. Nothing is wired unless
                // the controller implements both interfaces and the bundle holds the key.
                if (m_fileSelectionController is ILicenseFileController && parameters.Data.ContainsKey("ProductType") && m_fileSelectionController is ILicenseFileControllerEvents)
                {
                    // The bundle string must parse as a ProductType value, or Enum.Parse throws.
                    // The outer catch then logs it, and the events are left unsubscribed.
                    var productType = (ProductType)Enum.Parse(typeof(ProductType), parameters.Data["ProductType"]);
                    ((ILicenseFileController)m_fileSelectionController).ProductType = productType;

                    ((ILicenseFileControllerEvents)m_fileSelectionController).OnLicensesAddStarted += () => {
                        // The inherited m_dialog may be null, so these handlers touch it only when
                        // it is present.
                        if (m_dialog != null)
                        {
                            m_dialog.ShowMenuBar = false;
                        }
                    };

                    ((ILicenseFileControllerEvents)m_fileSelectionController).OnLicensesAddFinished += licenseInfos => {
                        if (m_dialog != null)
                        {
                            // The added licences passed by the event are ignored, and
                            // finishing an add only requests that the dialog close.
                            m_dialog.TryCloseCommand.Execute();
                        }
                    };
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
