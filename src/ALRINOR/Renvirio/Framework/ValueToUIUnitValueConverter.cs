/*
 * Converts a measured double between a stored unit and the display unit chosen in the app's unit
 * settings. The binding parameter names the stored unit, either as an IScalarReference or as a
 * alrinorScalarReferenceType name. The display unit is the one the settings hold for that unit's
 * base type. Convert goes from stored to display and ConvertBack goes the other way. Both return
 * the value unchanged when no unit resolves or anything throws.
 */
using ALRINOR.Renvirio.SpatialReferences;
using log4net;
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using System.Reflection;

namespace ALRINOR.Renvirio.Framework
{
	public sealed class ValueToUIUnitValueConverter : MvxValueConverter<double, double>
	{
		#region  Static Members

		private static readonly ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Static Members

		/// <summary>
		/// Creates an instance of the <see cref="ValueToUIUnitValueConverter"/> class.  Sets variable uses in converter
		/// methods
		/// </summary>
		public ValueToUIUnitValueConverter()
		{
			m_scalarRefFactory = new ScalarReferenceFactoryClass();
		}

		protected override double Convert( double value , Type targetType , object parameter , CultureInfo culture )
		{
			try
			{
				IScalarReference scalarRef = parameter as IScalarReference;
				if ( scalarRef == null )
				{
					// String parameters are parsed as a member of the enum and mapped to a
					// reference through the factory; other parameter types leave scalarRef null.
					if ( parameter != null && parameter.GetType() == typeof(string) &&
					     Enum.TryParse( (string)parameter , out alrinorScalarReferenceType parsedScalar ) )
					{
						scalarRef = m_scalarRefFactory.GetScalarReferenceByType( (int)parsedScalar );
					}
				}

				if ( scalarRef != null )
				{
					var assignedUnit = RenvirioApp.GetInstance().SystemSettings.Get( UnitSettings.Name ) as UnitSettings;
					// The base type code of the stored unit picks the matching display unit from
					// the settings.
					IScalarReference convertToUnit = assignedUnit.GetUnitByType( (alrinorScalarReferenceBaseType)scalarRef.Base.Code );
					if ( convertToUnit != null )
						return scalarRef.Convert( value , convertToUnit );
				}
			}
			catch ( Exception e )
			{
				log.Error( e );
			}

			return value;
		}

		protected override double ConvertBack( double value , Type targetType , object parameter , CultureInfo culture )
		{
			try
			{
				IScalarReference scalarRef = parameter as IScalarReference;
				if ( scalarRef == null )
				{
					if ( parameter != null && parameter.GetType() == typeof(string) &&
					     Enum.TryParse( (string)parameter , out alrinorScalarReferenceType parsedScalar ) )
					{
						scalarRef = m_scalarRefFactory.GetScalarReferenceByType( (int)parsedScalar );
					}
				}

				if ( scalarRef != null )
				{
					var assignedUnit = RenvirioApp.GetInstance().SystemSettings.Get( UnitSettings.Name ) as UnitSettings;
					IScalarReference convertToUnit = assignedUnit.GetUnitByType( (alrinorScalarReferenceBaseType)scalarRef.Base.Code );
					if ( convertToUnit != null )
						return convertToUnit.Convert( value , scalarRef );
				}
			}
			catch ( Exception e )
			{
				log.Error( e );
			}

			return value;
		}

		#region  Fields

		private IScalarReferenceFactory m_scalarRefFactory;

		#endregion Fields
	}
}
