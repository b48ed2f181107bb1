/*
 * Decodes the receiver's satellite-status message into one SatelliteInfo per satellite in view.
 * Read lets base.Read consume its part first, then reads an 8-byte block, a 12-byte record per
 * satellite and a 16-bit checksum that CheckCRCValue must accept.
 */
using System.Collections.Generic;
using log4net;
using System.Reflection;
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.GNSS
{
	internal class UBloxNavSatMessage : UBloxMessage
	{
		public struct SatelliteInfo
		{
			public byte byGnssId;
			public byte byPrnId;
			public byte bySignalToNoiseRatio;
			public sbyte byElevation;
			public short nAzimuth;
			public short nPseudorangeResidual;
			public int nFlags;
			public bool IsUsed()
			{
				// Tests bit 3 of the flags; for example, flags 0x0C gives 12 & 8 = 8, so IsUsed
				// returns true.
				return (nFlags & 8) != 0;
			}
		}

		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public List<SatelliteInfo> lstSatInfo;

		private UBloxNavSatMessage()
		{
        }

		public UBloxNavSatMessage(byte[] arrMsg) : base(arrMsg)
		{
		}

		public override UBloxMessageType Type => UBloxMessageType.NavSat;

		public override void Read()
		{
			base.Read();
			uint iTOW = m_BinaryReader.ReadUInt32();
            byte byVersion = m_BinaryReader.ReadByte ();
			byte byNumSvs = m_BinaryReader.ReadByte();
			byte reserved1 = m_BinaryReader.ReadByte();
			byte reserved2 = m_BinaryReader.ReadByte();
			// A fresh list on each Read keeps entries from piling up; the count is one byte, so at
			// most 255 records.
			lstSatInfo = new List<SatelliteInfo>();
			// With byNumSvs = 3 the loop consumes 3 × 12 = 36 bytes.
			for (int i = 0; i < byNumSvs; i++)
			{
				SatelliteInfo satInfo = new SatelliteInfo();
				satInfo.byGnssId = m_BinaryReader.ReadByte();
				satInfo.byPrnId = m_BinaryReader.ReadByte();
				satInfo.bySignalToNoiseRatio = m_BinaryReader.ReadByte();
				satInfo.byElevation = m_BinaryReader.ReadSByte();
				satInfo.nAzimuth = m_BinaryReader.ReadInt16();
				satInfo.nPseudorangeResidual = m_BinaryReader.ReadInt16();
				satInfo.nFlags = m_BinaryReader.ReadInt32();
				lstSatInfo.Add(satInfo);
			}
			// lstSatInfo already holds the parsed records when this check throws.
			if (!CheckCRCValue(m_BinaryReader.ReadUInt16()))
			{
				throw new System.Exception("Corrupt data! CRC check failed");
			}
		}
	}

}
