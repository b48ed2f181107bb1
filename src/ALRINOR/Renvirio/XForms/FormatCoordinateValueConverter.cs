using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    public sealed class FormatCoordinateValueConverter : IValueConverter
    {
        /// <summary>
        /// Format the given string (format.Valuetype values) from appsettings (AppNameSettings) to display values within UI
        /// </summary>
        /// <param name="ovalue">Input coordinate as object of type geometry</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">Expected format as string (for valuetype use X, Y for Z value)</param>
        /// <param name="culture">Unused value</param>
        /// <returns>Converted coordinate value as string</returns>
        public object Convert(object ovalue, Type targetType, object parameter, CultureInfo culture)
        {
            var point = (IPoint)ovalue;

            if (point.SpatialReference != null)
            {
                // try to read the current observation unit (which is in meters if unit settings are not set)
                var unitSettings = (IUnitSettings)this.renvirioApp.SystemSettings.Get(RenvirioSettings.Units.Name);
                var unit = unitSettings == null ? point.SpatialReference.XYUnit : unitSettings.UnitOfLength;

                // first try to read number of decimal places
                var numberOfDecimalPlaces = 5;
                var param = parameter as string;

                var decimalFormat = "";
                if (param != null)
                {
                    var decimalPlacesIndex = param.IndexOf('/');
                    if (decimalPlacesIndex < 0)
                    {
                        decimalPlacesIndex = param.IndexOf(':') < 0 ? -1 : param.IndexOf(':') + 1;
                    }
                    else
                    {
                        decimalPlacesIndex = trycast<IProjectedCoordinateSystem>.obj(point.SpatialReference) ? decimalPlacesIndex - 1 : decimalPlacesIndex + 1;
                    }


                    numberOfDecimalPlaces = decimalPlacesIndex < 0 ? 0 : int.Parse(param[decimalPlacesIndex].ToString());

                    for (var i = 0; i < numberOfDecimalPlaces; i++)
                    {
                        decimalFormat += "0";
                    }
                }

                var stringZ = double.IsNaN(point.Z)
                    ? "-"
                    : //Returns the string "-" when the Z is NAN
                    String.Format(CultureInfo.CurrentCulture, $"{{0,0:0.{decimalFormat}}} {{1}}", point.SpatialReference.ZUnit.Convert(point.Z, unit), unit.Abbreviation);

                // when geometry is a geographic observation bring it into right format (DMS), otherwise format it like:
                // X 4739201.213 m or 
                // Y 4739201.213 m or
                // Z 4739201.213 m
                if (trycast<IGeographicCoordinateSystem>.obj(point.SpatialReference))
                {
                    if (param != null)
                    {
                        int.TryParse(param[param.Length - 1].ToString(), out numberOfDecimalPlaces);
                        switch (param[0])
                        {
                            case 'X':
                                return ConvertGeographicCoordinateToDMS(point.X, decimalFormat, point.X < 0 ? 'W' : 'E');

                            case 'Y':
                                return ConvertGeographicCoordinateToDMS(point.Y, decimalFormat, point.Y < 0 ? 'S' : 'N');

                            case 'Z':
                                return stringZ;

                            default:
                                return "no converting parameter X,Y,Z received";
                        }
                    }

                    return "no converting parameter X,Y,Z received";
                }
                else // Projected Observation
                {
                    if (param != null)
                    {
                        switch (param[0])
                        {
                            case 'X':
                                try
                                {
                                    return String.Format(CultureInfo.CurrentCulture, $"{{0,0:0.{decimalFormat}}} {{1}}", point.SpatialReference.XYUnit.Convert(point.X, unit), unit.Abbreviation);
                                }
                                catch (Exception)
                                {
                                    return point.X.ToString();
                                }

                            case 'Y':
                                try
                                {
                                    return String.Format(CultureInfo.CurrentCulture, $"{{0,0:0.{decimalFormat}}} {{1}}", point.SpatialReference.XYUnit.Convert(point.Y, unit), unit.Abbreviation);
                                }
                                catch (Exception)
                                {
                                    return point.Y.ToString();
                                }

                            case 'Z':
                                try
                                {
                                    return stringZ;
                                }
                                catch (Exception)
                                {
                                    return point.Z.ToString();
                                }
                        }
                    }
                }
            }

            return "no SpatialReference to convert";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Utility function for converting Geographic Coordinates (Angles) from Decimal Degrees (D.DDDDDDD [..]° (represents value type)) to
        /// Degree (°), Minutes ('), Seconds and Decimal Seconds (dd.ddddd [..] ." (represents Decimal type))
        /// </summary>
        /// <param name="dDecimalDegrees">X or Y Coordinates (Angle) in Decimal Degrees (D.DDD [..]°)</param>
        /// <param name="strDecimals">String of numbers containing as much zeros as Decimaltype</param>
        /// <param name="cHemisphere">Hemisphere letter appended to the result</param>
        /// <returns>String containing the formated string like: 47° 35' 00.00000''</returns>
        private String ConvertGeographicCoordinateToDMS(double dDecimalDegrees, string strDecimals, char cHemisphere)
        {
            int nDegree = (int)dDecimalDegrees;
            double dMinutes = (dDecimalDegrees - nDegree) * 60;
            int nMinutes = (int)dMinutes;
            double dSeconds = (dMinutes - nMinutes) * 60;
            int numOfDecimals = strDecimals.Length;

            return String.Format("{0,2:0}° {1,2:00}' {2," + (numOfDecimals == 0 ? 2 + numOfDecimals : 3 + numOfDecimals) + ":00." + strDecimals + "}'' " + cHemisphere,
          Math.Abs(nDegree), Math.Abs(nMinutes), Math.Abs(dSeconds));
        }

        private IApplication renvirioApp = DependencyService.Get<IApplication>();
    }
}
