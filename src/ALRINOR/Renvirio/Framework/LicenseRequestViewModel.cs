/*
 * Runs the licence request dialog. The user enters an equipment number and a serial number, and
 * Apply calls LicenseApplication. That method shows a progress dialog and, on a worker task,
 * checks the network, parses both numbers and fetches the licence file for the equipment number to
 * decide whether to download a new licence or transfer one. It then installs the extracted keys
 * and checks the resulting licence for validity, expiry and maintenance. Apply raises OnClosed
 * with Positive only when every step passes, while Cancel closes the view and raises Negative.
 */
using log4net;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.DataExchange;
using MvvmCross.Core.ViewModels;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace ALRINOR.Renvirio.Framework
{
    public class LicenseRequestViewModel : MvxViewModel, IDialogEvents
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string m_strTitle;
        private string m_strMessage;
        private string m_strEquipmentId;
        private string m_strSerialNumber;

        /// <summary>
        /// Written only at the end of a fully successful LicenseApplication run, so a failed or
        /// declined attempt leaves the earlier value in place.
        /// </summary>
        private bool m_bLicenseTransfered;        

        public event DialogEvents.OnClosedEventHandler OnClosed;
        /// <summary>
        /// A new instance is created for each Apply. Its BeforeProgessInfo text is updated as the
        /// steps advance, and the finally block always closes it.
        /// </summary>
        private ProgressIndicatorDialogViewModel m_progressDialog;

        private OkCancelMenubarViewModel m_OkCancelMenubarViewModel = null;

        public LicenseRequestViewModel() : base()
        {            
            Title = Strings.SetLicenseTitle;
            Message = Strings.LicenseRequestNoLicenseMessage;

            OkCancelMenubarViewModel = new OkCancelMenubarViewModel();

            // Positive is raised only when LicenseApplication returns true. On false nothing is
            // raised and the dialog is not closed here, so the user can change the numbers and
            // press Apply again.
            OkCancelMenubarViewModel.Apply = new MvxCommand(async () =>
            {
                if (await LicenseApplication())
                {
                    InvokeOnClosed(DialogViewResult.Positive);
                }
            });

            OkCancelMenubarViewModel.Cancel = new MvxCommand(() => 
            {
                Close(this);
                InvokeOnClosed(DialogViewResult.Negative);
            });
        }

        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string Message
        {
            get { return m_strMessage; }
            set
            {
                m_strMessage = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public string EquipmentIdLabel
        {
            get { return Strings.EquipmentIdLabel; }
        }

        public string EquipmentIdValue
        {
            get { return m_strEquipmentId; }
            set
            {
                m_strEquipmentId = value;
                RaisePropertyChanged(() => EquipmentIdValue);
            }
        }
               
        public string SerialNumberLabel
        {
            get { return Strings.SerialNumberLabel; }
        }

        public string SerialNumberValue
        {
            get { return m_strSerialNumber; }
            set
            {
                m_strSerialNumber = value;
                RaisePropertyChanged(() => SerialNumberValue);
            }
        }

        public bool LicenseTransfered
        {
            get { return m_bLicenseTransfered; }
        }

        public OkCancelMenubarViewModel OkCancelMenubarViewModel
        {
            get { return m_OkCancelMenubarViewModel; }
            set
            {
                m_OkCancelMenubarViewModel = value;
                RaisePropertyChanged(() => OkCancelMenubarViewModel);
            }
        }
              
        /// <summary>
        /// Returns true only when a licence was installed and passed every check. The work runs
        /// inside Task.Run and sets the captured local bLicense, which is read after the await.
        /// Every early return inside the task leaves it false, and each failure path shows a
        /// message to the user first.
        /// </summary>
        private async Task<bool> LicenseApplication()
        {
            bool bLicense = false;
            
            m_progressDialog = new ProgressIndicatorDialogViewModel();
            m_progressDialog.Title = Title;
            m_progressDialog.ShowMenuBar = false;
            m_progressDialog.Init(new MvxBundle());
            MvxExtensions.ShowDialogViewModel(null, m_progressDialog);

            await Task.Run(async () =>
            {
                try
                {
                    if (!AppUtilities.CheckInternetConnection())
                    {
                        await RenvirioApp.ShowMessage(Product.Info(ProductType.RenvirioController).Name, Strings.LicenseVerificationFailedMessage + " " + Strings.MsgNoNetworkConnection, Strings.Ok);
                        return;
                    }

                    m_progressDialog.BeforeProgessInfo = Strings.LicenseProgressVerifyMessage;

                    uint unEQN, unSN;
                    // Both entries must parse as unsigned 32-bit integers. An empty, negative or
                    // non-numeric entry such as "-5" or "12a" stops the attempt here, before any
                    // licence lookup.
                    if (!uint.TryParse(EquipmentIdValue, out unEQN) || !uint.TryParse(SerialNumberValue, out unSN))
                    {
                        await RenvirioApp.ShowMessage(Product.Info(ProductType.RenvirioController).Name, Strings.LicenseEquipmentOrSerialNumberInvalidMessage, Strings.Ok);
                        return;
                    }

                    // By default a fresh licence is downloaded and no transfer is made. These
                    // values stay unchanged when the current file yields no key whose type code is
                    // 1.
                    bool bDownload = true;
                    bool bTransferLicense = false;
                    var licMgr = LicenseManager.GetInstance();
                    string strLicenseFile, strError;
                    licMgr.GetLicenseFile(unEQN, out strLicenseFile, out strError);

                    // Only the first key with type code 1 is examined, then the loop breaks. If
                    // its decoded device id equals this device's id, the existing file is reused
                    // without a download. Otherwise the licence is bound to another device, so a
                    // transfer is requested.
                    foreach (var strKey in licMgr.ExtractKeys(ProductType.RenvirioController, strLicenseFile))
                    {
                        if (1 == LicenseManager.licGetLicenseType(strKey))
                        {
                            byte bType;
                            uint unReserved;
                            long lDeviceID;
                            LicenseManager.licDecodeProductionKey(strKey, out unReserved, out lDeviceID, out bType);
                            if ((long)SystemInfo.GetDeviceId() == lDeviceID)
                            {
                                bDownload = false;
                            }
                            else
                            {
                                bTransferLicense = true;
                            }
                            break;
                        }
                    }

                    try
                    {
                        if (bDownload)
                        {
                            // A transfer needs the user's consent. Answering No ends the attempt
                            // without creating or installing anything.
                            if (bTransferLicense)
                            {
                                DialogViewResult result = await RenvirioApp.ShowMessage(Product.Info(ProductType.RenvirioController).Name, Strings.LicenseRequestTransferedMessage, Strings.Yes, Strings.No);
                                if (DialogViewResult.Negative == result)
                                {
                                    return;
                                }
                            }

                            m_progressDialog.BeforeProgessInfo = Strings.LicenseProgressDownloadMessage;

                            if (!licMgr.CreateLicense(bTransferLicense, unEQN, unSN, out strError))
                            {
                                await RenvirioApp.ShowMessage(Product.Info(ProductType.RenvirioController).Name, Strings.LicenseCreationFailedMessage + " " + strError, Strings.Ok);
                                return;
                            }
                            // The file is fetched again so that the keys installed below come from
                            // the newly created licence, not from the file read earlier.
                            if (!licMgr.GetLicenseFile(unEQN, out strLicenseFile, out strError))
                            {
                                await RenvirioApp.ShowMessage(Product.Info(ProductType.RenvirioController).Name, Strings.LicenseVerificationFailedMessage + " " + strError, Strings.Ok);
                                return;
                            }
                        }

                        // Installation runs whether the file was just downloaded or reused from
                        // the earlier lookup.
                        m_progressDialog.BeforeProgessInfo = Strings.LicenseProgressLicensingMessage;

                        foreach (var strKey in licMgr.ExtractKeys(ProductType.RenvirioController, strLicenseFile))
                        {
                            licMgr.AddLicense(strKey);                            
                        }
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                        // Any failure while creating or installing removes all installed licences,
                        // so the query below never sees a partly installed set.
                        LicenseManager.licRemoveAllLicenses();
                    }

                    // The installed licence must be found and must not be expired. Either failure
                    // shows its message and returns false.
                    var lic = licMgr.QueryLicense(ProductType.RenvirioController);
                    if (lic == null)
                    {
                        await RenvirioApp.ShowMessage(Product.Info(ProductType.RenvirioController).Name, Strings.LicenseNotValidMessage, Strings.Ok);
                        return;
                    }

                    if (lic.IsExpired())
                    {
                        await RenvirioApp.ShowMessage(Product.Info(ProductType.RenvirioController).Name, string.Format(Strings.LicensedExpiredMsg, RenvirioApp.GetInstance().Product.ToUiString()), Strings.Ok);
                        return;
                    }

                    // Unlimited and OemUnlimited licences skip the maintenance check. Any other
                    // licence needs maintenance info whose expiry is not before the product's
                    // software maintenance date. For example, maintenance ending one day before
                    // that date is rejected with the upgrade message.
                    if (lic.License != LicenseType.Unlimited && lic.License != LicenseType.OemUnlimited)
                    {
                        if(lic.MaintenanceInfo == null || lic.MaintenanceInfo.ExpiryDate < Product.Info(ProductType.RenvirioController).SoftwareMaintenanceDate)
                        {
                            string strProductName = Product.Info(ProductType.RenvirioController).Name;
                            await RenvirioApp.ShowMessage(strProductName, string.Format(Strings.LicenseMaintenanceUpgradeMsg, strProductName), Strings.Ok);
                            return;
                        }
                    }

                    bLicense = true;
                    m_bLicenseTransfered = bTransferLicense;
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
                finally
                {
                    // Runs on every path, including early returns and caught exceptions, so the
                    // progress dialog is closed however the attempt ends.
                    m_progressDialog.Close();
                }
            });

            return bLicense;
        }
       
        /// <summary>
        /// An exception thrown by a subscriber is logged rather than propagated into the command
        /// that raised the event.
        /// </summary>
        private void InvokeOnClosed(DialogViewResult dlgResult)
        {
            try
            {
                if (null != OnClosed)
                {
                    OnClosed(dlgResult);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }       
    }
}
