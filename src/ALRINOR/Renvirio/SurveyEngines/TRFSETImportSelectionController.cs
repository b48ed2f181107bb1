/*
 * Imports coordinate systems from .dat files (TRFSET.dat) picked in a data list that the last-used
 * coordinate system dialog opens on the download folder, a storage card or a cloud storage. Each
 * line of a picked file is taken as a coordinate system in the string form the library saves (the
 * form the last-used list keeps in its entries' paths) and saved into the library's own set; then
 * TRFSETDatImportedMessage makes the last-used list refresh. The repo says nothing more about the
 * content of such a file: this line form is the plainest one the library reads.
 */
using System;
using System.IO;
using System.Reflection;

using log4net;

using MvvmCross.Plugins.Messenger;

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class TRFSETImportSelectionController : IFileSelectionController
    {
        public string[] VisibleFileEndings { get; } = { "dat" };

        public string ProgressInfoTitle
        {
            get
            {
                return Strings.ImportingCoordinateSystem;
            }
        }

        public int IconId
        {
            get
            {
                return Resource.Drawable.ic_globe_light;
            }
        }

        public void Init(MvvmCross.Core.ViewModels.IMvxBundle bundle)
        {
        }

        public string[] OnVisibleFilesSelected(string[] filePaths)
        {
            return null;
        }

        public void OnFilesSelected(string[] layerFilePathes)
        {
            SpatialReferenceFactoryClass spatialRefFactory = new SpatialReferenceFactoryClass();
            ISpatialReferenceSet spatialRefSet = spatialRefFactory.GetSpatialReferenceSet("");

            foreach (string file in layerFilePathes)
            {
                foreach (string line in System.IO.File.ReadAllLines(file))
                {
                    try
                    {
                        if (line.Trim().Length > 0)
                            spatialRefSet.SaveSpatialReference(spatialRefFactory.LoadSpatialReferenceFromString(line.Trim()));
                    }
                    catch (Exception exc)
                    {
                        log.Error(exc);
                    }
                }
            }

            MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Publish(new TRFSETDatImportedMessage(this));
        }

        public string[] GetFilesToDelete(string file)
        {
            return new string[] { file };
        }

        public void Cancel()
        {
        }

        public void OnDataItemAdded(string path, ISelectableItemViewModel item)
        {
        }

        public bool IsFileTypeRequired(string fileExtension)
        {
            return true;
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
