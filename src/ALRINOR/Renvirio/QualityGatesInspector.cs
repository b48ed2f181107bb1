/*
 * Decides whether each GNSS position meets the configured quality gates, and plays warning sounds
 * when the fix is lost or changes. Gate thresholds live in m_dicQualityGates.
 * SetupQualityGatesCheck fills them from the general GNSS settings, and Init and OnPropertyChanged
 * fill them from the position limit settings. Active warnings live in m_dicWarnings, filled by
 * SetupWarningsCheck; both setup methods run in the constructor and again whenever the general
 * settings change. CheckQualityGates is the per-position entry point: it evaluates the warnings
 * under m_lock, then calls CheckLimits and raises OnLimitsExceededStateChanged only when the pass
 * or fail result differs from the previous call. Reset puts that comparison state back to its
 * starting values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using ALRINOR.Renvirio.GNSS;

using ALRINOR.Renvirio.Framework;
using System.Linq.Expressions;

namespace ALRINOR.Renvirio
{
    internal class QualityGatesInspector : IQualityGatesInspector, IQualityGatesInspectorEvents
    {
        #region QualityGateTypes enum
        /// <summary>
        /// Keys of m_dicQualityGates. A key that is present is an active gate, and removing the key
        /// disables that check.
        /// </summary>
        private enum QualityGateTypes
        {
            PDOP = 0,
            HDOP = 1,
            PosAccuracy = 2, // 2D
            HeightAccuracy = 3,
            PosAndHeightAccuracy = 4, // 3D
            SolutionType = 5,
        };
        #endregion

        #region Warning class
        /// <summary>
        /// Holds the time a warning last sounded, which CheckQualityGates compares against
        /// m_WarningDelay for the warnings that are rate-limited.
        /// </summary>
        private class Warning
        {
            private DateTime m_dtTimeOfWarning;
            public Warning(DateTime dtTimeOfWarning)
            {
                m_dtTimeOfWarning = dtTimeOfWarning;
            }
            private Warning() { }
            public DateTime TimeOfWarning
            {
                get { return m_dtTimeOfWarning; }
                set { m_dtTimeOfWarning = value; }
            }
        };
        #endregion

        #region Sound play constants
        private const int SND_FILENAME = 0x00020000;
        #endregion

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private string m_strSoundFile;
        /// <summary>
        /// Guards m_dicWarnings and m_dicQualityGates while the setup methods rebuild them and
        /// while CheckQualityGates walks the warnings.
        /// </summary>
        private object m_lock = new object();
        private GNSSSettings m_Settings;
        /// <summary>
        /// Result of the previous CheckQualityGates call. It starts true, so the first failing
        /// position raises OnLimitsExceededStateChanged and a first passing one does not.
        /// </summary>
        private bool m_bLastLimitsCheck = true;
        private Thread m_threadPlaySound;
        private bool m_bLimitChecksEnabled = true;
        /// <summary>
        /// Solution type seen on the previous CheckQualityGates call, compared by the
        /// SolutionChanged and DGPSSolutionLost warnings. It is updated only while at least one
        /// warning is active.
        /// </summary>
        private GNSSSolutionType m_eLastSolutionType;
        /// <summary>
        /// Minimum gap of 15 seconds between two NoPosition warnings.
        /// </summary>
        private TimeSpan m_WarningDelay = new TimeSpan(0, 0, 15);
        private PositionSettings m_PositionSettings;

        /// <summary>
        /// Values are boxed: double for the precision and accuracy gates and GNSSSolutionType for
        /// the SolutionType gate, matching the casts in CheckLimits and CheckAccuracyLimits.
        /// </summary>
        private Dictionary<QualityGateTypes, object> m_dicQualityGates = new Dictionary<QualityGateTypes, object>();
        /// <summary>
        /// Contains only warning types whose sound definition is active; SetupWarningsCheck adds
        /// and removes entries to keep it so.
        /// </summary>
        private Dictionary<GNSSSettings.GeneralSettings.Warnings.Types, Warning> m_dicWarnings = new Dictionary<GNSSSettings.GeneralSettings.Warnings.Types, Warning>();


        /// <summary>
        /// Builds both dictionaries straight away from the general settings, so a new inspector can
        /// check positions before Init runs; Init later replaces the gates.
        /// </summary>
        public QualityGatesInspector(GNSSSettings Settings)
        {
            m_Settings = Settings;
            SetupWarningsCheck();
            SetupQualityGatesCheck();
            // Later edits to the general settings re-run both setup steps, so changed thresholds
            // apply from the next position on.
            m_Settings.General.OnSettingsChanged += OnGeneralSettingsChanged;
        }

        #region ISettingsChanged Members
        /// <summary>
        /// Exceptions while rebuilding are swallowed, so a failing settings read leaves the
        /// dictionaries as far as the rebuild had got.
        /// </summary>
        private void OnGeneralSettingsChanged()
        {
            try
            {
                SetupWarningsCheck();
                SetupQualityGatesCheck();
            }
            catch { }
        }
        #endregion

        private void SetupWarningsCheck()
        {
            lock (m_lock)
            {
                Dictionary<GNSSSettings.GeneralSettings.Warnings.Types, GNSSSettings.SoundDefinition> SoundDefinitions = m_Settings.General.SoundDefinitions.GNSSSoundDefinitions;
                // Walks the warning types upward from NoPosition and stops before numeric value 3;
                // types at or above that value are never tracked.
                for (GNSSSettings.GeneralSettings.Warnings.Types eWarnId = GNSSSettings.GeneralSettings.Warnings.Types.NoPosition; (int)eWarnId < 3; eWarnId += 1)
                {
                    // A type counts as active only if it has a sound definition and that
                    // definition is Active; an existing entry for an inactive type is removed.
                    bool bWarnIdIsActive = SoundDefinitions.ContainsKey(eWarnId) && SoundDefinitions[eWarnId].Active;

                    if (m_dicWarnings.ContainsKey(eWarnId))
                    {
                        if (!bWarnIdIsActive)
                        {
                            m_dicWarnings.Remove(eWarnId);
                        }
                    }
                    else
                    {
                        if (bWarnIdIsActive)
                        {
                            // Backdating the timestamp by the full delay lets a new warning fire
                            // at once: with the 15 s delay the entry starts 15 s old, so the first
                            // delay check already passes.
                            m_dicWarnings.Add(eWarnId, new Warning(DateTime.Now.Subtract(m_WarningDelay)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Brings the PDOP, HDOP, position accuracy, height accuracy and solution-type gates in
        /// line with the general GNSS settings. Every numeric threshold follows one rule: NaN
        /// removes the gate, and any other value adds it or overwrites it. The combined 3D gate is
        /// not touched here; only Init and OnPropertyChanged manage it.
        /// </summary>
        private void SetupQualityGatesCheck()
        {
            lock (m_lock)
            {
                QualityGateTypes eKey = QualityGateTypes.PDOP;
                double dThresholdValue = m_Settings.General.QualityGates.GNSS.PDOP;
                if (m_dicQualityGates.ContainsKey(eKey))
                {
                    if (double.IsNaN(dThresholdValue))
                    {
                        m_dicQualityGates.Remove(eKey);
                    }
                    else
                    {
                        m_dicQualityGates[eKey] = dThresholdValue;
                    }
                }
                else
                {
                    if (!double.IsNaN(dThresholdValue))
                    {
                        m_dicQualityGates.Add(eKey, dThresholdValue);
                    }
                }

                eKey = QualityGateTypes.HDOP;
                dThresholdValue = m_Settings.General.QualityGates.GNSS.HDOP;
                if (m_dicQualityGates.ContainsKey(eKey))
                {
                    if (double.IsNaN(dThresholdValue))
                    {
                        m_dicQualityGates.Remove(eKey);
                    }
                    else
                    {
                        m_dicQualityGates[eKey] = dThresholdValue;
                    }
                }
                else
                {
                    if (!double.IsNaN(dThresholdValue))
                    {
                        m_dicQualityGates.Add(eKey, dThresholdValue);
                    }
                }

                eKey = QualityGateTypes.PosAccuracy;
                dThresholdValue = m_Settings.General.QualityGates.GNSS.PosAccuracy;
                if (m_dicQualityGates.ContainsKey(eKey))
                {
                    if (double.IsNaN(dThresholdValue))
                    {
                        m_dicQualityGates.Remove(eKey);
                    }
                    else
                    {
                        m_dicQualityGates[eKey] = dThresholdValue;
                    }
                }
                else
                {
                    if (!double.IsNaN(dThresholdValue))
                    {
                        m_dicQualityGates.Add(eKey, dThresholdValue);
                    }
                }

                eKey = QualityGateTypes.HeightAccuracy;
                dThresholdValue = m_Settings.General.QualityGates.GNSS.HeightAccuracy;
                if (m_dicQualityGates.ContainsKey(eKey))
                {
                    if (double.IsNaN(dThresholdValue))
                    {
                        m_dicQualityGates.Remove(eKey);
                    }
                    else
                    {
                        m_dicQualityGates[eKey] = dThresholdValue;
                    }
                }
                else
                {
                    if (!double.IsNaN(dThresholdValue))
                    {
                        m_dicQualityGates.Add(eKey, dThresholdValue);
                    }
                }
                eKey = QualityGateTypes.SolutionType;
                GNSSSolutionType eSolutionType = m_Settings.General.QualityGates.GNSS.SolutionType;
                if (m_dicQualityGates.ContainsKey(eKey))
                {
                    // Any and Invalid both mean there is no solution-type requirement, so either
                    // one removes the gate.
                    if (eSolutionType == GNSSSolutionType.Any || eSolutionType == GNSSSolutionType.Invalid)
                    {
                        m_dicQualityGates.Remove(eKey);
                    }
                    else
                    {
                        m_dicQualityGates[eKey] = eSolutionType;
                    }
                }
                else
                {
                    if (eSolutionType != GNSSSolutionType.Any && eSolutionType != GNSSSolutionType.Invalid)
                    {
                        m_dicQualityGates.Add(QualityGateTypes.SolutionType, eSolutionType);
                    }
                }
            }
        }

        private void PlaySoundThread()
        {
        }

        #region IQualityGatesInspector Members
        /// <summary>
        /// Returns true when every active gate passes, or when limit checks are disabled. Gates are
        /// tested in dictionary order, and any exception is swallowed and counts as a failed
        /// check.
        /// </summary>
        public bool CheckLimits(IGNSSPosition pos)
        {
            bool bCoordinatesOk = true;
            try
            {
                if (m_bLimitChecksEnabled)
                {
                    IGNSSPositionDOP PosDop = pos as IGNSSPositionDOP;
                    IGNSSPositionQuality PosQuality = pos as IGNSSPositionQuality;

                    foreach (KeyValuePair<QualityGateTypes, object> item in m_dicQualityGates)
                    {
                        switch (item.Key)
                        {
                            case QualityGateTypes.PDOP:
                                {
                                    bCoordinatesOk = PosDop.PDOP <= (double)item.Value;
                                    break;
                                }
                            case QualityGateTypes.HDOP:
                                {
                                    bCoordinatesOk = PosDop.HDOP <= (double)item.Value;
                                    break;
                                }
                            case QualityGateTypes.PosAccuracy:
                                {
                                    bCoordinatesOk = PosQuality.StdDevPos2D <= (double)item.Value;
                                    break;
                                }
                            case QualityGateTypes.HeightAccuracy:
                                {
                                    bCoordinatesOk = PosQuality.StdDevHeight <= (double)item.Value;
                                    break;
                                }
                            case QualityGateTypes.PosAndHeightAccuracy:
                                {
                                    bCoordinatesOk = PosQuality.StdDevPos3D <= (double)item.Value;
                                    break;
                                }
                            case QualityGateTypes.SolutionType:
                                {
                                    // Passes when the position's type is at or above the required
                                    // one in GNSSSolutionType's declared order, so this gate sets
                                    // a minimum in that order.
                                    bCoordinatesOk = pos.Type >= (GNSSSolutionType)item.Value;
                                    break;
                                }
                        }
                        // One failing gate is enough to reject the position, so the later gates
                        // are not evaluated.
                        if (!bCoordinatesOk)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
                bCoordinatesOk = false;
            }
            return bCoordinatesOk;
        }

        /// <summary>
        /// Tests only the 2D, height and 3D accuracy gates, in that order, and returns false as
        /// soon as one is configured and the position's standard deviation is not within its
        /// threshold, as CheckLimits tests it. It returns true when no gate fails, when no accuracy gate
        /// exists, and after any exception, which is logged.
        /// </summary>
        public bool CheckAccuracyLimits(IGNSSPosition pos)
        {
            try
            {
                object thresholdValue;
                IGNSSPositionQuality PosQuality = pos as IGNSSPositionQuality;
                if (m_dicQualityGates.TryGetValue(QualityGateTypes.PosAccuracy, out thresholdValue) && !(PosQuality.StdDevPos2D <= (double)thresholdValue))
                {
                    return false;
                }

                if (m_dicQualityGates.TryGetValue(QualityGateTypes.HeightAccuracy, out thresholdValue) && !(PosQuality.StdDevHeight <= (double)thresholdValue))
                {
                    return false;
                }

                if (m_dicQualityGates.TryGetValue(QualityGateTypes.PosAndHeightAccuracy, out thresholdValue) && !(PosQuality.StdDevPos3D <= (double)thresholdValue))
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
            return true;
        }

        /// <summary>
        /// Input that is not a GNSSPosition, including null, counts as an Invalid solution for the
        /// warnings and is passed to CheckLimits as null. The warnings are evaluated first, under
        /// m_lock; the limit result is then compared with the previous one, so the event fires only
        /// when the result switches between pass and fail.
        /// </summary>
        public bool CheckQualityGates(object Pos)
        {
            GNSSPosition vPos = Pos as GNSSPosition;
            bool bQualityGatesChecked;
            try
            {
                lock (m_lock)
                {
                    if (m_dicWarnings.Count > 0)
                    {
                        GNSSSolutionType eActualSolutionType = vPos == null ? GNSSSolutionType.Invalid : vPos.Type;
                        try
                        {
                            foreach (GNSSSettings.GeneralSettings.Warnings.Types key in m_dicWarnings.Keys)
                            {
                                bool bPlaySound = false;
                                bool bCheckDelay = false;
                                switch (key)
                                {
                                    case GNSSSettings.GeneralSettings.Warnings.Types.NoPosition:
                                        {
                                            bCheckDelay = true;
                                            // NoPosition fires for an Invalid solution, but it is
                                            // also subject to the delay check below.
                                            bPlaySound = eActualSolutionType == GNSSSolutionType.Invalid;
                                            break;
                                        }
                                    case GNSSSettings.GeneralSettings.Warnings.Types.SolutionChanged:
                                        {
                                            // Fires on every call whose solution type differs from
                                            // the previous one, with no delay.
                                            bPlaySound = eActualSolutionType != m_eLastSolutionType;
                                            break;
                                        }
                                    case GNSSSettings.GeneralSettings.Warnings.Types.DGPSSolutionLost:
                                        {
                                            // Fires only when the type goes from a numeric value
                                            // above 1 to one at or below 1; staying on either side
                                            // does not fire it again.
                                            if ((int)m_eLastSolutionType > 1 && !((int)eActualSolutionType > 1))
                                                bPlaySound = true;
                                            else
                                                bPlaySound = false;
                                            break;
                                        }
                                }
                                if (bCheckDelay && bPlaySound)
                                {
                                    // Example: with the 15 s delay, a NoPosition warning played at
                                    // t = 0 s is held back for an invalid position at t = 10 s and
                                    // plays again at t = 15 s.
                                    bPlaySound = DateTime.Now.Subtract(m_dicWarnings[key].TimeOfWarning) >= m_WarningDelay;
                                }
                                if (bPlaySound)
                                {
                                    Dictionary<GNSSSettings.GeneralSettings.Warnings.Types, GNSSSettings.SoundDefinition> SoundDefinitions = m_Settings.General.SoundDefinitions.GNSSSoundDefinitions;
                                    // Re-reads the sound settings, which may have been deactivated
                                    // since SetupWarningsCheck last ran; only an active definition
                                    // refreshes the timestamp and starts playback.
                                    if (SoundDefinitions.ContainsKey(key) && SoundDefinitions[key].Active)
                                    {
                                        // The timestamp is refreshed only when a sound actually
                                        // starts, so checks that are held back do not stretch the
                                        // delay.
                                        m_dicWarnings[key].TimeOfWarning = DateTime.Now;
                                        // The file name reaches the playback thread through this
                                        // field, so it is set before Start.
                                        m_strSoundFile = SoundDefinitions[key].File;
                                        m_threadPlaySound = new Thread(new ThreadStart(PlaySoundThread));
                                        // A background thread does not keep the process alive, and
                                        // this call returns without waiting for playback.
                                        m_threadPlaySound.IsBackground = true;
                                        m_threadPlaySound.Start();
                                    }
                                }
                            }
                        }
                        catch { }
                        // Recorded only after every warning has been evaluated, so all of them
                        // compare against the same previous type.
                        m_eLastSolutionType = eActualSolutionType;
                    }
                }
            }
            catch { }

            // Runs outside m_lock, and runs even when no warnings are configured.
            bQualityGatesChecked = CheckLimits(vPos);
            #region Raise State Changed Event
            // The event argument is true when limits are exceeded, the inverse of the check
            // result.
            if (OnLimitsExceededStateChanged != null)
            {
                if (bQualityGatesChecked != m_bLastLimitsCheck)
                {
                    OnLimitsExceededStateChanged(!bQualityGatesChecked);
                }
            }
            #endregion

            // Stored even when nothing is subscribed, so a handler attached later hears only about
            // transitions after that point.
            m_bLastLimitsCheck = bQualityGatesChecked;
            return bQualityGatesChecked;
        }

        /// <summary>
        /// Restores the starting comparison state: the next failing position raises the limits
        /// event, and the next valid solution counts as a change for SolutionChanged.
        /// </summary>
        public void Reset()
        {
            m_bLastLimitsCheck = true;
            m_eLastSolutionType = GNSSSolutionType.Invalid;
        }

        /// <summary>
        /// Replaces all gates with the accuracy limits from the position settings. The PDOP, HDOP
        /// and solution-type gates built by SetupQualityGatesCheck are then gone until the general
        /// settings change again. A NaN limit leaves that gate out; if the position settings are
        /// missing, the gates stay empty and m_bLimitChecksEnabled keeps its earlier value.
        /// </summary>
        public void Init(ISystemSettings sysSettings)
        {
            m_dicQualityGates.Clear();
            m_PositionSettings = sysSettings.Get(PositionSettings.Name) as PositionSettings;
            if (m_PositionSettings != null)
            {
                m_bLimitChecksEnabled = m_PositionSettings.Limits.IsActive;
                if (!double.IsNaN(m_PositionSettings.Limits.AccuracyLimit2D))
                {
                    m_dicQualityGates.Add(QualityGateTypes.PosAccuracy, m_PositionSettings.Limits.AccuracyLimit2D);
                }
                if (!double.IsNaN(m_PositionSettings.Limits.AccuracyLimitHeight))
                {
                    m_dicQualityGates.Add(QualityGateTypes.HeightAccuracy, m_PositionSettings.Limits.AccuracyLimitHeight);
                }
                if (!double.IsNaN(m_PositionSettings.Limits.AccuracyLimit3D))
                {
                    m_dicQualityGates.Add(QualityGateTypes.PosAndHeightAccuracy, m_PositionSettings.Limits.AccuracyLimit3D);
                }

                ((IPropertySetEvents)m_PositionSettings.Limits).OnPropertyChanged += OnPropertyChanged;
            }
        }
        #endregion

        #region IQualityGatesInspectorEvents Members
        /// <summary>
        /// Handlers run synchronously on the thread that calls CheckQualityGates.
        /// </summary>
        public event QualityGatesInspectorEvents.OnLimitsExceededStateMessageEventHandler OnLimitsExceededStateChanged;
        #endregion

        /// <summary>
        /// Keeps the gates in step with single limit edits. Each accuracy property follows the same
        /// NaN rule as the setup code, and changes whose value is null are ignored. Property names
        /// are found through expressions on LimitSettings, not literals. A value that is not a
        /// boxed double throws on the cast and is logged.
        /// </summary>
        private void OnPropertyChanged(IProperty prop)
        {
            try
            {
                if (prop.Name == PropertySet.GetPropertyName<PositionSettings.LimitSettings>(x => x.IsActive) && prop.Value != null)
                {
                    // Reads IsActive from the settings object instead of unboxing prop.Value.
                    m_bLimitChecksEnabled = m_PositionSettings.Limits.IsActive;
                }
                else if (prop.Name == PropertySet.GetPropertyName<PositionSettings.LimitSettings>(x => x.AccuracyLimit2D) && prop.Value != null)
                {
                    double dAccuracy = (double)prop.Value;
                    if (m_dicQualityGates.ContainsKey(QualityGateTypes.PosAccuracy))
                    {
                        if (double.IsNaN(dAccuracy))
                        {
                            m_dicQualityGates.Remove(QualityGateTypes.PosAccuracy);
                        }
                        else
                        {
                            m_dicQualityGates[QualityGateTypes.PosAccuracy] = dAccuracy;
                        }
                    }
                    else
                    {
                        if (!double.IsNaN(dAccuracy))
                        {
                            m_dicQualityGates.Add(QualityGateTypes.PosAccuracy, dAccuracy);
                        }
                    }
                }
                else if (prop.Name == PropertySet.GetPropertyName<PositionSettings.LimitSettings>(x => x.AccuracyLimit3D) && prop.Value != null)
                {
                    double dAccuracy = (double)prop.Value;
                    if (m_dicQualityGates.ContainsKey(QualityGateTypes.PosAndHeightAccuracy))
                    {
                        if (double.IsNaN(dAccuracy))
                        {
                            m_dicQualityGates.Remove(QualityGateTypes.PosAndHeightAccuracy);
                        }
                        else
                        {
                            m_dicQualityGates[QualityGateTypes.PosAndHeightAccuracy] = dAccuracy;
                        }
                    }
                    else
                    {
                        if (!double.IsNaN(dAccuracy))
                        {
                            m_dicQualityGates.Add(QualityGateTypes.PosAndHeightAccuracy, dAccuracy);
                        }
                    }
                }
                else if (prop.Name == PropertySet.GetPropertyName<PositionSettings.LimitSettings>(x => x.AccuracyLimitHeight) && prop.Value != null)
                {
                    double dAccuracy = (double)prop.Value;
                    if (m_dicQualityGates.ContainsKey(QualityGateTypes.HeightAccuracy))
                    {
                        if (double.IsNaN(dAccuracy))
                        {
                            m_dicQualityGates.Remove(QualityGateTypes.HeightAccuracy);
                        }
                        else
                        {
                            m_dicQualityGates[QualityGateTypes.HeightAccuracy] = dAccuracy;
                        }
                    }
                    else
                    {
                        if (!double.IsNaN(dAccuracy))
                        {
                            m_dicQualityGates.Add(QualityGateTypes.HeightAccuracy, dAccuracy);
                        }
                    }
                    
                }
            }
            catch (System.Exception e)
            {
                log.Error(e);
            }
          
        }
    }
}
