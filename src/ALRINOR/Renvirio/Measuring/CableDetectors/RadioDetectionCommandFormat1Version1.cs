/*
 * Holds one locator line in the "$" format whose third field is "1", parsed field by field. The
 * first 14 fields are specific to this format, and fields 14 to 39 fill the shared base
 * properties.
 */
namespace ALRINOR.Renvirio.Measuring.CableDetectors {
    using System;
    using System.Globalization;

    public class RadioDetectionCommandFormat1Version1 : RadioDetectionCommandBase {

        [ReadingDefinition("Product Family")]
        public string ProductFamily { get; set; }

        [ReadingDefinition("Format")]
        public int Format { get; set; }

        [ReadingDefinition("Version")]
        public int Version { get; set; }

        [ReadingDefinition("File index")]
        public int Index { get; set; }

        [ReadingDefinition("Mode")]
        public string Mode { get; set; }

        [ReadingDefinition("Locator Frequency")]
        public float Frequency { get; set; }

        [ReadingDefinition("Locator Alpha Numeric Display Characters")]
        public string LogId { get; set; }

        [ReadingDefinition("Additional Locator Data")]
        public string LocData { get; set; }

        /// <summary>
        /// The attribute records this depth as a length in centimetres.
        /// </summary>
        [ReadingDefinition("Depth", PropertyMeasurementType = MeasurementType.Length, PropertyMeasurementUnit = MeasurementUnit.Cm)]
        public float F1 { get; set; }

        [ReadingDefinition("Fault Find Signal in dB Microvolts")]
        public float F2 { get; set; }

        [ReadingDefinition("Locate Current in Amps")]
        public float F3 { get; set; }

        [ReadingDefinition("Phase in Degrees")]
        public float F4 { get; set; }

        [ReadingDefinition("Signal Strength")]
        public float F5 { get; set; }

        [ReadingDefinition("Gain in dB")]
        public float F6 { get; set; }

        /// <summary>
        /// Needs at least 40 fields (indices 0 to 39). A shorter array throws
        /// IndexOutOfRangeException, and an empty or non-numeric value in a numeric slot throws
        /// FormatException.
        /// </summary>
        public RadioDetectionCommandFormat1Version1(string[] split) {
            // The split does not strip the "$", so ProductFamily keeps it, for example "$A".
            this.ProductFamily = split[0];
            this.Format = int.Parse(split[1]);
            // This is the same field the factory compared with "1", so a factory-built instance
            // always has Version 1.
            this.Version = int.Parse(split[2]);
            this.Index = int.Parse(split[3]);
            this.Mode = split[4];
            // Floats are parsed with the invariant culture, so "12.5" gives 12.5 even on a machine
            // whose culture uses a comma as the decimal separator. The int fields use the current
            // culture.
            this.Frequency = float.Parse(split[5], CultureInfo.InvariantCulture);
            this.LogId = split[6];
            // LocData is a single field, so any extra comma inside it would shift every later
            // index by one.
            this.LocData = split[7];
            this.F1 = float.Parse(split[8], CultureInfo.InvariantCulture);
            this.F2 = float.Parse(split[9], CultureInfo.InvariantCulture);
            this.F3 = float.Parse(split[10], CultureInfo.InvariantCulture);
            this.F4 = float.Parse(split[11], CultureInfo.InvariantCulture);
            this.F5 = float.Parse(split[12], CultureInfo.InvariantCulture);
            this.F6 = float.Parse(split[13], CultureInfo.InvariantCulture);

            // The shared block starts at index 14 here, compared with 19 in Format2Version3 and 17
            // in Format3Version2; its order is the same in all three.
            this.LGM = split[14];
            this.MT = split[15];
            this.MD = split[16];
            this.MS = split[17];
            this.MG = split[18];
            this.RD = int.Parse(split[19]);
            this.RM = int.Parse(split[20]);
            this.RY = int.Parse(split[21]);
            this.RT = float.Parse(split[22], CultureInfo.InvariantCulture);
            this.RU = int.Parse(split[23]);
            this.GD = int.Parse(split[24]);
            this.GM = int.Parse(split[25]);
            this.GY = int.Parse(split[26]);
            this.GT = float.Parse(split[27], CultureInfo.InvariantCulture);
            this.LA = float.Parse(split[28], CultureInfo.InvariantCulture);
            this.LG = float.Parse(split[29], CultureInfo.InvariantCulture);
            this.GF = int.Parse(split[30]);
            this.GN = int.Parse(split[31]);
            this.HD = float.Parse(split[32], CultureInfo.InvariantCulture);
            this.GA = float.Parse(split[33], CultureInfo.InvariantCulture);
            this.GAU = int.Parse(split[34]);
            this.GG = float.Parse(split[35], CultureInfo.InvariantCulture);
            this.GGU = int.Parse(split[36]);
            this.GDT = int.Parse(split[37]);
            this.GDI = int.Parse(split[38]);
            this.GI = int.Parse(split[39]);

        }
    }
}
