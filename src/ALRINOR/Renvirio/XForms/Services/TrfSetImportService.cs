/*
 * Import of coordinate systems (ITrfSetImportService, the Import item of the coordinate system list):
 * asks for a file through the file picker, imports it as the TRFSET import of the last-used list does
 * (TRFSETImportSelectionController: a coordinate system a line, saved into the library) and tells the
 * list (MessagingCenter, TRFSET_IMPORT_MESSAGE) to reload. A cancelled picker changes nothing.
 */
using System.Threading.Tasks;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.SystemUtilities;
using Plugin.FilePicker;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms.Services
{
    public class TrfSetImportService : ITrfSetImportService
    {
        public async Task ImportTrfSetFile()
        {
            var file = await CrossFilePicker.Current.PickFile();
            if (file == null)
                return;
            new TRFSETImportSelectionController().OnFilesSelected(new[] { file.FilePath });
            MessagingCenter.Send<ITrfSetImportService>(this, CoordinateSystemsViewModel.TRFSET_IMPORT_MESSAGE);
        }
    }
}
