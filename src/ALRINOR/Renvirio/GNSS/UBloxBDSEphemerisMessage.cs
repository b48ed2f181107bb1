/*
 * Decodes a fixed-layout binary message into public fields. Read calls the base Read, then takes
 * each field in strict order from the shared m_BinaryReader, scales most raw integers by powers of
 * two, and ends by checking a trailing CRC, throwing if it fails.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    class UBloxBDSEphemerisMessage : UBloxMessage
    {
		#region fields

		public byte byPrnId, byURAI;
		public double dA0, dA1, dA2, dDeltaN, dEcc, dPerigee, dIDOT, dM0, dOmega0, dOmega, dI0, dCuc, dCus, dCrc, dCrs, dCic, dCis, dSqrtA, dTGD1, dTGD2;
		public uint ulTOC, ulTOE, ulHealth1, ulAODC, ulAODE;

		
		#endregion

		#region constructor
		/// <summary>
		/// The parameterless constructor is private, so every instance is built from a message byte
		/// array.
		/// </summary>
		private UBloxBDSEphemerisMessage() { }
        public UBloxBDSEphemerisMessage(byte[] arrMsg):base(arrMsg) { }

        #endregion
        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.BDSEphemeris; }
        }
        public override void Read()
        {
            base.Read();
            // These discarded bytes, like the one before ulHealth1 and the Int32 before the CRC,
            // only advance the reader so each later field starts at its offset.
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
			byPrnId = m_BinaryReader.ReadByte();
			m_BinaryReader.ReadByte();
            ulHealth1 = m_BinaryReader.ReadByte();
            ulAODC = m_BinaryReader.ReadByte();
            dA2 = m_BinaryReader.ReadInt16() * Math.Pow(2, -66);
            dA1 = m_BinaryReader.ReadInt32() * Math.Pow(2, -50);
            dA0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -33);
            // The raw count is multiplied by 8 before truncating to uint, so a raw 1000 gives
            // 8000.
            ulTOC = (uint)(m_BinaryReader.ReadUInt32() * Math.Pow(2, 3));
            // This field uses a decimal scale instead of a power of two: a raw 25 gives 2.5.
            dTGD1 = m_BinaryReader.ReadInt16() * 0.1;
            byURAI = m_BinaryReader.ReadByte();
            ulAODE = m_BinaryReader.ReadByte();
            ulTOE = (uint)(m_BinaryReader.ReadUInt32() * Math.Pow(2, 3));
            dSqrtA = m_BinaryReader.ReadUInt32() * Math.Pow(2, -19);
            dEcc = m_BinaryReader.ReadUInt32() * Math.Pow(2, -33);
            dPerigee = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dDeltaN = m_BinaryReader.ReadInt16() * Math.Pow(2, -43);
            dIDOT = m_BinaryReader.ReadInt16() * Math.Pow(2, -43);
            dM0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dOmega0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dOmega = m_BinaryReader.ReadInt32() * Math.Pow(2, -43);
            dI0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
				dCuc = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
				dCus = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
				dCrc = m_BinaryReader.ReadInt32() * Math.Pow(2, -6);
				dCrs = m_BinaryReader.ReadInt32() * Math.Pow(2, -6);
				dCic = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
				dCis = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
				m_BinaryReader.ReadInt32();
			// Reordering or dropping any read above shifts where the CRC is read from, so the
			// check would fail.
			if (!CheckCRCValue(m_BinaryReader.ReadUInt16()))
				throw new Exception("Corrupt data! CRC check failed");
			
        }
	}
}
