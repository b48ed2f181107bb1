// Stands in for Android's raw GNSS API (Android.Locations: GnssStatus, GnssMeasurementsEvent, GnssClock,
// GnssMeasurement, GnssNavigationMessage and their callbacks and enums), added for the app's
// GeneralLocationProvider. The Android values of the enums; this stand-in's phone reports fixes only
// (ANDROID_STANDIN_GPS), no raw measurements, so no callback is ever called.
using System;
using System.Collections.Generic;

namespace Android.Locations
{
    public enum GnssConstellationType { Unknown = 0, Gps = 1, Sbas = 2, Glonass = 3, Qzss = 4, Beidou = 5, Galileo = 6, Irnss = 7 }

    [Flags]
    public enum GnssState
    {
        Unknown = 0, CodeLock = 1, BitSync = 2, SubframeSync = 4, TowDecoded = 8, MsecAmbiguous = 16, SymbolSync = 32,
        GloStringSync = 64, GloTodDecoded = 128, BdsD2BitSync = 256, BdsD2SubframeSync = 512, GalE1bcCodeLock = 1024,
        GalE1c2ndCodeLock = 2048, GalE1bPageSync = 4096, SbasSync = 8192, TowKnown = 16384, GloTodKnown = 32768,
    }

    [Flags]
    public enum AccumulatedDeltaRangeState { Unknown = 0, Valid = 1, Reset = 2, CycleSlip = 4, HalfCycleResolved = 8 }

    public enum GnssMeasurementCallbackStatus { NotSupported = 0, Ready = 1, LocationDisabled = 2, NotAllowed = 3 }

    /// <summary>The satellites of one status report.</summary>
    public partial class GnssStatus : Java.Lang.Object
    {
        /// <summary>
        /// Only a count is kept; Android's GnssStatus also gives each satellite's id, signal
        /// strength and other data by index, which this stub lacks.
        /// </summary>
        public int SatelliteCount { get; internal set; }

        public abstract partial class Callback : Java.Lang.Object
        {
            public virtual void OnFirstFix(int ttffMillis) { }
            public virtual void OnSatelliteStatusChanged(GnssStatus status) { }
            public virtual void OnStarted() { }
            public virtual void OnStopped() { }
        }
    }

    /// <summary>The receiver clock of a measurement epoch.</summary>
    public partial class GnssClock : Java.Lang.Object
    {
        public long TimeNanos { get; internal set; }
        public long FullBiasNanos { get; internal set; }
        public double BiasNanos { get; internal set; }
        public int LeapSecond { get; internal set; }
    }

    /// <summary>One satellite signal of a measurement epoch.</summary>
    public partial class GnssMeasurement : Java.Lang.Object
    {
        public int Svid { get; internal set; }
        public GnssConstellationType ConstellationType { get; internal set; }
        public bool HasCarrierFrequencyHz { get; internal set; }
        public float CarrierFrequencyHz { get; internal set; }
        public AccumulatedDeltaRangeState AccumulatedDeltaRangeState { get; internal set; }
        public double AccumulatedDeltaRangeMeters { get; internal set; }
        public double AccumulatedDeltaRangeUncertaintyMeters { get; internal set; }
        public bool HasCarrierPhaseUncertainty { get; internal set; }
        public double CarrierPhaseUncertainty { get; internal set; }
        public GnssState State { get; internal set; }
        public long ReceivedSvTimeNanos { get; internal set; }
        public long ReceivedSvTimeUncertaintyNanos { get; internal set; }
        public double TimeOffsetNanos { get; internal set; }
        public double PseudorangeRateMetersPerSecond { get; internal set; }
        public double PseudorangeRateUncertaintyMetersPerSecond { get; internal set; }
        public double Cn0DbHz { get; internal set; }
    }

    /// <summary>A measurement epoch: the clock and the measurements.</summary>
    public partial class GnssMeasurementsEvent : Java.Lang.Object
    {
        public GnssClock Clock { get; internal set; } = new GnssClock();
        public ICollection<GnssMeasurement> Measurements { get; internal set; } = new List<GnssMeasurement>();

        public abstract partial class Callback : Java.Lang.Object
        {
            public virtual void OnGnssMeasurementsReceived(GnssMeasurementsEvent eventArgs) { }
            public virtual void OnStatusChanged(GnssMeasurementCallbackStatus status) { }
        }
    }

    /// <summary>A navigation message broadcast by a satellite.</summary>
    public partial class GnssNavigationMessage : Java.Lang.Object
    {
        public int Svid { get; internal set; }
        /// <summary>
        /// This is always an empty array, where Android returns the raw bits of the navigation
        /// message.
        /// </summary>
        public byte[] GetData() => Array.Empty<byte>();

        public abstract partial class Callback : Java.Lang.Object
        {
            public virtual void OnGnssNavigationMessageReceived(GnssNavigationMessage e) { }
            public virtual void OnStatusChanged(int status) { }
        }
    }
}
