/*
 * Loads receiver authorisation codes from typed text or key files on a background task and sends
 * each one to the connected measurement device, if that device supports licensing. The text is
 * scanned for AuthCode entries. Each match, or the whole text when nothing matches, is checked by
 * Validate and then sent, and one result is collected per code. Every add run raises a started
 * event, progress events from one shared progress transaction, and a finished event with the
 * results. File selection runs the same add once per existing file, between its own started and
 * finished events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.SystemUtilities;
using log4net;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.GNSS
{
    public class NovatelLicenseController : INovatelLicenseController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IProgressTransaction m_progressTransaction;
        /// <summary>
        /// Only files ending in "key" are offered, and VisibleFileEndings returns this same array.
        /// </summary>
        private readonly string[] m_visibleFileEndings = new[] { "key" };

        /// <summary>
        /// Captures the code after a label that begins with AuthCode, then a colon, then at least
        /// one space or quote. For example, from AuthCode: "ABC123,DEF456" group 1 is
        /// ABC123,DEF456. A colon followed directly by the code gives no match.
        /// </summary>
        private readonly Regex LICENSE_AUTH_CODE_REGEX = new Regex(@"AuthCode[^:]*:[ ""]+([A-Z0-9,]*)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public NovatelLicenseController()
        {
            // One transaction serves every code this controller adds. Each of its progress changes
            // goes to both the licence progress listeners and the file-selection progress
            // listeners.
            m_progressTransaction = new ProgressCancellationToken();
            m_progressTransaction.Title = ProgressInfoTitle;
            m_progressTransaction.ProgressChanged += (float f) =>
            {
                InvokeOnLicensesAddProgress(m_progressTransaction);
                InvokOnFilesSelectionProgress(m_progressTransaction);
            };

        }

        /// <summary>
        /// Adds exactly one result to infos per code. A code the format check rejects gets a
        /// generic failure without reaching the device, device exceptions give the device's own
        /// message, and any other exception gives a generic failure, so nothing is thrown from
        /// here.
        /// </summary>
        private void AddAuthCode(INovatelLicense device, List<ILicenseAddInfo> infos, string authCode)
        {
            try
            {
                if (Validate(authCode))
                {
                    device.AddAuthCode(authCode, m_progressTransaction);
                    infos.Add(new LicenseAddInfo() { Error = false, Info = null, Message = Strings.AuthCodeSetSuccessfully });
                }
                else
                {
                    infos.Add(new LicenseAddInfo() { Error = true, Info = null, Message = Strings.AuthCodeSetFailed });
                }
            }
            catch (NovatelDeviceException e)
            {
                log.Debug(e.Message, e);
                infos.Add(new LicenseAddInfo() { Error = true, Info = null, Message = e.Message });
            }
            catch (Exception e)
            {
                log.Debug(e.Message, e);
                infos.Add(new LicenseAddInfo() { Error = true, Info = null, Message = Strings.AuthCodeSetFailed });
            }
        }

        /// <summary>
        /// Returns at once; the outcome arrives only through the events, which are raised on a
        /// thread-pool thread.
        /// </summary>
        public void AddLicense(string licenseText)
        {
            Task.Run(() => { AddLicenseSync(licenseText); });
        }

        /// <summary>
        /// Started and finished are always raised as a pair. If the device cannot take licences or
        /// the text is null, finished carries an empty list.
        /// </summary>
        private void AddLicenseSync(string licenseText)
        {
            InvokeOnLicensesAddStarted();

            List<ILicenseAddInfo> licenseAddInfos = new List<ILicenseAddInfo>();
            if (GNSSMeasurementEngine.Device is INovatelLicense && licenseText != null)
            {
                INovatelLicense device = (GNSSMeasurementEngine.Device as INovatelLicense);

                MatchCollection matches = LICENSE_AUTH_CODE_REGEX.Matches(licenseText);
                // Text with no labelled entry is treated as one bare code. With several entries,
                // each is sent separately and in order.
                if (matches.Count > 0)
                {
                    foreach (Match match in matches)
                    {
                        string authCode = match.Groups[1].Value;
                        AddAuthCode(device, licenseAddInfos, authCode);
                    }
                }
                else
                {
                    AddAuthCode(device, licenseAddInfos, licenseText);
                }
            }

            InvokeOnLicensesAddFinished(licenseAddInfos);
        }

        /// <summary>
        /// Needs at least six comma-separated parts, of which the first five have six or more
        /// characters each. For example, "AAAAAA,BBBBBB,CCCCCC,DDDDDD,EEEEEE,X" passes because the
        /// sixth part is not checked, while "AAAAAA,BBBBBB" fails.
        /// </summary>
        public bool Validate(string licenceText)
        {
            var list = licenceText.Split(',');
            if (list.Length >= 6)
            {
                return (list).Take(5).All(item => item.Length >= 6);
            }
            else
            {
                return false;
            }
        }

        public string GetLicenseOnlineTitle => Strings.AuthCodeGetOnlineTitle;

        public string GetLicenseOnlineDescription => Strings.AuthCodeGetOnlineDescription;
        
        public string EnterLicenseKeyTitle => Strings.AuthCodeEnterKeyTitle;
        
        public string EnterLicenseKeyDescription => Strings.AuthCodeEnterKeyDescription;
        
        public string BrowseLicenseFileTitle => Strings.AuthCodeBrowseFileTitle;
        
        public string BrowseLicenseFileDescription => Strings.AuthCodeBrowseFileDescription;

        public string ShowLicenseTitle => "";

        public string ShowLicenseDescription => "";

        /// <summary>
        /// Reads return the default value and writes are ignored.
        /// </summary>
        public ProductType ProductType
        {
            get { return default(ProductType); }
            set { }
        }

        public void Init(IMvxBundle bundle) { }

        public string[] VisibleFileEndings => m_visibleFileEndings;

        public string ProgressInfoTitle => AppCore.Strings.SetLicenseTitle;

        public int IconId { get { return SurveyEngines.Resource.Drawable.ic_licensing_light; } }

        public string[] GetFilesToDelete(string path)
        {
            return new[] { path };
        }

        public void Cancel()
        {
        }

        public void OnDataItemAdded(string path, ISelectableItemViewModel item)
        {
        }

        public string[] OnVisibleFilesSelected(string[] filePaths)
        {
            log.Debug("does not request new files");
            return null;
        }

        #region INovatelLicenseController Members

        public event LicenseFileControllerEvents.OnLicenseAddStartedEventHandler OnLicensesAddStarted;
        public event LicenseFileControllerEvents.OnLicenseAddProgressEventHandler OnLicensesAddProgress;
        public event LicenseFileControllerEvents.OnLicenseAddFinishedEventHandler OnLicensesAddFinished;

        #endregion

        #region IFileSelectionController Members

        /// <summary>
        /// Each existing path is read whole and handled like typed text, so every file gets its own
        /// licence started/finished pair. Paths that do not exist are skipped without an error
        /// event.
        /// </summary>
        public void OnFilesSelected(string[] layerFilePathes)
        {
            Task.Run(() =>
            {
                OnFilesSelectionStarted?.Invoke();

                foreach (string pathName in layerFilePathes)
                {
                    if (System.IO.File.Exists(pathName))
                    {
                        string text = System.IO.File.ReadAllText(pathName);
                        AddLicenseSync(text);
                    }
                }

                OnFilesSelectionFinished?.Invoke();
            });
        }

        #endregion

        #region IFileSelectionControllerEvents Member

        public event FileSelectionControllerEvents.OnFilesSelectionStartedEventHandler OnFilesSelectionStarted;
        public event FileSelectionControllerEvents.OnFilesSelectionFinishedEventHandler OnFilesSelectionFinished;
        public event FileSelectionControllerEvents.OnFilesSelectionErrorEventHandler OnFilesSelectionError;
        public event FileSelectionControllerEvents.OnFilesSelectionProgressEventHandler OnFilesSelectionProgress;
        public event FileSelectionControllerEvents.OnFilesSelectionCanceledEventHandler OnFilesSelectionCanceled;

        /// <summary>
        /// The invoke helpers raise the event only when it has subscribers and log any exception a
        /// handler throws. This keeps a failing handler from stopping an add run or escaping the
        /// background task.
        /// </summary>
        protected virtual void InvokOnFilesSelectionProgress(IProgressTransaction progress)
        {
            try
            {
                if (OnFilesSelectionProgress != null)
                    OnFilesSelectionProgress(progress);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message, ex);
            }
        }

        protected virtual void InvokeOnLicensesAddStarted()
        {
            try
            {
                if (OnLicensesAddStarted != null)
                    OnLicensesAddStarted();
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message, ex);
            }
        }

        protected virtual void InvokeOnLicensesAddProgress(IProgressTransaction progress)
        {
            try
            {
                if (OnLicensesAddProgress != null)
                    OnLicensesAddProgress(progress);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message, ex);
            }
        }

        protected virtual void InvokeOnLicensesAddFinished(IEnumerable<ILicenseAddInfo> addedInfos)
        {
            try
            {
                if (OnLicensesAddFinished != null)
                    OnLicensesAddFinished(addedInfos);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message, ex);
            }
        }
        
        public bool IsFileTypeRequired(string fileExtension)
        {
            return true;
        }

        #endregion
    }
}
