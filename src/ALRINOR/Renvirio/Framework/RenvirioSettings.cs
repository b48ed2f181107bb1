/*
 * Groups settings section names as nested classes that each expose a Name constant. Code passes a
 * Name to SystemSettings.Get and casts the result to that section's interface, as
 * FormatCoordinateValueConverter does with Units.Name and IUnitSettings. Each Name is written like
 * a full type name.
 */
using System; 
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Framework
{
    ///<summary>Name of global renvirio settings we have available</summary>
    ///<remarks>Look up valid property names in the static properties defined on the classes.</remarks>
    [ComVisible(false)]
    public class RenvirioSettings
    {
        /// <summary>
        /// ComVisible(false) only keeps the class out of COM type libraries; it does not affect how
        /// the names are used.
        /// </summary>
        [ComVisible(false)]
        public class Units
        {
            /// <summary>
            /// SystemSettings.Get receives this exact string, so editing it changes which section
            /// is requested.
            /// </summary>
            public const String Name = "ALRINOR.Renvirio.Framework.UnitSettings";
        }

        [ComVisible(false)]
        public class Map
        {
            public const String Name = "ALRINOR.Renvirio.Framework.MapSettings";
        }
        
        [ComVisible(false)]
        public class Position
        {
            public const String Name = "ALRINOR.Renvirio.Framework.PositionSettings";

            /// <summary>
            /// Limits, Streaming and SmartPositions are nested under Position. Their names append
            /// +LimitSettings, +StreamingSettings and +SmartPositionSettings to the
            /// PositionSettings name, the separator .NET uses for nested type names.
            /// </summary>
            public class Limits
            {
                public const String Name = "ALRINOR.Renvirio.Framework.PositionSettings+LimitSettings";
            }

            public class Streaming
            {
                public const String Name = "ALRINOR.Renvirio.Framework.PositionSettings+StreamingSettings";
            }

            public class SmartPositions
            {
                public const String Name = "ALRINOR.Renvirio.Framework.PositionSettings+SmartPositionSettings";
            }
        }

        [ComVisible(false)]
        public class Editor
        {
            public const String Name = "ALRINOR.Renvirio.Framework.EditorSettings";
        }
    
        [ComVisible(false)]
        public class Survey
        {
            public const String Name = "ALRINOR.Renvirio.Framework.SurveySettings";
        }

        [ComVisible(false)]
        public class DropBox
        {
            public const String Name = "ALRINOR.Renvirio.Framework.DropBoxSettings";
        }

        [ComVisible(false)]
        public class GoogleDrive
        {
            public const String Name = "ALRINOR.Renvirio.Framework.GoogleDriveSettings";
        }

        [ComVisible(false)]
        public class OneDrive
        {
            public const String Name = "ALRINOR.Renvirio.Framework.OneDriveSettings";
        }

        [ComVisible(false)]
        public class Disto
        {
            public const String Name = "ALRINOR.Renvirio.Framework.DistoSettings";
        }

        [ComVisible(false)]
        public class WebMapServer
        {
            public const String Name = "ALRINOR.Renvirio.Framework.WebMapServerSettings";
        }

        [ComVisible(false)]
        public class WebFeatureServer
        {
            public const String Name = "ALRINOR.Renvirio.Framework.WebFeatureServerSettings";
        }

        [ComVisible(false)]
        public class AccountSettings
        {
            public const String Name = "ALRINOR.Renvirio.Framework.AccountSettings";
        }
    }
}
