/*
 * The geoid and CSCS grid files on this device (IGeoidFileManager, ICscsFileManager of the geoid and
 * CSCS screens): the files in the app's model folders, where the screens' "Add" lists copy them.
 * Listed by full path; removed by file name.
 */
using System.Collections.Generic;
using System.IO;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio.XForms.Services
{
    public class ModelFileManager : IGeoidFileManager, ICscsFileManager
    {
        private static string GeoidFolder => Sys.GetApplicationPath(Sys.ApplicationPathType.GeoidModels);

        private static string CscsFolder => Sys.GetApplicationPath(Sys.ApplicationPathType.CSCSModels);

        private static IEnumerable<string> List(string folder, string pattern)
        {
            return Directory.Exists(folder) ? Directory.GetFiles(folder, pattern) : new string[0];
        }

        public IEnumerable<string> ListLocalGeoidFiles() => List(GeoidFolder, "*.gem");

        public void RemoveGeoidFile(string fileName) => File.Delete(Path.Combine(GeoidFolder, fileName));

        public IEnumerable<string> ListLocalCscsFiles() => List(CscsFolder, "*.csc");

        public void RemoveCscsFile(string fileName) => File.Delete(Path.Combine(CscsFolder, fileName));
    }
}
