/*
 * Cycle slip check of the raw observations, per satellite and frequency: the code-minus-carrier
 * difference (range - phase * wavelength) changes only slowly (ionosphere, multipath) while the
 * phase is tracked; a jump larger than SLIP_THRESHOLD_M metres, or a gap of more than
 * MAX_GAP_MS, marks a slip. The phase is passed by reference so it stays as the receiver gave it.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS.Utilities
{
    internal class CycleSlipDetector
    {
        private const double SLIP_THRESHOLD_M = 5.0;
        private const uint MAX_GAP_MS = 10000;

        private struct Track
        {
            public GNSSTime Time;
            public double CodeMinusCarrier;
        }

        private readonly Dictionary<int, Track> m_tracks = new Dictionary<int, Track>();

        public void AdjustCycles(SatelliteSystem eSatSys, byte bySatID, GNSSTime time, FrequencyType eFreqType,
            sbyte sbyGlonassChannelNo, double dRange, ref double dPhase, out bool bSlipped)
        {
            bSlipped = false;
            double dWaveLength = FrequencyManager.GetWaveLength(eSatSys, eFreqType, sbyGlonassChannelNo);
            if (double.IsNaN(dWaveLength) || dWaveLength <= 0.0)
                return;

            int nKey = ((int)eSatSys << 16) | (bySatID << 8) | (int)eFreqType;
            double dCmc = dRange - dPhase * dWaveLength;

            Track last;
            lock (m_tracks)
            {
                if (m_tracks.TryGetValue(nKey, out last))
                {
                    bSlipped = time.TimeSpan(last.Time) > MAX_GAP_MS
                        || Math.Abs(dCmc - last.CodeMinusCarrier) > SLIP_THRESHOLD_M;
                }
                m_tracks[nKey] = new Track { Time = time, CodeMinusCarrier = dCmc };
            }
        }
    }
}
