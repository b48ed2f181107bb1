/*
 * Turns one comma-separated line from the cable locator into a typed reading.
 * GenerateAppropriateObject splits the text and picks a derived class from the first and third
 * fields. That class's constructor then parses each field by position, and this base holds the
 * trailing fields the formats share.
 */
namespace ALRINOR.Renvirio.Measuring.CableDetectors {
    using System;

    public class RadioDetectionCommandBase {

        /// <summary>
        /// Esta función devuelve el objeto de comando que corresponde a los datos leídos del cable localizador
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static RadioDetectionCommandBase GenerateAppropriateObject(string message) {

            // Splits on every comma without trimming, so each constructor reads fields by fixed
            // index; a null message throws here.
            string[] split = message.Split(',');
            
            if (split[0].StartsWith("$")) {
                // This is an exact string match: "$A,2,1,..." goes to Format1Version1, while
                // "$A,2,3,..." goes to Format2Version3.
                if (split[2].Equals("1")) {
                    return new RadioDetectionCommandFormat1Version1(split);
                } else {
                    return new RadioDetectionCommandFormat2Version3(split);
                }

            } else {
                // Any line whose first field lacks a leading "$" is treated as Format3Version2.
                return new RadioDetectionCommandFormat3Version2(split);
            }

        }

        public string LGM { get; set; }

        [ReadingDefinition("Marker Type")]
        public string MT { get; set; }

        [ReadingDefinition("Marker Depth")]
        public string MD { get; set; }

        [ReadingDefinition("Marker Signal")]
        public string MS { get; set; }

        [ReadingDefinition("Marker Gain")]
        public string MG { get; set; }
        /// <summary>
        /// All three formats fill RD to RU, but only Format1Version1 and Format2Version3 fill GD to
        /// GI, so for Format3Version2 those stay 0.
        /// </summary>
        public int RD { get; set; }
        public int RM { get; set; }
        public int RY { get; set; }
        public float RT { get; set; }
        public int RU { get; set; }
        public int GD { get; set; }
        public int GM { get; set; }
        public int GY { get; set; }
        public float GT { get; set; }
        public float LA { get; set; }
        public float LG { get; set; }
        public int GF { get; set; }
        public int GN { get; set; }
        public float HD { get; set; }
        public float GA { get; set; }
        public int GAU { get; set; }
        public float GG { get; set; }
        public int GGU { get; set; }
        public int GDT { get; set; }
        public int GDI { get; set; }
        public int GI { get; set; }

        public RadioDetectionCommandBase() {
        }
    }
}
