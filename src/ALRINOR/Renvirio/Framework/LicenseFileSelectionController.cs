/*
 * Imports licence keys, either from selected key files or from typed text, and adds only those
 * that suit this product and device and improve on the stored licence. File selection reads each
 * file and passes its text to AddLicense. AddLicenseGetInfos pulls the keys out of the text,
 * ShouldAddLicense checks each one, and LicenseManager stores those that pass. The infos of the
 * added keys then go to OnLicensesAddFinished. ProductType must be set before importing, since
 * both the product check and the licence description depend on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.Framework
{
    public class LicenseFileSelectionController : IFileSelectionController, ILicenseFileController
    {
        #region private class fields

        protected static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Captures the letters and digits after "Key: ", ignoring case, so a file can hold several
        /// keys.
        /// </summary>
        readonly Regex LICENSE_KEY_REGEX = new Regex("Key: ([a-z0-9]*)", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        private readonly string[] m_processingFileEndings = { "key" };
        private readonly string[] m_visibleFileEndings = { "key" };

        #endregion

        #region private methods

        /// <summary>
        /// Returns infos only for keys that were actually added. If the text has no "Key: " line,
        /// the whole text is treated as one key, so a typed key goes through the same path as a
        /// file.
        /// </summary>
        protected virtual List<ILicenseAddInfo> AddLicenseGetInfos(string licenseText)
        {
            List<ILicenseAddInfo> addInfos = new List<ILicenseAddInfo>();
            MatchCollection matches = LICENSE_KEY_REGEX.Matches(licenseText);
            if (matches.Count > 0)
            {
                foreach (Match match in matches)
                {
                    // Each key is parsed and checked on its own, so one rejected key does not
                    // block the others in the same text.
                    ILicenseInfo info = LicenseManager.GetInstance().GetInfoFromKey(match.Groups[1].Value);
                    if (ShouldAddLicense(info))
                    {
                        LicenseManager.GetInstance().AddLicense(match.Groups[1].Value);
                        addInfos.Add(new LicenseAddInfo { Info = info });
                    }
                }
            }
            else
            {
                ILicenseInfo license = LicenseManager.GetInstance().GetInfoFromKey(licenseText);
                if (ShouldAddLicense(license))
                {
                    addInfos.Add(new LicenseAddInfo { Info = license });
                    LicenseManager.GetInstance().AddLicense(licenseText);
                }
            }
            return addInfos;
        }

        /// <summary>
        /// Subscriber exceptions are logged and rethrown, so a failing handler also fails the
        /// AddLicense call that raised the event.
        /// </summary>
        protected void InvokeOnLicensesAddedFinished(IEnumerable<ILicenseAddInfo> licenses)
        {
            try
            {
                OnLicensesAddFinished?.Invoke(licenses);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                throw;
            }
        }

        protected void InvokeOnFilesSelectionCanceled()
        {
            try
            {
                OnFilesSelectionCanceled?.Invoke();
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// A key for a different product is rejected, with one exception: a RenvirioTouch key is
        /// accepted while ProductType is RenvirioTouchLite. For example, Product RenvirioTouch with
        /// ProductType RenvirioTouchLite makes the inner Or false, so the check passes.
        /// </summary>
        private bool ShouldAddLicense(ILicenseInfo info)
        {
            if ((info == null) || ((info.Product != ProductType) && (info.Product != ProductType.RenvirioTouch || ProductType != ProductType.RenvirioTouchLite)))
                return false;

            // Trial keys pass even when expired. Every other type must be unexpired, and every key
            // must carry this device's serial number.
            bool addLicense = (info.License == LicenseType.Trial || !info.IsExpired()) && info.SerialNumber == SystemInfo.GetSerialNumber();
            // The stored licence is looked up by the key's product, not by ProductType. If nothing
            // is stored, only the check above applies.
            ILicenseInfo storedLicense = LicenseManager.GetInstance().QueryLicense(info.Product);
            if (storedLicense != null && addLicense)
            {
                switch (info.License)
                {
                    // Demo, unknown and trial keys keep the result of the expiry and serial check.
                    case LicenseType.Demo:
                    case LicenseType.Unknown:
                    case LicenseType.Trial:
                        break;
                    case LicenseType.Lifetime:
                        {
                            // A lifetime key replaces any stored non-lifetime licence. Over a
                            // stored lifetime licence it needs a strictly higher edition, so an
                            // equal edition is rejected.
                            addLicense = info.License != storedLicense.License || info.Edition > storedLicense.Edition;
                            break;
                        }
                    case LicenseType.Concurrent_Nodelock:
                        {
                            // A node-locked key may only replace a concurrent licence of either
                            // kind.
                            addLicense = (storedLicense.License == LicenseType.Concurrent_Floating
                                || storedLicense.License == LicenseType.Concurrent_Nodelock);
                            break;
                        }
                    case LicenseType.Concurrent_Floating:
                        {
                            // A floating key may only replace another floating licence.
                            addLicense = storedLicense.License == LicenseType.Concurrent_Floating;
                            break;
                        }
                    default:
                        break;
                }
            }

            // When both keys carry maintenance data, the new expiry must be strictly later. Equal
            // dates reject the key, even if the switch above accepted it.
            if (addLicense && storedLicense != null && info.MaintenanceInfo != null && storedLicense.MaintenanceInfo != null)
            {
                addLicense = info.MaintenanceInfo.ExpiryDate > storedLicense.MaintenanceInfo.ExpiryDate;
            }

            return addLicense;
        }
        #endregion

        #region IFileSelectionController implementation

        public event FileSelectionControllerEvents.OnFilesSelectionProgressEventHandler OnFilesSelectionProgress;
        public event FileSelectionControllerEvents.OnFilesSelectionErrorEventHandler OnFilesSelectionError;
        public event FileSelectionControllerEvents.OnFilesSelectionFinishedEventHandler OnFilesSelectionFinished;
        public event FileSelectionControllerEvents.OnFilesSelectionStartedEventHandler OnFilesSelectionStarted;
        public event FileSelectionControllerEvents.OnFilesSelectionCanceledEventHandler OnFilesSelectionCanceled;

        public string ProgressInfoTitle
        {
            get
            {
                return Strings.ImportingLicence;
            }
        }

        public int IconId
        {
            get
            {
                return AppCore.Resource.Drawable.ic_licensing_light;
            }
        }

        public string[] VisibleFileEndings
        {
            get
            {
                return m_visibleFileEndings;
            }
        }

        public void Init(MvvmCross.Core.ViewModels.IMvxBundle bundle)
        {
            // nothing to init
        }

        /// <summary>
        /// The selected file itself is offered for deletion.
        /// </summary>
        public string[] GetFilesToDelete(string path)
        {
            return new string[] { path };
        }
        public void Cancel()
        {
        }

        public void OnDataItemAdded(string path, ISelectableItemViewModel item)
        {
            // no new file to add
        }

        public string[] OnVisibleFilesSelected(string[] filePaths)
        {
            log.Debug("does not request new files");
            return null;
        }

        /// <summary>
        /// Paths that do not exist are skipped without an error. Each file raises
        /// OnLicensesAddFinished separately, and OnFilesSelectionFinished fires once after all
        /// files.
        /// </summary>
        public void OnFilesSelected(string[] layerFilePathes)
        {
            foreach (string file in layerFilePathes)
            {
                if (File.Exists(file))
                {
                    AddLicense(File.ReadAllText(file));
                }
            }

            OnFilesSelectionFinished?.Invoke();
        }

        /// <summary>
        /// Only checks that the key parses. Product, serial and ranking are not checked, so a key
        /// that validates may still not be added.
        /// </summary>
        public bool Validate(string licenseKey)
        {
            return !string.IsNullOrWhiteSpace(licenseKey) && LicenseManager.GetInstance().GetInfoFromKey(licenseKey) != null;
        }

        #endregion

        #region ILicenseFileController implementation

        public event LicenseFileControllerEvents.OnLicenseAddStartedEventHandler OnLicensesAddStarted;
        public event LicenseFileControllerEvents.OnLicenseAddProgressEventHandler OnLicensesAddProgress;
        public event LicenseFileControllerEvents.OnLicenseAddFinishedEventHandler OnLicensesAddFinished;

        public string GetLicenseOnlineTitle
        {
            get
            {
                return Strings.LicenseGetOnlineTitle;
            }
        }

        public string GetLicenseOnlineDescription
        {
            get
            {
                return Strings.LicenseGetOnlineDescription;
            }
        }

        public string EnterLicenseKeyTitle
        {
            get
            {
                return Strings.LicenseEnterKeyTitle;
            }
        }

        public string EnterLicenseKeyDescription
        {
            get
            {
                return Strings.LicenseEnterKeyDescription;
            }
        }

        public string BrowseLicenseFileTitle
        {
            get
            {
                return Strings.LicenseBrowseFileTitle;
            }
        }

        public string BrowseLicenseFileDescription
        {
            get
            {
                return Strings.LicenseBrowseFileDescription;
            }
        }

        public string ShowLicenseTitle
        {
            get
            {
                return Strings.LicenseShowTitle;
            }
        }

        public string ShowLicenseDescription
        {
            get
            {
                // Built from ProductType, so it reflects whatever product was set at the time of
                // the call.
                return BaseUtilities.GetLicenseInfoString(ProductType);
            }
        }

        public ProductType ProductType { get; set; }

        public virtual void AddLicense(string licenseText)
        {
            // The finished event fires even when no key was added, in which case it carries an
            // empty list.
            InvokeOnLicensesAddedFinished(AddLicenseGetInfos(licenseText));
        }
        #endregion

        public bool IsFileTypeRequired(string fileExtension)
        {
            // The comparison is exact and case-sensitive and expects no dot, so "KEY" or ".key"
            // return false.
            return fileExtension.Equals("key");
        }
    }
}
