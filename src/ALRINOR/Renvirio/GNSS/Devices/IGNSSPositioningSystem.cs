using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    [ComVisible(true)]
    [Guid("13809538-4DB7-4806-A8E0-135E9709D0DB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSPositioningSystem
    {
        /// <summary>
        /// Standard deviation (1 sigma) of the height [m] of the current measured position. 
        /// If not known or actually not measured it is zero.
        /// </summary>
        double StdDevHeight { get; }

        /// <summary>
        /// Standard deviation (1 sigma) of the horizontal position of the current measured position. 
        /// If not known or actually not measured it is zero.
        /// </summary>
        double StdDevPosition { get; }
        
        /// <summary>
        /// Current position.
        /// </summary>
        IGNSSPosition Position { get; }
        
        GNSSSolutionType PositionType { get; }
        
        double AntennaHeight { get; set; }

        void StartPointOccupation();

        void AbortPointOccupation();

        /// <summary>
        /// After a successful call to StopPointOccupation there will be an event if a new postion is available
        /// </summary>
        void StopPointOccupation(out IGNSSPosition Pos, out IGNSSObservation Obs);

        void MeasurePoint(int lNumObsToAverage, out IGNSSPosition Pos, out IGNSSObservation Obs);
    }
}
