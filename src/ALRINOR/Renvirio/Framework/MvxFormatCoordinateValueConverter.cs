/*
 * Formats one coordinate of a point as display text for data binding. Convert picks the output
 * unit from the app's unit settings, falling back to the point's XY unit, and reads the coordinate
 * letter and decimal count from the binding parameter. Projected X/Y values and any Z are printed
 * as a number plus the unit abbreviation. Geographic X/Y values go to
 * ConvertGeographicCoordinateToDMS for degrees, minutes and seconds text with a hemisphere letter.
 * A missing spatial reference or an unmatched parameter yields a fixed message string.
 */
using System;
using System.Globalization;
using System.Linq;
using ALRINOR.Renvirio.Geometry;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Value converter to convert a point into a string,
    /// uses the given parameter to select the coordinate and the number of decimals.
    /// </summary>
    public sealed class MvxFormatCoordinateValueConverter : MvxValueConverter<IPoint, string>
    {
        /// <summary>
        /// Converts a coordinate of an <see cref="IPoint"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">The point.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="parameter">Coordinate (X, Y or Z) and number of decimals.</param>
        /// <param name="culture">Culture to use for conversion.</param>
        /// <returns>String representation of the coordinate.</returns>
        protected override string Convert(IPoint value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.SpatialReference != null)
            {
                // The as cast gives null when the setting is absent or of another type, which
                // selects the XYUnit fallback.
                UnitSettings unitSettings = RenvirioApp.GetInstance().SystemSettings.Get(UnitSettings.Name) as UnitSettings;

                IScalarReference unit = unitSettings != null ? unitSettings.UnitOfLength : value.SpatialReference.XYUnit;

                
                int decimals = 5;

                string strParameter = parameter as string;
                string strDecimals = "";

                if (strParameter != null)
                {
                    int indexNumberDecimals = strParameter.IndexOf('/');
                    // With a slash, as in "X2/4", projected systems take the digit after it (4)
                    // and all other systems take the digit before it (2).
                    if (indexNumberDecimals < 0)
                        indexNumberDecimals = (strParameter.IndexOf(':') >= 0) ? (strParameter.IndexOf(':') + 1) : -1;
                    else
                        indexNumberDecimals = (trycast<IProjectedCoordinateSystem>.obj(value.SpatialReference)) ? (indexNumberDecimals + 1) : (indexNumberDecimals - 1);

                    // The chosen character must be one digit. For "X:3" the index is 2, so
                    // decimals is 3 and strDecimals becomes "000". Without '/' or ':', decimals is
                    // 0 and strDecimals stays empty.
                    decimals = (indexNumberDecimals >= 0) ? int.Parse(strParameter[indexNumberDecimals].ToString()) : 0;


                    for (int i = 0; i < decimals; i++)
                    {
                        strDecimals += "0";
                    }
                }
                
                string strAltitude = "-";
                // A NaN Z shows "-". Otherwise Z is converted from the reference's ZUnit into the
                // chosen unit.
                if (!double.IsNaN(value.Z))                
                    strAltitude = string.Format(CultureInfo.CurrentCulture, "{0,0:0." + strDecimals + "} {1}", value.SpatialReference.ZUnit.Convert(value.Z, unit), unit.Abbreviation);


                // Geographic systems are checked first because their X/Y are angles, not lengths,
                // so they bypass unit conversion.
                if (trycast<IGeographicCoordinateSystem>.obj(value.SpatialReference))
                {
                    if (strParameter != null)
                    {
                        int.TryParse(strParameter.Last().ToString(), out decimals);
                        switch (strParameter[0])
                        {
                            case 'X':
                                // The sign only picks the hemisphere letter, because the DMS text
                                // prints absolute values.
                                return this.ConvertGeographicCoordinateToDMS(value.X, strDecimals, (value.X < 0) ? 'W' : 'E');
                            case 'Y':
                                return this.ConvertGeographicCoordinateToDMS(value.Y, strDecimals, (value.Y < 0) ? 'S' : 'N');
                            case 'Z':
                                return strAltitude;
                        }
                    }
                    // Reached when the parameter is null or starts with a letter other than X, Y
                    // or Z.
                    return "no converting parameter X,Y,Z received";

                }
                else if (strParameter != null)
                {
                    switch (strParameter[0])
                    {
                        case 'X':
                            return string.Format(CultureInfo.CurrentCulture, "{0,0:0." + strDecimals + "} {1}", value.SpatialReference.XYUnit.Convert(value.X, unit), unit.Abbreviation);
                        case 'Y':
                            return string.Format(CultureInfo.CurrentCulture, "{0,0:0." + strDecimals + "} {1}", value.SpatialReference.XYUnit.Convert(value.Y, unit), unit.Abbreviation);
                        case 'Z':
                            return strAltitude;
                    }
                }

            }
            // Also returned for non-geographic references when the parameter is null or its first
            // character is not X, Y or Z.
            return "no SpatialReference to convert";

        }

        private string ConvertGeographicCoordinateToDMS(double dDecimalDegrees, string strDecimals, char cHemisphere)
        {
            int iDegrees, iMinutes;
            double dSeconds;
            int iDecimals = strDecimals.Length;
            string strResult;
            // Absolute Werte zu Grunde legen
            iDegrees = (int)dDecimalDegrees;
            // The int cast truncates toward zero, so for negative input the minute and second
            // parts stay negative until Math.Abs in the format.
            dSeconds = (dDecimalDegrees - iDegrees) * 60.0;  // volle Minuten + Nachkommastellen

            iMinutes = (int)dSeconds;  // volle Minuten
            dSeconds = (dSeconds - iMinutes) * 60.0;  // volle Sekunden + Nachkommastellen

            // The seconds width is 2 without decimals, else 3 plus the decimals, leaving room for
            // two digits and the point. For example, -12.5125 with "00" gives 12, 30 and 45,
            // printed as "12° 30' 45.00'' W".
            strResult = string.Format("{0,2:0}° {1,2:00}' {2," + ((iDecimals == 0) ? (2 + iDecimals) : (3 + iDecimals)) + ":00." + strDecimals + "}'' " + cHemisphere, Math.Abs(iDegrees), Math.Abs(iMinutes), Math.Abs(dSeconds));

            return strResult;
        }
        
    }

    
}
