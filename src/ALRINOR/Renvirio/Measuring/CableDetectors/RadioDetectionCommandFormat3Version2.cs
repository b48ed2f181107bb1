/*
 * Holds a locator line whose first field has no leading "$", so there are no product family,
 * format or version fields. Fields 0 to 13 go into the format-specific properties and 17 to 26
 * into part of the shared base.
 */
namespace ALRINOR.Renvirio.Measuring.CableDetectors {
    using System;
    using System.Globalization;

    public class RadioDetectionCommandFormat3Version2 : RadioDetectionCommandBase {

        [ReadingDefinition("FS")]
        public string FS { get; set; }

        [ReadingDefinition("File Index")]
        public int Index { get; set; }

        [ReadingDefinition("Mode")]
        public string Mode { get; set; }

        [ReadingDefinition("Locator Frequency")]
        public string U1 { get; set; }

        /// <summary>
        /// U2 is kept as a string here, whereas Format2Version3 parses the same field as an int.
        /// </summary>
        [ReadingDefinition("Gain Output")]
        public string U2 { get; set; }

        [ReadingDefinition("Signal Strength")]
        public string U3 { get; set; }

        [ReadingDefinition("Line or Sonde Depth Estimation")]
        public string LS { get; set; }

        [ReadingDefinition("Antenna Mode")]
        public string Ant { get; set; }

        public string Du { get; set; }

        [ReadingDefinition("Depth Estimation Value", PropertyMeasurementType = MeasurementType.Length, PropertyMeasurementUnit = MeasurementUnit.Cm)]
        public int Dv { get; set; }

        public string Cu { get; set; }

        [ReadingDefinition("Current Estimation Value")]
        public int Cv { get; set; }

        public string Lu { get; set; }

        [ReadingDefinition("Current Value in Decibels")]
        public int Lv { get; set; }

        /// <summary>
        /// Needs at least 27 fields (indices 0 to 26); a shorter array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public RadioDetectionCommandFormat3Version2(string[] split) {
            // FS is at index 0 because this format has no "$" header fields before it.
            this.FS = split[0];
            this.Index = int.Parse(split[1]);
            this.Mode = split[2];
            this.U1 = split[3];
            this.U2 = split[4];
            this.U3 = split[5];
            this.LS = split[6];
            this.Ant = split[7];
            this.Du = split[8];
            // Dv, Cv and Lv must be integer text, so "12.5" or an empty field throws
            // FormatException.
            this.Dv = int.Parse(split[9]);
            this.Cu = split[10];
            this.Cv = int.Parse(split[11]);
            this.Lu = split[12];
            this.Lv = int.Parse(split[13]);
            // Fields 14 to 16 are not read, and the shared block starts at index 17.
            this.LGM = split[17];
            this.MT = split[18];
            this.MD = split[19];
            this.MS = split[20];
            this.MG = split[21];
            this.RD = int.Parse(split[22]);
            this.RM = int.Parse(split[23]);
            this.RY = int.Parse(split[24]);
            this.RT = float.Parse(split[25], CultureInfo.InvariantCulture);
            // Only the shared fields up to RU are set, so GD through GI keep their default of 0.
            this.RU = int.Parse(split[26]);


        }
    }
}
