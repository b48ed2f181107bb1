/*
 * Constant key strings for parameter bundles, so writer and reader use identical text. The
 * IFileSelectionController key's text differs from its field name.
 */
namespace ALRINOR.Renvirio.Framework
{
    public class BundleParameters
    {
        public const string IFileSelectionController = "IDataTransferController";
        public const string IFolderSelectionController = "IFolderSelectionController";
        public const string StartDir = "StartDir";
        public const string RootDir = "RootDir";
        public const string TargetStorage = "TargetStorage";
    }
}
