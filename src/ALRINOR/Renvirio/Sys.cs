/*
 * Asks the native SystemUtilities library for an application folder path. The folder kind is
 * chosen with ApplicationPathType and passed as an int, and the string comes back as a BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
    public class Sys
    {
        //*----------------------------------*
        // enum: ApplicationPathType
        //*----------------------------------*
        public enum ApplicationPathType
        {
            Assets = 1,
            Cache = 2,
            Settings = 3,
            Projects = 4,
            CSCSModels = 5,
            GeoidModels = 6,
            CoordinateSystems = 7,
            DatumTransformations = 8,
            Fonts = 9,
            // names of another version: the bundled resource data (predefined geoid) and the user's downloaded models
            alrinorResourceDataPath = Assets,
            appPathDataFiles = Assets,
            envLocal = Assets,
            envUserConfig = GeoidModels
        }

        //*----------------------------------*
        // method: DllImport
        //*----------------------------------*
        [DllImport("SystemUtilities")]
        static extern bool GetApplicationPath(int eExtensionType, [MarshalAs(UnmanagedType.BStr)] out String strPath);

        public static string GetApplicationPath(ApplicationPathType eExtensionType) 
        {
            // strPath starts as null. The wrapper returns only the string and does not pass on the
            // native bool result.
            string strPath = null;
            GetApplicationPath((int)eExtensionType, out strPath);
            return strPath;
        }
    }
}
