/*
 * Holds a display name that is fixed when the attribute is constructed, together with a settable
 * measurement type, unit and two flags that mark a reading for use as a measurement or as an
 * attribute.
 */
using System;
namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    /// <summary>
    /// Carries no AttributeUsage, so the defaults apply: any target, one instance per target,
    /// inherited.
    /// </summary>
    internal class ReadingDefinitionAttribute : Attribute
    {
        private string name;
		private MeasurementType measurementType;
		private MeasurementUnit measurementUnit;
		private bool usedAsMeasurement;
		private bool usedAsAttribute;

        public ReadingDefinitionAttribute(string friendlyName)
            : base()
        {
            this.name = friendlyName;
        }

        /// <summary>
        /// Only the name is read-only; the other properties are set as named arguments and
        /// otherwise keep false or their enum's zero value.
        /// </summary>
        public virtual string FriendlyName
        {
            get { return name; }
        }

		public virtual MeasurementType PropertyMeasurementType
		{
			get
			{
				return measurementType;
			}

			set
			{
				measurementType = value;
			}
		}

		public virtual MeasurementUnit PropertyMeasurementUnit
		{
			get
			{
				return measurementUnit;
			}

			set
			{
				measurementUnit = value;
			}
		}

		public virtual bool PropertyUsedAsAttribute
		{
			get
			{
				return usedAsAttribute;
			}

			set
			{
				usedAsAttribute = value;
			}
		}

		public virtual bool PropertyUsedAsMeasurement
		{
			get
			{
				return usedAsMeasurement;
			}

			set
			{
				usedAsMeasurement = value;
			}
		}
	}
}
