/*
 * Marks a survey state in a record holding a GPS week, a millisecond count and one state byte,
 * read back in the same order.
 */
using System;
using ALRINOR.Renvirio.GNSS.Utilities;
namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbSurveyRecord : AlrinorMdbRecord
    {
        public GNSSTime m_tm;

        public SurveyRecordState eState;

        public AlrinorMdbSurveyRecord() { }

        public AlrinorMdbSurveyRecord(SurveyRecordState st)
        { 
            eState=st;
        }
        
        public override MdbRecordType Type
        {
            get
            {
                return MdbRecordType.Survey;
            }
        }

        public override void Save(System.IO.Stream stm)
        {
            base.Save(stm);
            // An invalid time is replaced with the current time before writing, and the new value
            // stays in m_tm after Save returns.
            if (!m_tm.IsValid())
                m_tm = GNSSTime.Now();
            Write(m_tm.unGPSweek);
            Write(m_tm.ulGPSMilliSeconds);
            Write((byte)eState);
            FinalizeRecord();
        }

        public override void Load(System.IO.Stream stm)
        {
            base.Load(stm);

            m_tm.unGPSweek = ReadUInt16();
            m_tm.ulGPSMilliSeconds = ReadUInt32();
            // Reads back the single byte that Save writes from eState with a cast.
            eState = ReadEnum<SurveyRecordState>(1);

            if (!VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
