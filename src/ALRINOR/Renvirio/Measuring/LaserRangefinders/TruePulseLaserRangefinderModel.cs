using System;
using System.Linq;
using System.Runtime.Serialization;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.Measuring.LaserRangefinders {
	/// <summary>
	/// The TruePulse LaserRangefinderModel.
	/// </summary>
	[Serializable]
	class TruePulseLaserRangefinderModel
		: MeasuringDeviceModel , IMeasuringDeviceOffsets, ISerializable {

		private double m_dOffsetAlong;
		private double m_dOffsetRight=0.1; // default according to TPS
		private double m_dOffsetHeight=1.7; // default according to TPS

		/// <summary>
		/// Initializes a new instance of the <see cref="TruePulseLaserRangefinderModel"/> class.
		/// </summary>
		public TruePulseLaserRangefinderModel() {
		}
				
		#region Persistence

		/// <summary>
		///  Deserialization constructor; offsets missing from the stream keep their defaults.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected TruePulseLaserRangefinderModel(SerializationInfo info, StreamingContext context)
		: base(info, context)
		{
			try
			{ // Compatibility for v1.0.1.14; can be removed in v1.x.x.x...
				this.m_dOffsetAlong = info.GetDouble("OffsetAlong");
			}
			catch { }
			try
			{ // Compatibility for v1.0.1.14; can be removed in v1.x.x.x...
				this.m_dOffsetRight = info.GetDouble("OffsetRight");
			}
			catch { }
			try
			{ // Compatibility for v1.0.1.14; can be removed in v1.x.x.x...
				this.m_dOffsetHeight = info.GetDouble("OffsetHeight");
			}
			catch { }
		}

		/// <summary>
		/// POD Version
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base properties
			base.GetObjectData(info, context);

			// Own properties
			info.AddValue("OffsetAlong", this.m_dOffsetAlong);
			info.AddValue("OffsetRight", this.m_dOffsetRight);
			info.AddValue("OffsetHeight", this.m_dOffsetHeight);
		}
		#endregion

		#region IMeasuringDeviceOffsets Members

		/// <summary>
		/// Gets or sets the offset along.
		/// </summary>
		/// <value>The offset along.</value>
		public double OffsetAlong {
			get { return m_dOffsetAlong; }
			set { m_dOffsetAlong = value; }
		}

		/// <summary>
		/// Gets or sets the offset right.
		/// </summary>
		/// <value>The offset right.</value>
		public double OffsetRight {
			get { return m_dOffsetRight; }
			set { m_dOffsetRight = value; }
		}

		/// <summary>
		/// Gets or sets the offset height.
		/// </summary>
		/// <value>The offset height.</value>
		public double OffsetHeight {
			get { return m_dOffsetHeight; }
			set { m_dOffsetHeight = value; }
		}

		/// <summary>
		/// Sets the position offsets.
		/// </summary>
		/// <param name="dOffsetRight">The offset right.</param>
		/// <param name="dOffsetAlong">The offset along.</param>
		/// <param name="dOffsetHeight">The offset height.</param>
		public void SetPositionOffsets(double dOffsetRight, double dOffsetAlong, double dOffsetHeight) {
			m_dOffsetRight = dOffsetRight;
			m_dOffsetAlong = dOffsetAlong;
			m_dOffsetHeight = dOffsetHeight;
		}

		/// <summary>
		/// Gets the position offsets.
		/// </summary>
		/// <param name="dOffsetRight">The offset right.</param>
		/// <param name="dOffsetAlong">The offset along.</param>
		/// <param name="dOffsetHeight">The offset height.</param>
		public void GetPositionOffsets(out double dOffsetRight, out double dOffsetAlong, out double dOffsetHeight) {
			dOffsetRight = m_dOffsetRight;
			dOffsetAlong = m_dOffsetAlong;
			dOffsetHeight = m_dOffsetHeight;
		}

		#endregion
	}
}
