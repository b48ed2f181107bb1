/*
 * Contract for a stored survey point. It covers identity and sync bookkeeping, a named position
 * with height, accuracy and date, and operations to save, delete, or copy from a geometry point or
 * another survey point.
 */
using ALRINOR.Renvirio.Geometry;
using System;

namespace ALRINOR.Renvirio.Survey
{
    public interface ISurveyPoint
    {
        int Id { get; }
        long SyncId { get; set; }

        SyncState ObjectState { get; set; }
        PositionType PositionType { get; set; }

        string Name { get; set; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        double Height { get; set; }
        double StdDevV { get; set; }
        double StdDevHz { get; set; }
        DateTime Date { get; set; }

        string Remarks { get; set; }

        bool IsNew();
        bool IsDeleted();

        void Save();
        void Delete();

        void Assign(IPoint Pt);
        void Assign(ISurveyPoint surveyPt);

        void SetAccuracy(double dStdDevHz, double dStdDevV);
        /// <summary>
        /// Arguments take longitude first, then latitude, unlike the property order.
        /// </summary>
        void SetCoordinates(double dLon, double dLat, double dHeight);
    }
}
