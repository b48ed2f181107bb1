/*
 * Keeps three position offsets (along, right and height) on top of the base measuring device model
 * and persists them through custom serialization. Callers can use the properties or the offsets
 * interface, and both read and write the same three fields. When an object is saved, GetObjectData
 * writes the base data first and then the three values. When it is loaded, the deserialization
 * constructor reads them back under the same keys.
 */
using System;
using System.Runtime.Serialization;


namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    [Serializable]
    internal class CableLocatorDeviceModel : MeasuringDeviceModel, IMeasuringDeviceOffsets, ISerializable 
	{

        public CableLocatorDeviceModel()
            : base()
        {
        }

        #region ISerializable interface

        /// <summary>
        /// Each offset is read in its own try block, so a key that is absent or unreadable does not
        /// stop the others from loading. Any exception from GetDouble is swallowed, and that offset
        /// keeps its default of 0.0.
        /// </summary>
        protected CableLocatorDeviceModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try { m_dOffsetAlong = info.GetDouble("OffsetAlong"); }
            catch { }

            try { m_dOffsetRight = info.GetDouble("OffsetRight"); }
            catch { }

            try { m_dOffsetHeight = info.GetDouble("OffsetHeight"); }
            catch { }
        }

        /// <summary>
        /// The class lists ISerializable again, so this public method becomes its
        /// ISerializable.GetObjectData implementation, although it hides the base method rather
        /// than overriding it.
        /// </summary>
        new public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // These key names must match the ones the deserialization constructor reads, or saved
            // offsets load as 0.0.
            info.AddValue("OffsetAlong", OffsetAlong);
            info.AddValue("OffsetRight", OffsetRight);
            info.AddValue("OffsetHeight", OffsetHeight);
        }

        #endregion ISerializable interface

        #region members

        private double m_dOffsetAlong;
        private double m_dOffsetRight;
        private double m_dOffsetHeight;
        #endregion members

        #region properties
        public double OffsetAlong
        {
            get { return m_dOffsetAlong; }
            set { m_dOffsetAlong = value; }
        }

        public double OffsetRight
        {
            get { return m_dOffsetRight; }
            set { m_dOffsetRight = value; }
        }

        public double OffsetHeight
        {
            get { return m_dOffsetHeight; }
            set { m_dOffsetHeight = value; }
        }
        #endregion properties

        #region IMeasuringDeviceOffsets interface

        /// <summary>
        /// The parameter order is right, along, height, and GetPositionOffsets uses the same order.
        /// </summary>
        public void SetPositionOffsets(double dOffsetRight, double dOffsetAlong, double dOffsetHeight)
        {
            m_dOffsetRight = dOffsetRight;
            m_dOffsetAlong = dOffsetAlong;
            m_dOffsetHeight = dOffsetHeight;
        }

        public void GetPositionOffsets(out double dOffsetRight, out double dOffsetAlong, out double dOffsetHeight)
        {
            dOffsetRight = m_dOffsetRight;
            dOffsetAlong = m_dOffsetAlong;
            dOffsetHeight = m_dOffsetHeight;
        }

        #endregion
    }
}
