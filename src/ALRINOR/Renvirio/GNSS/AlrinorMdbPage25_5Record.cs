/*
 * Gives the Page25_5 record kind its type code. Save and Load both throw an exception on every
 * call, so such records cannot be written or read here.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbPage25_5Record : AlrinorMdbRecord
    {
        public override MdbRecordType Type
        {
            get
            {
                return MdbRecordType.Page25_5;
            }
        }

        public override void Save(System.IO.Stream stm)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Load(System.IO.Stream stm)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
