/*
 * Holds a "$" locator line whose third field is anything other than "1". The first 19 fields are
 * parsed into format-specific properties, including string/int pairs, and fields 19 to 44 fill the
 * shared base properties.
 */
namespace ALRINOR.Renvirio.Measuring.CableDetectors {
    using System;
    using System.Globalization;

    public class RadioDetectionCommandFormat2Version3 : RadioDetectionCommandBase {

        [ReadingDefinition("Product Family")]
        public string ProductFamily { get; set; }

        [ReadingDefinition("Format")]
        public int Format { get; set; }

        [ReadingDefinition("Version")]
        public int Version { get; set; }

        [ReadingDefinition("FS")]
        public string FS { get; set; }

        [ReadingDefinition("File Index")]
        public int Index { get; set; }

        [ReadingDefinition("Mode")]
        public string Mode { get; set; }

        [ReadingDefinition("Locator Frequency")]
        public string U1 { get; set; }

        [ReadingDefinition("Gain Output")]
        public int U2 { get; set; }

        [ReadingDefinition("Signal Strength")]
        public string U3 { get; set; }

        [ReadingDefinition("Line or Sonde Depth Estimation")]
        public string LS { get; set; }

        [ReadingDefinition("Antenna Mode")]
        public string Ant { get; set; }

        /// <summary>
        /// Du, Cu, Lu and Fu are each the string field that sits just before their matching value
        /// (Dv, Cv, Lv, Fv), and they carry no ReadingDefinition.
        /// </summary>
        public string Du { get; set; }

        [ReadingDefinition("Depth Estimation Value", PropertyMeasurementType = MeasurementType.Length, PropertyMeasurementUnit = MeasurementUnit.Cm)]
        public int Dv { get; set; }

        public string Cu { get; set; }

        [ReadingDefinition("Current Estimation Value")]
        public int Cv { get; set; }

        public string Lu { get; set; }

        [ReadingDefinition("Current Value in Decibels")]
        public int Lv { get; set; }

        public string Fu { get; set; }

        [ReadingDefinition("Fault-Find Signal Strength Value")]
        public int Fv { get; set; }

        /// <summary>
        /// Needs at least 45 fields (indices 0 to 44), or it throws IndexOutOfRangeException.
        /// </summary>
        public RadioDetectionCommandFormat2Version3(string[] split) {
            this.ProductFamily = split[0];
            this.Format = int.Parse(split[1]);
            // The factory routes any "$" line with a third field other than "1" here, so Version
            // can be any integer. A non-numeric third field throws FormatException.
            this.Version = int.Parse(split[2]);
            // FS sits at index 3, so every later field lies one index further on than in
            // Format1Version1.
            this.FS = split[3];
            this.Index = int.Parse(split[4]);
            this.Mode = split[5];
            // The frequency stays a raw string here, whereas Format1Version1 parses it as a float.
            this.U1 = split[6];
            this.U2 = int.Parse(split[7]);
            this.U3 = split[8];
            this.LS = split[9];
            this.Ant = split[10];
            this.Du = split[11];
            // Dv, Cv, Lv and Fv are parsed as integers, so a decimal value such as "12.5" throws
            // FormatException.
            this.Dv = int.Parse(split[12]);
            this.Cu = split[13];
            this.Cv = int.Parse(split[14]);
            this.Lu = split[15];
            this.Lv = int.Parse(split[16]);
            this.Fu = split[17];
            this.Fv = int.Parse(split[18]);
            // The shared base fields begin at index 19.
            this.LGM = split[19];
            this.MT = split[20];
            this.MD = split[21];
            this.MS = split[22];
            this.MG = split[23];
            this.RD = int.Parse(split[24]);
            this.RM = int.Parse(split[25]);
            this.RY = int.Parse(split[26]);
            // RT, GT, LA, LG, HD, GA and GG are parsed with the invariant culture, so a "."
            // decimal point works under any machine culture.
            this.RT = float.Parse(split[27], CultureInfo.InvariantCulture);
            this.RU = int.Parse(split[28]);
            this.GD = int.Parse(split[29]);
            this.GM = int.Parse(split[30]);
            this.GY = int.Parse(split[31]);
            this.GT = float.Parse(split[32], CultureInfo.InvariantCulture);
            this.LA = float.Parse(split[33], CultureInfo.InvariantCulture);
            this.LG = float.Parse(split[34], CultureInfo.InvariantCulture);
            this.GF = int.Parse(split[35]);
            this.GN = int.Parse(split[36]);
            this.HD = float.Parse(split[37], CultureInfo.InvariantCulture);
            this.GA = float.Parse(split[38], CultureInfo.InvariantCulture);
            this.GAU = int.Parse(split[39]);
            this.GG = float.Parse(split[40], CultureInfo.InvariantCulture);
            this.GGU = int.Parse(split[41]);
            this.GDT = int.Parse(split[42]);
            this.GDI = int.Parse(split[43]);
            this.GI = int.Parse(split[44]);


        }
    }
}
