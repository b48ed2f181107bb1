/*
 * Holds the event names and the property keys and values sent to App Center Analytics, plus a
 * helper that sends one event. Callers take an event name from these fields and can build a
 * dictionary whose keys and values also come from them. They then pass both to TrackEvent, which
 * forwards them to Analytics.TrackEvent.
 */
using System;
using System.Collections.Generic;

using Microsoft.AppCenter.Analytics;

namespace ALRINOR.Renvirio.Framework
{
    public static class AnalyticsDataModel
    {
        /// <summary>
        /// These are plain static strings, not const or readonly, so any code can reassign one and
        /// change what every later event sends.
        /// </summary>
        public static string DigitizeEvent = "Digitize";
        public static string StakeoutEvent = "Stakeout";
        public static string LayerAddedEvent = "Layer Added";
        public static string LayerAddedFromKey = "From";
        public static string LayerAddedFromValueDropBox = "Dropbox";
        public static string LayerAddedFromValueGoogleDrive = "GoogleDrive";
        public static string LayerAddedFromValueOneDrive = "OneDrive";
        public static string LayerAddedFromValueArcGisOnline = "ArcGisOnline";
        public static string LayerAddedFromValueDownloadFolder = "Download folder";
        public static string LayerFileTypeKey = "File Type";
        public static string LayerFileTypeShape = "Shape File";
        public static string LayerFileTypeCAD = "CAD File";
        public static string LayerFileTypeRaster = "Raster File";
        public static string LayerExportTypeKey = "Export Type";
        public static string LayerExportedEvent = "Layer Exported";
        public static string LayerExportedToKey = "To";
        public static string LayerExportedToValueDropBox = "Dropbox";
        public static string LayerExportedToValueGoogleDrive = "GoogleDrive";
        public static string LayerExportedToValueOneDrive = "OneDrive";
        public static string LayerExportedToValueArcGisOnline = "ArcGisOnline";
        public static string LayerExportedToValueDownloadFolder = "Download folder";
        public static string StreamingStartedEvent = "Streaming started";
        /// <summary>
        /// The event name and the CorrectionsTypeKey property key share the same text. One is the
        /// event's name and the other a key inside its dictionary, so they do not clash.
        /// </summary>
        public static string CorrectionsUsedEvent = "Corrections";
        public static string CorrectionsTypeKey = "Corrections";
        public static string CorrectionsTypeValueRTK = "RTK";
        public static string CorrectionsTypeValueRadio = "Radio";
        public static string SmartPositioningUsedEvent = "Smart Positioning";
        public static string SmartPositioningServerKey = "Server";
        public static string SmartPositioningOccupationTimeKey = "Occupation Time";
        public static string CableLocatorAddedEvent = "Cable Locator added";
        public static string CableLocatorDeviceKey = "Device";
        public static string LaserRangeFinderAddedEvent = "Laser Range Finder added";
        public static string LaserRangeFinderDeviceKey = "LRDevice";

        /// <summary>
        /// A non-null dictionary is sent as properties, even an empty one; only null sends the bare
        /// event. The return value is always true, so it says nothing about whether the event was
        /// delivered.
        /// </summary>
        public static bool TrackEvent(string eventName, Dictionary<string, string> props)
        {
            if (props != null)
            {
                Analytics.TrackEvent(eventName, props);
            }
            else
            {
                Analytics.TrackEvent(eventName);
            }
            return true;
        }
    }
}
